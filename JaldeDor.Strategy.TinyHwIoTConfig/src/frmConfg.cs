/*
 * Builds and reads back a device configuration through a form. The constructor decodes saved bytes
 * into DeviceConfig, fills the text boxes, and lists the IO variables from ConfigParameter in a
 * checked list, appending any of seven built-in status variables that are not already present.
 * CheckItem uses config.UploadIO to decide which rows start checked and which aliases they show.
 * SyncItem turns checked rows back into UploadIO entries, looking up each one with GetFullIOData
 * in parameter.IODataNames, which the constructor rewrites so the appended entries can be found.
 * Config rebuilds a fresh DeviceConfig from the controls, calls SyncItem and returns the
 * serialized bytes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        /// <summary>
        /// Current settings. Its UploadIO decides which list rows start checked, and SyncItem
        /// rewrites it.
        /// </summary>
        DeviceConfig config;
        /// <summary>
        /// Shared with the caller: the constructor replaces its IODataNames array, so the caller
        /// also sees the appended built-in entries.
        /// </summary>
        ConfigParameter parameter;

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            txtHostName.Text = "iot-mqtts.cn-north-4.myhuaweicloud.com";
            this.parameter = parameter;

            // A default instance, so CheckItem still has a non-null config when no bytes are given
            // or when decoding throws and the assignment below is skipped.
            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    config = new DeviceConfig(InitConfig);
                    // If decoding succeeds but IsConfigOK is false, the controls keep their
                    // designer defaults while the decoded UploadIO still drives the initial
                    // checks.
                    if (config.IsConfigOK)
                    {
                        txtHostName.Text = config.sHostName;
                        txtPort.Text = config.iPort.ToString();
                        txtDeviceID.Text = config.sDeviceID;
                        txtDeviceSecret.Text = config.sDeviceSecret;
                        txtScanTime.Text = config.iScanTime.ToString();
                        chkChangeUpload.Checked = (config.iChangeUpload == 1);
                        // An iESMode other than 0 or 1 leaves both radio buttons unchecked.
                        rbES1.Checked = config.iESMode == 0;
                        rbES2.Checked = config.iESMode == 1;
                        chkSystemReset.Checked = (config.iSystemReset == 1);
                        txtServiceID.Text = config.sServiceID;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }

            if(parameter.IODataNames != null)
            {
                // sf will hold the prefix before ':' from the first name that has one; sFN
                // receives the alias found by CheckItem.
                string sf = "", sFN = "";
                // Each of these seven names is blanked as soon as any existing variable name
                // contains it as a substring, so only the missing ones are appended after the
                // loop.
                string si = "AlinkUplinkFlow";
                string so = "AlinkDownlinkFlow";
                string sc = "AlinkConnectNum";
                string sr = "WrtmRSSI";
                string sc1 = "WrtmICCID";
                string sm = "WrtmIMSI";
                string sh = "$HeapPercent";

                List<string> values = new List<string>();           // 缓存列表内容


                for (int i = 0; i < parameter.IODataNames.Length; i++)
                {
                    // Entries are ';'-separated: field 0 is the variable name, field 1 a type
                    // letter and field 3 the description shown in brackets.
                    string[] palarm = parameter.IODataNames[i].Split(';');
                    bool b = CheckItem(palarm[0], out sFN);
                    // Row text is name(description), plus -alias when CheckItem finds one.
                    // SyncItem and the import handler split this text on '(' to recover the name.
                    lstSysIO.Items.Add(palarm[0] + "(" + palarm[3] + ")" + ( sFN.Length > 0 ? "-" + sFN : "" ), b);
                    string[] sn = palarm[0].Split(':');
                    if (sn.Length > 1 && sf.Length == 0)
                    {
                        // Only the first prefixed name counts: with PLC:T1 followed by AB:X2, the
                        // prefix is PLC.
                        sf = sn[0];
                    }
                    if (palarm[0].IndexOf("AlinkUplinkFlow") >= 0)
                    {
                        si = "";
                    }
                    if (palarm[0].IndexOf("AlinkDownlinkFlow") >= 0)
                    {
                        so = "";
                    }
                    if (palarm[0].IndexOf("AlinkConnectNum") >= 0)
                    {
                        sc = "";
                    }
                    if (palarm[0].IndexOf("WrtmRSSI") >= 0)
                    {
                        sr = "";
                    }
                    if (palarm[0].IndexOf("WrtmICCID") >= 0)
                    {
                        sc1 = "";
                    }
                    if (palarm[0].IndexOf("WrtmIMSI") >= 0)
                    {
                        sm = "";
                    }
                    if (palarm[0].IndexOf("$HeapPercent") >= 0)
                    {
                        sh = "";
                    }

                    values.Add(parameter.IODataNames[i]);
                }

                // A missing built-in gets the prefix when one was found, e.g. PLC:AlinkUplinkFlow.
                // It is added to both the list and values so that a later lookup by name succeeds.
                if (si.Length > 0)
                {
                    if (sf.Length > 0)
                    {
                        si = sf + ":" + si;
                    }
                    bool b1 = CheckItem(si, out sFN);
                    lstSysIO.Items.Add(si + "(上行流量)" + (sFN.Length > 0 ? "-" + sFN : ""), b1);
                    values.Add(si + ";i;0;上行流量;2;R");
                }

                if (so.Length > 0)
                {
                    if (sf.Length > 0)
                    {
                        so = sf + ":" + so;
                    }
                    bool b2 = CheckItem(so, out sFN);
                    lstSysIO.Items.Add(so + "(下行流量)" + (sFN.Length > 0 ? "-" + sFN : ""), b2);
                    values.Add(so + ";i;0;下行流量;2;R");
                }

                if(sc.Length > 0)
                {
                    if( sf.Length > 0 )
                    {
                        sc = sf + ":" + sc;
                    }
                    bool b3 = CheckItem(sc, out sFN);
                    lstSysIO.Items.Add(sc+ "(累积连接数)" + (sFN.Length > 0 ? "-" + sFN : ""), b3);
                    values.Add(sc + ";i;0;累积连接数;2;R");
                }

                if (sr.Length > 0)
                {
                    if (sf.Length > 0)
                    {
                        sr = sf + ":" + sr;
                    }
                    bool b4 = CheckItem(sr, out sFN);
                    lstSysIO.Items.Add(sr + "(信号强度)" + (sFN.Length > 0 ? "-" + sFN : ""), b4);
                    values.Add(sr + ";i;0;信号强度;2;R");
                }

                if (sc1.Length > 0)
                {
                    if (sf.Length > 0)
                    {
                        sc1 = sf + ":" + sc1;
                    }
                    bool b5 = CheckItem(sc1, out sFN);
                    lstSysIO.Items.Add(sc1 + "(ICCID号)" + (sFN.Length > 0 ? "-" + sFN : ""), b5);
                    values.Add(sc1 + ";s; ;ICCID号;2;R");
                }

                if (sm.Length > 0)
                {
                    if (sf.Length > 0)
                    {
                        sm = sf + ":" + sm;
                    }
                    bool b6 = CheckItem(sm, out sFN);
                    lstSysIO.Items.Add(sm + "(IMSI号)" + (sFN.Length > 0 ? "-" + sFN : ""), b6);
                    values.Add(sm + ";s; ;IMSI号;2;R");
                }

                // Unlike the other built-ins, this entry is never given the prefix.
                if (sh.Length > 0)
                {
                    bool b7 = CheckItem(sh, out sFN);
                    lstSysIO.Items.Add(sh + "(内存占用率)" + (sFN.Length > 0 ? "-" + sFN : ""), b7);
                    values.Add(sh + ";f;0.00;内存占用率;2;R");
                }

                // Replaces the caller's array with the original entries plus the appended
                // built-ins, in list order.
                parameter.IODataNames = values.ToArray();
            }
            lstSysIO.Leave += new EventHandler(lstSysIO_Leave);
        }

        #region 通讯参数

        /// <summary>
        /// Reports whether name is stored in config.UploadIO, either exactly or followed by
        /// '-alias', and returns the alias through IOName. The '-' test keeps PLC:T1 from matching
        /// PLC:T10.
        /// </summary>
        bool CheckItem(string name, out string IOName)
        {
            IOName = "";
            if (config == null || config.UploadIO == null)
            {
                return false;
            }

            for (int i = 0; i < config.UploadIO.Length; i++)
            {
                // Substring(1) drops the one-letter type prefix that SyncItem writes. The rest
                // is the name and an optional "-alias", so "IPLC:T1-Room" gives "PLC:T1" and
                // "Room".
                string sEntry = config.UploadIO[i].Substring(1);
                if (sEntry == name || sEntry.StartsWith(name + "-", StringComparison.Ordinal))
                {
                    // An exact match leaves IOName empty.
                    IOName = sEntry.Length > name.Length ? sEntry.Substring(name.Length + 1) : "";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the full IODataNames entry whose first field equals name, after trailing NUL
        /// characters are stripped, or an empty string when no entry matches.
        /// </summary>
        string GetFullIOData(string name)
        {
            name = name.TrimEnd('\0');
            for (int i = 0; i < parameter.IODataNames.Length; i++)
            {
                string[] palarm = parameter.IODataNames[i].Split(';');
                if (name == palarm[0])
                {
                    return parameter.IODataNames[i];
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds config.UploadIO from the checked rows in their list order; with nothing checked
        /// it stays null.
        /// </summary>
        void SyncItem()
        {
            config.UploadIO = null;

            if (lstSysIO.CheckedItems.Count > 0)
            {
                config.UploadIO = new string[lstSysIO.CheckedItems.Count];
                for (int i = 0; i < config.UploadIO.Length; i++)
                {
                    // List text is "name(description)" plus "-alias" when an alias exists, so the
                    // part before the first '(' is the variable name. For "PLC:T1(Temp)-Room" the
                    // name is "PLC:T1", and the text after "(description)-" gives the alias "Room".
                    string[] sCol = ((string)lstSysIO.CheckedItems[i]).Split('(');
                    string[] sArray = GetFullIOData(sCol[0]).Split(';');
                    // The entry starts with the upper-cased type letter followed by the name, e.g.
                    // type i and name PLC:T1 give IPLC:T1. A name with no IODataNames entry gives
                    // a one-field array, so indexing field 1 throws here.
                    config.UploadIO[i] = (sArray[1]).ToUpper() + sArray[0];

                    string sItem = (string)lstSysIO.CheckedItems[i];
                    string sHead = sArray[0] + "(" + sArray[3] + ")";
                    // The alias is copied only when the row text is the expected head followed by
                    // '-' and at least one more character. Substring keeps the leading '-', which
                    // is the form CheckItem parses.
                    if( sItem.Length > sHead.Length + 1 && sItem.StartsWith(sHead + "-", StringComparison.Ordinal) )
                    {
                        config.UploadIO[i] += sItem.Substring(sHead.Length);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates a fresh DeviceConfig instead of editing the loaded one, so every field comes
        /// from the controls and UploadIO comes from the checked rows. A non-numeric port or scan
        /// time makes int.Parse throw; the message is shown and null is returned instead of bytes.
        /// </summary>
        public byte[] Config()
        {
            try{
                config = new DeviceConfig();
                config.sHostName = txtHostName.Text;
                config.iPort = int.Parse(txtPort.Text);
                config.sDeviceID = txtDeviceID.Text;
                config.sDeviceSecret = txtDeviceSecret.Text;
                config.iConnType = 3;
                config.iDataFormat = 0;
                config.iScanTime = int.Parse(txtScanTime.Text);
                config.iChangeUpload = (byte)(chkChangeUpload.Checked ? 1 : 0);
                config.iESMode = (byte)(rbES1.Checked ? 0 : 1);
                config.iSystemReset = (byte)(chkSystemReset.Checked ? 1 : 0);
                config.sServiceID = txtServiceID.Text;
                // Must run after config is replaced, because SyncItem writes into whichever config
                // is current.
                SyncItem();

                return config.Dump();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            return null;
        }

        /// <summary>
        /// Keeps UploadIO in step with the checks whenever focus leaves the list.
        /// </summary>
        void lstSysIO_Leave(object sender, EventArgs e)
        {
            SyncItem();
        }

        /// <summary>
        /// Imports the checked state from an XML file. Names are taken from items whose name splits
        /// into at least eight ';' fields. Each list row is then checked exactly when its name is
        /// among them, and imported names with no matching row are reported.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "(*.xml) | *.xml";
            ofd.FileName = "SystemIO.xml";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                XmlData tag = XmlData.LoadFromXml(ofd.FileName);
                if (tag == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                List<string> loadItem = new List<string>();
                List<string> loadItemCanLoad = new List<string>();
                List<string> loadItemCannotLoad = new List<string>();
                string tt = "";
                for (int i = 0; i < tag.items.Length; i++)
                {
                    string[] palarm = tag.items[i].name.Split(';');
                    if (palarm.Length >= 8)
                    {
                        loadItem.Add(palarm[0]);
                    }
                }
                for (int i = 0; i < lstSysIO.Items.Count; i++)
                {
                    string[] palarm = ((string)lstSysIO.Items[i]).Split('(');
                    bool b = loadItem.Contains(palarm[0]);

                    // Rows that are not in the file are unchecked, so the import replaces the
                    // selection instead of adding to it.
                    lstSysIO.SetItemChecked(i, b);
                    if (b)
                    {
                        loadItemCanLoad.Add(palarm[0]);
                    }
                }

                for (int i = 0; i < loadItem.Count; i++)
                {
                    if (!loadItemCanLoad.Contains(loadItem[i]))
                    {
                        loadItemCannotLoad.Add(loadItem[i]);
                    }
                }

                tt = "";
                for (int i = 0; i < loadItemCannotLoad.Count; i++)
                {
                    tt += loadItemCannotLoad[i] + "\r\n";
                }

                // SyncItem runs only when every imported name matched a row. Otherwise the checks
                // have still changed, but UploadIO is not updated until the next sync.
                if (tt.Length == 0)
                {
                    SyncItem();
                    MessageBox.Show("导入成功!");
                    return;
                }
                tt = "如下变量不存在:\r\n" + tt;
                MessageBox.Show(tt);
            }
        }

        private void txtProductID_TextChanged(object sender, EventArgs e)
        {

        }

        #region common

        private string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so UriBuilder and UnescapeDataString turn it into a file path
                // with escaped characters restored before the directory is taken.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        #endregion

        /// <summary>
        /// Sets every row to the box's state; this on its own does not update UploadIO.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lstSysIO.Items.Count; i++)
            {
                lstSysIO.SetItemChecked(i, chkAll.Checked);
            }
        }
    }
}
