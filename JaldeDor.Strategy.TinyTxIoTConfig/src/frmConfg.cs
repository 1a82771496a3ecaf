/*
 * Edits a device connection configuration held as a byte array. The constructor parses the given
 * bytes into a DeviceConfig and fills the form's fields, then fills lstSysIO with one checkable
 * row per IO name from the parameter, plus up to seven built-in names. Each row's text is
 * "name(description)", optionally followed by "-alias", and a row starts checked when the saved
 * upload list already holds that name. SyncItem turns the checked rows back into
 * DeviceConfig.UploadIO when the list loses focus, after a fully matched XML import, and inside
 * Config. Config builds a fresh DeviceConfig from the controls and returns its Dump bytes, or null
 * after showing an error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        /// <summary>
        /// The config being edited. CheckItem reads it during construction to find saved upload
        /// entries, and each call to Config() replaces it with a new instance.
        /// </summary>
        DeviceConfig config;
        /// <summary>
        /// Source of the IO name list. Each entry is ';'-separated, with the name first, a type
        /// letter second and a description fourth.
        /// </summary>
        ConfigParameter parameter;

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            // Placeholder shown when no saved configuration loads; typing a product ID replaces it
            // through txtProductID_TextChanged.
            this.txtHostName.Text = "[ProductID].iotcloud.tencentdevices.com";
            this.parameter = parameter;

            // Default instance, so CheckItem and Config have an object even when InitConfig is
            // null or fails to parse.
            this.config = new DeviceConfig();

            if (InitConfig != null)
            {
                try
                {
                    this.config = new DeviceConfig(InitConfig);

                    // Controls keep their designer defaults unless the parsed config reports
                    // itself valid.
                    if (this.config.IsConfigOK == true)
                    {
                        this.txtPort.Text = this.config.iPort.ToString();
                        // Its TextChanged builds the host from the product ID, so the saved host
                        // name is filled in after it.
                        this.txtProductID.Text = this.config.sProductID;
                        this.txtHostName.Text = this.config.sHostName;
                        this.txtDeviceName.Text = this.config.sDeviceName;
                        this.txtDeviceSecret.Text = this.config.sDeviceSecret;
                        this.txtScanTime.Text = this.config.iScanTime.ToString();
                        this.chkChangeUpload.Checked = (this.config.iChangeUpload == 1);
                        // A mode other than 0 or 1 leaves both radio buttons unchecked, and Config
                        // then saves it as 1 because rbES1 is not checked.
                        this.rbES1.Checked = (this.config.iESMode == (byte)0);
                        this.rbES2.Checked = (this.config.iESMode == (byte)1);
                        this.chkSystemReset.Checked = (this.config.iSystemReset == (byte)1);
                    }
                }
                catch (Exception err)
                {
                    // A parse or fill error is only reported; the form still opens with whatever
                    // values were set before the error.
                    MessageBox.Show("[出错]" + err.Message);
                }
            }

            if (parameter.IODataNames != null)
            {
                // pname is the prefix before ':' of the first IO name that has one; for example
                // "P:Temp" gives "P", which is then put in front of the appended built-in names.
                String pname = "";
                String iname = "";
                // Each of these seven built-in names is appended below unless an existing name
                // contains it; a match clears its variable to "".
                String fname = "AlinkUplinkFlow";
                String dname = "AlinkDownlinkFlow";
                String cname = "AlinkConnectNum";
                String rname = "WrtmRSSI";
                String nname = "WrtmICCID";
                String mname = "WrtmIMSI";
                String hname = "$HeapPercent";

                List<string> names = new List<string>();

                for (int index = 0; index < parameter.IODataNames.Length; index++)
                {
                    // Entries need at least four ';' fields, since items[3] supplies the
                    // description shown in brackets.
                    String[] items = parameter.IODataNames[index].Split(new char[] { ';' });

                    bool bRet = CheckItem(items[0], out iname);

                    lstSysIO.Items.Add(items[0] + "(" + items[3] + ")" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);

                    String[] fullname = items[0].Split(new char[] { ':' });

                    if (fullname.Length > 1 && pname.Length == 0)
                    {
                        pname = fullname[0];
                    }

                    // IndexOf is a substring test, so "P:AlinkUplinkFlow" counts as present just
                    // as the bare name does.
                    if (items[0].IndexOf("AlinkUplinkFlow") >= 0)
                        fname = "";

                    if (items[0].IndexOf("AlinkDownlinkFlow") >= 0)
                        dname = "";

                    if (items[0].IndexOf("AlinkConnectNum") >= 0)
                        cname = "";

                    if (items[0].IndexOf("WrtmRSSI") >= 0)
                        rname = "";

                    if (items[0].IndexOf("WrtmICCID") >= 0)
                        nname = "";
                    if (items[0].IndexOf("WrtmIMSI") >= 0)
                        mname = "";

                    if (items[0].IndexOf("$HeapPercent") >= 0)
                        hname = "";

                    // names keeps the entries in the same order as the rows added to lstSysIO, so
                    // appended built-ins line up with their rows.
                    names.Add(parameter.IODataNames[index]);
                }

                if (fname.Length > 0)
                {
                    if (pname.Length > 0)
                        fname = pname + ":" + fname;

                    bool bRet = CheckItem(fname, out iname);

                    lstSysIO.Items.Add(fname + "(上行流量)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);
                    // Appended entries follow the same field layout: name, type letter, default
                    // value, description, then two fixed fields.
                    names.Add(fname + ";i;0;上行流量;2;R");
                }

                if (dname.Length > 0)
                {
                    if (pname.Length > 0)
                        dname = pname + ":" + dname;

                    bool bRet = CheckItem(dname, out iname);

                    lstSysIO.Items.Add(dname + "(下行流量)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);

                    names.Add(dname + ";i;0;下行流量;2;R");
                }

                if (cname.Length > 0)
                {
                    if (pname.Length > 0)
                        cname = pname + ":" + cname;

                    bool bRet = CheckItem(cname, out iname);

                    lstSysIO.Items.Add(cname + "(累积连接数)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);

                    names.Add(cname + ";i;0;累积连接数;2;R");
                }

                if (rname.Length > 0)
                {
                    if (pname.Length > 0)
                        rname = pname + ":" + rname;

                    bool bRet = CheckItem(rname, out iname);

                    lstSysIO.Items.Add(rname + "(信号强度)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);

                    names.Add(rname + ";i;0;信号强度;2;R");
                }

                if (nname.Length > 0)
                {
                    if (pname.Length > 0)
                        nname = pname + ":" + nname;

                    bool bRet = CheckItem(nname, out iname);

                    lstSysIO.Items.Add(nname + "(ICCID号)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);

                    names.Add(nname + ";s; ;ICCID号;2;R");
                }

                if (mname.Length > 0)
                {
                    if (pname.Length > 0)
                        mname = pname + ":" + mname;

                    bool bRet = CheckItem(mname, out iname);

                    lstSysIO.Items.Add(mname + "(IMSI号)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);

                    names.Add(mname + ";s; ;IMSI号;2;R");
                }

                // Unlike the other built-ins, $HeapPercent is never given the pname prefix.
                if (hname.Length > 0)
                {
                    bool bRet = CheckItem(hname, out iname);

                    lstSysIO.Items.Add(hname + "(内存占用率)" +
                    ((iname.Length > 0) ? ("-" + iname) : ""),
                        bRet);
                    names.Add(hname + ";f;0.00;内存占用率;2;R");
                }

                // The parameter's list is replaced by names, so it now carries the appended
                // built-ins in row order.
                parameter.IODataNames = names.ToArray();
            }

            lstSysIO.Leave += new EventHandler(lstSysIO_Leave);

            return;
        }

        /// <summary>
        /// Looks the name up in the saved UploadIO entries. It returns true on an exact match, or
        /// on a match followed by "-alias", and puts the alias in IOName. It returns false with
        /// IOName empty when there is no config, no list or no match.
        /// </summary>
        private bool CheckItem(string name, out string IOName)
        {
            IOName = "";

            if (config == null || config.UploadIO == null)
                return false;

            for (int i = 0; i < config.UploadIO.Length; i++)
            {
                // UploadIO entries are a type letter, then the name, then an optional "-alias".
                // For example, "IP:AlinkUplinkFlow-flow" gives the name "P:AlinkUplinkFlow" and
                // the alias "flow".
                String entry = config.UploadIO[i].Substring(1);

                // Requiring the '-' after the name stops "P:Temp" from matching an entry for
                // "P:Temp2".
                if (entry == name || entry.StartsWith(name + "-", StringComparison.Ordinal))
                {
                    IOName = ((entry.Length > name.Length) ? entry.Substring(name.Length + 1) : "");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the full ';'-separated entry whose first field equals the name, or "" when none
        /// does. Trailing NUL characters are trimmed from the name first.
        /// </summary>
        private string GetFullIOData(string name)
        {
            name = name.TrimEnd(new char[] { (char)0 });

            for (int index = 0; index < parameter.IODataNames.Length; index++)
            {
                String[] items = parameter.IODataNames[index].Split(new char[] { ';' });

                if (name == items[0])
                {
                    return parameter.IODataNames[index];
                }
            }

            return "";
        }

        /// <summary>
        /// Rebuilds UploadIO from the checked rows in their display order, and leaves it null when
        /// no row is checked.
        /// </summary>
        private void SyncItem()
        {
            config.UploadIO = null;

            if (lstSysIO.CheckedItems.Count > 0)
            {
                config.UploadIO = new string[lstSysIO.CheckedItems.Count];

                for (int i = 0; i < config.UploadIO.Length; i++)
                {
                    // The row's name is the text before the first '('; it is mapped back to its
                    // full entry to get the type letter.
                    String[] main = ((String)lstSysIO.CheckedItems[i]).Split(new char[] { '(' });
                    String[] io = GetFullIOData(main[0]).Split(new char[] { ';' });

                    // For example, the row "$HeapPercent(内存占用率)" with type "f" becomes
                    // "F$HeapPercent", the form CheckItem reads back.
                    config.UploadIO[i] = (io[1].ToUpper() + io[0]);
                    // The alias is whatever follows "name(description)-" in the display text.
                    String text = (String)lstSysIO.CheckedItems[i];
                    String head = io[0] + "(" + io[3] + ")";

                    // The length test skips text ending in a bare '-', so an empty alias is not
                    // stored.
                    if (text.Length > head.Length + 1 && text.StartsWith(head + "-", StringComparison.Ordinal))
                    {
                        config.UploadIO[i] += text.Substring(head.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new DeviceConfig from the controls and returns its Dump bytes. A non-numeric
        /// port or scan time makes int.Parse throw; the message is shown in a box and null is
        /// returned.
        /// </summary>
        public byte[] Config()
        {
            try
            {
                // A fresh instance means fields not set here keep what the parameterless
                // constructor gives, not values from InitConfig.
                config = new DeviceConfig();

                config.sHostName = txtHostName.Text;
                config.iPort = int.Parse(txtPort.Text);
                config.sProductID = txtProductID.Text;
                config.sDeviceName = txtDeviceName.Text;
                config.sDeviceSecret = txtDeviceSecret.Text;

                config.iConnType = (byte)3;
                config.iDataFormat = (byte)0;
                config.iScanTime = int.Parse(txtScanTime.Text);
                config.iChangeUpload = (byte)(this.chkChangeUpload.Checked ? 1 : 0);
                config.iESMode = (byte)((this.rbES1.Checked == true) ? 0 : 1);
                config.iSystemReset = (byte)(this.chkSystemReset.Checked ? 1 : 0);

                // SyncItem must run after the new instance is created, because it writes UploadIO
                // into the current config.
                this.SyncItem();

                return (config.Dump());
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString());
            }

            return null;
        }

        /// <summary>
        /// Keeps UploadIO in step with manual checks once focus leaves the list.
        /// </summary>
        void lstSysIO_Leave(object sender, EventArgs e)
        {
            this.SyncItem();
        }

        /// <summary>
        /// Checks exactly the rows whose names appear in a chosen XML file and unchecks all others;
        /// only entries with at least eight ';' fields count.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgO = new OpenFileDialog();
            dlgO.Filter = "(*.xml) | *.xml";
            dlgO.FileName = "SystemIO.xml";

            if (dlgO.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // This local shadows the config field; the DeviceConfig is untouched until
                // SyncItem runs.
                XmlData config = XmlData.LoadFromXml(dlgO.FileName);

                if (config == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                List<String> vName = new List<String>();
                List<String> vChecked = new List<String>();
                List<String> vNot = new List<String>();
                String vNotMessage = "";

                for (int i = 0; i < config.items.Length; i++)
                {
                    String[] items = config.items[i].name.Split(new char[] { ';' });

                    if (items.Length >= 8)
                    {
                        vName.Add(items[0]);
                    }
                }

                for (Int32 index = 0; index < lstSysIO.Items.Count; index++)
                {
                    String[] main = ((String)lstSysIO.Items[index]).Split(new char[] { '(' });
                    Boolean bChecked = vName.Contains(main[0]);

                    lstSysIO.SetItemChecked(index, bChecked);

                    if (bChecked == true)
                    {
                        vChecked.Add(main[0]);
                    }
                }

                // Names in the file with no matching row are collected and listed in place of a
                // success message.
                for (int i = 0; i < vName.Count; i++)
                {
                    if (!vChecked.Contains(vName[i]))
                    {
                        vNot.Add(vName[i]);
                    }
                }

                vNotMessage = "";

                for (int i = 0; i < vNot.Count; i++)
                {
                    vNotMessage += vNot[i] + "\r\n";
                }

                // SyncItem runs only when every name matched. Otherwise the row checks have
                // already changed, but UploadIO waits for the next Leave or Config.
                if (vNotMessage.Length == 0)
                {
                    this.SyncItem();
                    MessageBox.Show("导入成功!");
                }
                else
                {
                    vNotMessage = "如下变量不存在:\r\n" + vNotMessage;
                    MessageBox.Show(vNotMessage);
                }
            }
        }

        private void txtProductID_TextChanged(object sender, EventArgs e)
        {
            // The host is rebuilt from the product ID on every change, overwriting any host typed
            // before it.
            txtHostName.Text = txtProductID.Text + ".iotcloud.tencentdevices.com";
        }

        /// <summary>
        /// Directory holding the executing assembly, taken from its CodeBase URI with escapes such
        /// as %20 decoded.
        /// </summary>
        string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// Applies chkAll's state to every row. UploadIO is not updated until the list's Leave
        /// event or Config.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            for (Int32 index = 0; index < lstSysIO.Items.Count; index++)
            {
                lstSysIO.SetItemChecked(index, chkAll.Checked);
            }
        }
    }
}
