/*
 * Edits an IoT device's connection settings and the list of IO points it uploads, converting
 * between a DeviceConfig byte blob and the form's controls. The constructor fills the controls
 * from the saved blob, builds the checked IO list from parameter.IODataNames, and appends any
 * built-in status points that are not already in the list. Checked list items map back to entries
 * in config.UploadIO through SyncItem, which the list's Leave handler, XML import and Config() all
 * call. Config() rebuilds the DeviceConfig from the controls and returns its Dump(). The
 * TextChanged handlers for product key and instance ID keep the host name derived from those two
 * fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        /// <summary>
        /// Holds the last parsed or built configuration; CheckItem reads its UploadIO and SyncItem
        /// overwrites it.
        /// </summary>
        private DeviceConfig config;
        /// <summary>
        /// Holds the IO definition list, whose entries are ';'-separated strings: field 0 is the
        /// name, field 1 the type letter and field 3 the display label.
        /// </summary>
        private ConfigParameter parameter;

        public frmConfg(byte[] InitConfig,ConfigParameter parameter)
        {
            InitializeComponent();
            // Placeholder host shown when there is no valid saved blob.
            txtHostName.Text = "[产品KEY].iot-as-mqtt.cn-shanghai.aliyuncs.com";
            this.parameter = parameter;
            // Gives the topic route a valid selection, so Config() has an index to save even when
            // nothing was loaded.
            cmbTopicRoute.SelectedIndex = 0;
            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    config = new DeviceConfig(InitConfig);
                    if (config.IsConfigOK)
                    {
                        txtHostName.Text = config.sHostName;
                        // Recovers the instance ID from an instance-style host, e.g.
                        // "abc.mqtt.iothub.aliyuncs.com" gives "abc"; setting it fires
                        // txtIotInstanceId_TextChanged, which rebuilds that same host.
                        if(config.sHostName.IndexOf(".mqtt.iothub.aliyuncs.com")>0)
                        {
                            txtIotInstanceId.Text = config.sHostName.Split('.')[0];
                        }
                        txtPort.Text = config.iPort.ToString();
                        txtProductKey.Text = config.sProductKey;
                        // The product key's TextChanged rebuilt the host; the saved one is kept.
                        txtHostName.Text = config.sHostName;
                        txtDeviceName.Text = config.sDeviceName;
                        txtDeviceSecret.Text = config.sDeviceSecret;
                        txtScanTime.Text = config.iScanTime.ToString();
                        chkChangeUpload.Checked = config.iChangeUpload == 1;
                        // A stored mode other than 0 or 1 leaves neither radio button checked, and
                        // Config() then saves 1.
                        rbES1.Checked = config.iESMode == 0;
                        rbES2.Checked = config.iESMode == 1;
                        chkSystemReset.Checked = config.iSystemReset==1;
                        // A stored route outside the two combo items throws here and ends in the
                        // catch below, with only the earlier fields filled.
                        cmbTopicRoute.SelectedIndex = config.iTopicRoute;
                    }
                }
                catch (System.Exception  ex)
                {
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }
            // Builds one list row per IO definition, then appends the built-in status points, and
            // replaces the definition list with the result so GetFullIOData can resolve the added
            // rows.
            if (parameter.IODataNames != null)
            {
       
                string sPrefix = "";
                string IOName = "";
                //系统默认数据
 
                string addValue = "AlinkUplinkFlow";
                string addDValue= "AlinkDownlinkFlow";
                string addCValue = "AlinkConnectNum";
                string addWrtmRSSIValue = "WrtmRSSI";
                string addWrtmICCIDValue = "WrtmICCID";
                string addWrtmIMSIValue = "WrtmIMSI";
                string addHeapPercentValue = "$HeapPercent";
                List<string> appendIODataNames = new List<string>();
                for (int i = 0; i < parameter.IODataNames.Length; i++)
                {
                    string[] sItems = parameter.IODataNames[i].Split(';');
                    // Checks the row if the name is already in the saved upload list and gets its
                    // alias, if any.
                    bool bCheck = CheckItem(sItems[0], out IOName);
                    // Row text is "name(label)" plus "-alias"; SyncItem and btnLoad_Click both
                    // split on the first '(' to get the name back.
                    lstSysIO.Items.Add(sItems[0] + "(" + sItems[3] + ")" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    string[] t = sItems[0].Split(':');
                    // The first name with a ':' fixes the prefix given to the added built-in
                    // points, e.g. "dev:Temp" gives "dev".
                    if (t.Length > 1 && sPrefix.Length == 0)
                    {
                        sPrefix = t[0];
                    }
                    // Substring match, so "dev:AlinkUplinkFlow" also counts as present and stops
                    // the built-in row being added twice.
                    if (sItems[0].IndexOf("AlinkUplinkFlow") >= 0)
                    {
                        addValue = "";
                    }
                    if (sItems[0].IndexOf("AlinkDownlinkFlow") >= 0)
                    {
                        addDValue = "";
                    }
                    if (sItems[0].IndexOf("AlinkConnectNum") >= 0)
                    {
                        addCValue = "";
                    }
                    if (sItems[0].IndexOf("WrtmRSSI") >= 0)
                    {
                        addWrtmRSSIValue = "";
                    }
                    if (sItems[0].IndexOf("WrtmICCID") >= 0)
                    {
                        addWrtmICCIDValue = "";
                    }
                    if (sItems[0].IndexOf("WrtmIMSI") >= 0)
                    {
                        addWrtmIMSIValue = "";
                    }
                    if (sItems[0].IndexOf("$HeapPercent") >= 0)
                    {
                        addHeapPercentValue = "";
                    }
                    appendIODataNames.Add(parameter.IODataNames[i]);
                }
                // Each built-in point not found above is added with the shared prefix, a display
                // label, and a definition whose type letter is 'i' for the counters and 's' for
                // the card identifiers.
                if (addValue.Length > 0)
                {
                    if (sPrefix.Length > 0)
                    {
                        addValue = sPrefix + ":" + addValue;
                    }
                    bool bCheck = CheckItem(addValue, out IOName);
                    lstSysIO.Items.Add(addValue + "(上行流量)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addValue + ";i;0;上行流量;2;R");
                }
                if (addDValue.Length > 0)
                {
                    if (sPrefix.Length > 0)
                    {
                        addDValue = sPrefix + ":" + addDValue;
                    }
                    bool bCheck = CheckItem(addDValue, out IOName);
                    lstSysIO.Items.Add(addDValue + "(下行流量)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addDValue + ";i;0;下行流量;2;R");
                }
                if (addCValue.Length > 0)
                {
                    if (sPrefix.Length > 0)
                    {
                        addCValue = sPrefix + ":" + addCValue;
                    }
                    bool bCheck = CheckItem(addCValue, out IOName);
                    lstSysIO.Items.Add(addCValue + "(累积连接数)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addCValue + ";i;0;累积连接数;2;R");
                }
                if (addWrtmRSSIValue.Length > 0)
                {
                    if (sPrefix.Length > 0)
                    {
                        addWrtmRSSIValue = sPrefix + ":" + addWrtmRSSIValue;
                    }
                    bool bCheck = CheckItem(addWrtmRSSIValue, out IOName);
                    lstSysIO.Items.Add(addWrtmRSSIValue + "(信号强度)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addWrtmRSSIValue + ";i;0;信号强度;2;R");
                }
                if (addWrtmICCIDValue.Length > 0)
                {
                    if (sPrefix.Length > 0)
                    {
                        addWrtmICCIDValue = sPrefix + ":" + addWrtmICCIDValue;
                    }
                    bool bCheck = CheckItem(addWrtmICCIDValue, out IOName);
                    lstSysIO.Items.Add(addWrtmICCIDValue + "(ICCID号)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addWrtmICCIDValue + ";s; ;ICCID号;2;R");
                }
                if (addWrtmIMSIValue.Length > 0)
                {
                    if (sPrefix.Length > 0)
                    {
                        addWrtmIMSIValue = sPrefix + ":" + addWrtmIMSIValue;
                    }
                    bool bCheck = CheckItem(addWrtmIMSIValue, out IOName);
                    lstSysIO.Items.Add(addWrtmIMSIValue + "(IMSI号)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addWrtmIMSIValue + ";s; ;IMSI号;2;R");
                }
                // The heap point is added without the prefix and as a float ('f') with default
                // "0.00".
                if (addHeapPercentValue.Length > 0)
                {
                    bool bCheck = CheckItem(addHeapPercentValue, out IOName);
                    lstSysIO.Items.Add(addHeapPercentValue + "(内存占用率)" + (IOName.Length > 0 ? "-" + IOName : ""), bCheck);
                    appendIODataNames.Add(addHeapPercentValue + ";f;0.00;内存占用率;2;R");
                }
                parameter.IODataNames = appendIODataNames.ToArray();
            }
            lstSysIO.Leave += lstSysIO_Leave;
        }
 

        /// <summary>
        /// Returns true when name is in config.UploadIO and sets IOName to its alias, or "" when
        /// the entry has none.
        /// </summary>
        private bool CheckItem(string name, out string IOName)
        {
            IOName = "";
            if (config == null || config.UploadIO == null)
            {
                return false;
            }
            for (int i = 0; i < config.UploadIO.Length; i++)
            {
                // Each stored upload entry is a one-character type prefix, then the name, then an
                // optional "-alias", e.g. "IAlinkUplinkFlow-up" gives name "AlinkUplinkFlow" and
                // alias "up".
                string sEntry = config.UploadIO[i].Substring(1);
                // Requiring "name-" rather than a bare prefix stops "Flow" from matching a stored
                // "IFlowRate".
                if (sEntry == name || sEntry.StartsWith(name + "-", StringComparison.Ordinal))
                {
                    // An exact match gives an empty alias; "AlinkUplinkFlow-up" against name
                    // "AlinkUplinkFlow" skips name plus the dash and gives "up".
                    IOName = sEntry.Length > name.Length ? sEntry.Substring(name.Length + 1) : "";
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the full ';'-separated definition whose first field equals name, or "" when none
        /// does; trailing NUL characters are trimmed from name before comparing.
        /// </summary>
        private string GetFullIOData(string name)
        {
            name = name.TrimEnd(new char[] { (char)0x0 });
            for (int i = 0; i < parameter.IODataNames.Length; i++)
            {
                string[] sItems = parameter.IODataNames[i].Split(';');
                if (name == sItems[0])
                {
                    return parameter.IODataNames[i];
                }
            }
            return "";
        }
        /// <summary>
        /// Rebuilds config.UploadIO from the checked rows, in list order; with no rows checked it
        /// stays null.
        /// </summary>
        private void SyncItem()
        {
            config.UploadIO = null;
            if (lstSysIO.CheckedItems.Count > 0)
            {
                config.UploadIO = new string[lstSysIO.CheckedItems.Count];
                for (int i = 0; i < config.UploadIO.Length; i++)
                {
                    string[] name = ((string)lstSysIO.CheckedItems[i]).Split('(');
                    string[] sItems = this.GetFullIOData(name[0]).Split(';');
                    // Stored form is the upper-cased type letter followed by the name, e.g. type
                    // "i" and "AlinkUplinkFlow" give "IAlinkUplinkFlow", the layout CheckItem
                    // reads back.
                    config.UploadIO[i] = sItems[1].ToUpper() + sItems[0]; 
                    // The alias is whatever follows "name(label)-" in the list text.
                    string sItem = (string)lstSysIO.CheckedItems[i];
                    string sHead = sItems[0] + "(" + sItems[3] + ")";
                    // Only a dash followed by at least one character counts as an alias;
                    // "AlinkUplinkFlow(上行流量)-up" appends "-up".
                    if (sItem.Length > sHead.Length + 1 && sItem.StartsWith(sHead + "-", StringComparison.Ordinal))
                    {
                        config.UploadIO[i] += sItem.Substring(sHead.Length);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the serialized configuration, or null after showing the error when a field such
        /// as port or scan time is not a valid integer.
        /// </summary>
        public byte[] Config()
        {
            try
            {
                // Starts from a fresh DeviceConfig, so the SyncItem call below is what refills
                // UploadIO; without it the blob would carry no upload list.
                config = new DeviceConfig();
                config.sHostName = txtHostName.Text;
                config.iPort = int.Parse(txtPort.Text);
                config.sProductKey = txtProductKey.Text;
                config.sDeviceName = txtDeviceName.Text;
                config.sDeviceSecret = txtDeviceSecret.Text;
                // Connection type and data format are fixed here and not taken from any control.
                config.iConnType = 3;
                config.iDataFormat = 0;
                config.iScanTime = int.Parse(txtScanTime.Text);
                config.iChangeUpload =  (byte)(chkChangeUpload.Checked ? 1 : 0);
                config.iESMode = (byte)(rbES1.Checked ? 0 : 1);
                config.iSystemReset = (byte)(chkSystemReset.Checked ? 1 : 0);
                // Combo index 0 or 1 is stored directly as the route value that the constructor
                // reads back.
                config.iTopicRoute = (byte)cmbTopicRoute.SelectedIndex;
   
                this.SyncItem();
                return config.Dump();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            return null;
        }



        /// <summary>
        /// Keeps config.UploadIO in step with the check marks once focus leaves the list.
        /// </summary>
        private void lstSysIO_Leave(object sender, EventArgs e)
        {
            SyncItem();
        }


        /// <summary>
        /// Imports check marks from an XML file: only items whose name has at least eight ';'
        /// fields count, their first field is matched against row names, and every other row is
        /// unchecked.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "(*.xml) | *.xml";
            d.FileName = "SystemIO.xml";
            if (d.ShowDialog() == DialogResult.OK)
            {
                XmlData data = XmlData.LoadFromXml(d.FileName);
                if (data == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                List<string> importItems = new List<string>();
                List<string> matchItems = new List<string>();
                List<string> noMatchItems = new List<string>();
                string message = "";
                for (int i = 0; i < data.items.Length; i++)
                {
                    string[] name = data.items[i].name.Split(';');
                    if (name.Length >= 8)
                    {
                        importItems.Add(name[0]);
                    }
                }
                for (int i = 0; i < lstSysIO.Items.Count; i++)
                {
                    string[] name = ((string)lstSysIO.Items[i]).Split('(');
                    bool bMatch = importItems.Contains(name[0]);
                    lstSysIO.SetItemChecked(i, bMatch);
                    if (bMatch)
                    {
                        matchItems.Add(name[0]);
                    }
                }

                for (int i = 0; i < importItems.Count; i++)
                {
                    if (!matchItems.Contains(importItems[i]))
                    {
                        noMatchItems.Add(importItems[i]);
                    }
                }
                message = "";
                for (int i = 0; i < noMatchItems.Count; i++)
                {
                    message += noMatchItems[i] + "\r\n";
                }
                // SyncItem runs only when every imported name matched; otherwise the check marks
                // change but UploadIO waits for the next Leave or Config().
                if (message.Length == 0)
                {
                    SyncItem();
                    MessageBox.Show("导入成功!");
                    return;
                }
                message = "如下变量不存在:\r\n" + message;
                MessageBox.Show(message);
            }
        }
 

        /// <summary>
        /// With no instance ID, the host follows the product key, e.g. "abc" gives
        /// "abc.iot-as-mqtt.cn-shanghai.aliyuncs.com".
        /// </summary>
        private void txtProductKey_TextChanged(object sender, EventArgs e)
        {
            if (txtIotInstanceId.Text.Length == 0)
            {
                txtHostName.Text = txtProductKey.Text + ".iot-as-mqtt.cn-shanghai.aliyuncs.com";
            }
        }
        /// <summary>
        /// Directory of the running assembly, from its CodeBase URI with escapes such as "%20"
        /// decoded.
        /// </summary>
        private string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        /// <summary>
        /// Copies the "select all" state to every row, so unchecking it clears all rows too.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lstSysIO.Items.Count; i++)
            {
                lstSysIO.SetItemChecked(i, chkAll.Checked);
            }
        }

        /// <summary>
        /// Fills the credentials from clipboard text "deviceName,deviceSecret,productKey" with an
        /// optional fourth instance ID field; any other field count is rejected.
        /// </summary>
        private void btnPasteTriad_Click(object sender, EventArgs e)
        {
            var datax= Clipboard.GetDataObject();
            if (datax.GetDataPresent(typeof(string)))
            {
                string str = (string)datax.GetData(typeof(string));
               string[] arrstr=str.Split(',');
                if(arrstr.Length !=3 && arrstr.Length != 4)
                {
                    MessageBox.Show("格式有误，不是标准阿里三元组数据!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtDeviceName.Text = arrstr[0];
                txtDeviceSecret.Text = arrstr[1];
                // Product key is set before the instance ID, so its handler sees the old ID; the
                // instance ID assignment that follows rebuilds the host again whenever that
                // field's text changes.
                txtProductKey.Text = arrstr[2];

                if(arrstr.Length == 4)
                {
                    txtIotInstanceId.Text = arrstr[3];
                }
                else
                {
                    txtIotInstanceId.Text = "";
                }
            }
            else
            {
                MessageBox.Show("粘贴板不是字符串类型的数据!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mirrors the host parsing in the constructor: a non-empty ID gives
        /// "&lt;id&gt;.mqtt.iothub.aliyuncs.com", an empty one falls back to the product-key host.
        /// </summary>
        private void txtIotInstanceId_TextChanged(object sender, EventArgs e)
        {
            if (txtIotInstanceId.Text.Length > 0)
            {
                txtHostName.Text = txtIotInstanceId.Text + ".mqtt.iothub.aliyuncs.com";
            }
            else
            {
                txtHostName.Text = txtProductKey.Text + ".iot-as-mqtt.cn-shanghai.aliyuncs.com";
            }
        }
    }
}
