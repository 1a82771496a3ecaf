/*
 * Edits an MQTT device configuration that DeviceConfig decodes from bytes and encodes back, and
 * chooses which IO points it uploads. The constructor puts the decoded values in the text boxes,
 * then fills lstSysIO from parameter.IODataNames, adds any built-in status points that are
 * missing, and writes the extended list back into parameter.IODataNames. SyncItem turns the
 * checked rows into config.UploadIO entries. It runs when the list loses focus, after a fully
 * successful XML import, and inside Config, which rebuilds the whole DeviceConfig from the form
 * and returns its bytes. CheckItem reads UploadIO the other way to restore the checks, so both
 * methods must keep the same entry format: a type letter, the name, then an optional -suffix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        /// <summary>
        /// Starts as null and is replaced by a decoded or default object in the constructor, and by
        /// a fresh one each time Config runs. CheckItem and SyncItem both work on whichever object
        /// is current.
        /// </summary>
        private DeviceConfig config = null;
        /// <summary>
        /// Shared with the caller. The constructor replaces its IODataNames array with the extended
        /// list, which GetFullIOData later searches.
        /// </summary>
        private ConfigParameter parameter = null;

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();

            txtHostName.Text = "";
            this.parameter = parameter;

            // A default is created first so config is not null below, even when InitConfig is null
            // or decoding throws before the assignment.
            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    config = new DeviceConfig(InitConfig);
                    // Fields are copied only when decoding reports success. Otherwise the designer
                    // defaults, such as port 1883 and scan time 30, stay in the boxes, except the
                    // host name cleared above.
                    if (config.IsConfigOK == true)
                    {
                        txtHostName.Text = config.sHostName;
                        txtPort.Text = config.iPort.ToString();

                        txtUserName.Text = config.sUserName;
                        txtPassword.Text = config.sPassword;
                        txtDeviceName.Text = config.sDeviceName;
                        txtTopic.Text = config.sTopic;

                        txtScanTime.Text = config.iScanTime.ToString();
                        txtNtpServer.Text = config.sNtpServer;

                        // The flags are stored as numbers, and any value other than 1 leaves the
                        // box unchecked.
                        chkChangeUpload.Checked = config.iChangeUpload == 1;
                        chkSystemReset.Checked = config.iSystemReset == 1;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }

            // Each entry is a ';'-separated record. Field 0 is the point name and field 3 is the
            // text shown in brackets, so every entry needs at least four fields.
            if (parameter.IODataNames != null)
            {
                string baseName = "";
                string strIOName = "";
                // Each of these seven names is added after the loop unless an existing entry
                // already mentions it; a name is blanked when it is found.
                string strTx = "MqttUplinkFlow";
                string strRx = "MqttDownlinkFlow";
                string strCT = "MqttConnectNum";
                string wrtmRSSI = "WrtmRSSI";
                string wrtmICCID = "WrtmICCID";
                string wrtmIMSI = "WrtmIMSI";
                string mqttHP = "$HeapPercent";

                List<string> list = new List<string>();

                for (int i = 0; i < parameter.IODataNames.Length; i ++)
                {
                    string[] datas = parameter.IODataNames[i].Split(';');
                    // The row text is name(description), plus -suffix when UploadIO stored one,
                    // for example WrtmRSSI(信号强度)-rssi.
                    bool isItemCheck = CheckItem(datas[0], out strIOName);
                    lstSysIO.Items.Add(datas[0] + "(" + datas[3] + ")" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);

                    string[] sName = datas[0].Split(':');
                    // Only the first name containing ':' sets the prefix: for A:Temp the prefix is
                    // A, and later names are ignored.
                    if (sName.Length > 1 && baseName.Length == 0)   //如果存在间隔符号
                    {
                        baseName = sName[0];
                    }

                    // IndexOf matches a substring, so A:MqttUplinkFlow or MqttUplinkFlow2 also
                    // suppresses the built-in entry.
                    if (datas[0].IndexOf("MqttUplinkFlow") >= 0)
                    {
                        strTx = "";
                    }
                    if (datas[0].IndexOf("MqttDownlinkFlow") >= 0)
                    {
                        strRx = "";
                    }
                    if (datas[0].IndexOf("MqttConnectNum") >= 0)
                    {
                        strCT = "";
                    }
                    if (datas[0].IndexOf("WrtmRSSI") >= 0)
                    {
                        wrtmRSSI = "";
                    }
                    if (datas[0].IndexOf("WrtmICCID") >= 0)
                    {
                        wrtmICCID = "";
                    }
                    if (datas[0].IndexOf("WrtmIMSI") >= 0)
                    {
                        wrtmIMSI = "";
                    }
                    if (datas[0].IndexOf("$HeapPercent") >= 0)
                    {
                        mqttHP = "";
                    }

                    // Original entries keep their order, and built-in ones are appended after
                    // them.
                    list.Add(parameter.IODataNames[i]);
                }

                // With prefix A this row becomes A:MqttUplinkFlow, and its record
                // A:MqttUplinkFlow;i;0;上行流量;2;R is added so GetFullIOData can find it later.
                if (strTx.Length > 0)
                {
                    if (baseName.Length > 0)   //如果存在间隔符号
                    {
                        strTx = baseName + ":" + strTx;
                    }

                    bool isItemCheck = CheckItem(strTx, out strIOName);
                    lstSysIO.Items.Add(strTx + "(上行流量)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    list.Add(strTx + ";i;0;上行流量;2;R");
                }
                if (strRx.Length > 0)
                {
                    if (baseName.Length > 0)   //如果存在间隔符号
                    {
                        strRx = baseName + ":" + strRx;
                    }

                    bool isItemCheck = CheckItem(strRx, out strIOName);
                    lstSysIO.Items.Add(strRx + "(下行流量)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    list.Add(strRx + ";i;0;下行流量;2;R");
                }
                if (strCT.Length > 0)
                {
                    if (baseName.Length > 0)   //如果存在间隔符号
                    {
                        strCT = baseName + ":" + strCT;
                    }

                    bool isItemCheck = CheckItem(strCT, out strIOName);
                    lstSysIO.Items.Add(strCT + "(累积连接数)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    list.Add(strCT + ";i;0;累积连接数;2;R");
                }
                if (wrtmRSSI.Length > 0)
                {
                    if (baseName.Length > 0)   //如果存在间隔符号
                    {
                        wrtmRSSI = baseName + ":" + wrtmRSSI;
                    }

                    bool isItemCheck = CheckItem(wrtmRSSI, out strIOName);
                    lstSysIO.Items.Add(wrtmRSSI + "(信号强度)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    list.Add(wrtmRSSI + ";i;0;信号强度;2;R");
                }
                if (wrtmICCID.Length > 0)
                {
                    if (baseName.Length > 0)   //如果存在间隔符号
                    {
                        wrtmICCID = baseName + ":" + wrtmICCID;
                    }

                    bool isItemCheck = CheckItem(wrtmICCID, out strIOName);
                    lstSysIO.Items.Add(wrtmICCID + "(ICCID号)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    // The two text points use type s with a single space in field 2, where the
                    // numeric ones use type i with 0.
                    list.Add(wrtmICCID + ";s; ;ICCID号;2;R");
                }
                if (wrtmIMSI.Length > 0)
                {
                    if (baseName.Length > 0)   //如果存在间隔符号
                    {
                        wrtmIMSI = baseName + ":" + wrtmIMSI;
                    }

                    bool isItemCheck = CheckItem(wrtmIMSI, out strIOName);
                    lstSysIO.Items.Add(wrtmIMSI + "(IMSI号)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    list.Add(wrtmIMSI + ";s; ;IMSI号;2;R");
                }
                // $HeapPercent never gets the prefix, and it is the only point with type f.
                if (mqttHP.Length > 0)
                {
                    bool isItemCheck = CheckItem(mqttHP, out strIOName);
                    lstSysIO.Items.Add(mqttHP + "(内存占用率)" + (strIOName.Length > 0 ? ("-" + strIOName) : ""), isItemCheck);
                    list.Add(mqttHP + ";f;0.00;内存占用率;2;R");
                }

                // Writing the list back lets SyncItem resolve the built-in rows through
                // GetFullIOData.
                parameter.IODataNames = list.ToArray();
            }

            lstSysIO.Leave += new EventHandler(lstSysIO_Leave);
        }

        /// <summary>
        /// Reports whether name is in config.UploadIO and returns the text after its '-' as IOName,
        /// which is empty when there is no suffix.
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
                // Each UploadIO entry starts with the single type letter written by SyncItem, and
                // that letter is dropped before comparing.
                string sEntry = config.UploadIO[i].Substring(1);

                // The '-' test keeps Temp from matching Temp2. For example, entry ITemp-t1 with
                // name Temp gives true and IOName t1.
                if (sEntry == name || sEntry.StartsWith(name + "-", StringComparison.Ordinal))
                {
                    IOName = sEntry.Length > name.Length ? sEntry.Substring(name.Length + 1) : "";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the full record whose field 0 equals name exactly, after trailing NUL characters
        /// are cut off. Returns an empty string when no record matches.
        /// </summary>
        private string GetFullIOData(string name)
        {
            name = name.TrimEnd(new char[] { '\0' });
            for (int i = 0; i < parameter.IODataNames.Length; i++)
            {
                string[] data = parameter.IODataNames[i].Split(';');
                if (name == data[0])
                {
                    return parameter.IODataNames[i];
                }
            }

            return "";
        }

        /// <summary>
        /// Rebuilds config.UploadIO from the checked rows in list order, leaving it null when
        /// nothing is checked.
        /// </summary>
        private void SyncItem()
        {
            config.UploadIO = null;
            if (lstSysIO.CheckedItems.Count > 0)
            {
                config.UploadIO = new string[lstSysIO.CheckedItems.Count];
                for (int i = 0; i < config.UploadIO.Length; i++)
                {
                    // The text before the first '(' is the point name, which is the key for the
                    // record lookup.
                    string[] sResult = ((string)lstSysIO.CheckedItems[i]).Split('(');
                    string[] feilds = GetFullIOData(sResult[0]).Split(';');
                    // The entry is the upper-cased type letter followed by the name, so record
                    // A:Temp;i;0;温度;2;R gives IA:Temp.
                    config.UploadIO[i] = feilds[1].ToUpper() + feilds[0];

                    // The suffix is whatever follows "name(description)-", so a "-" inside the
                    // description is not taken as the separator.
                    string sHead = feilds[0] + "(" + feilds[3] + ")-";
                    string sItem = (string)lstSysIO.CheckedItems[i];
                    if (sItem.StartsWith(sHead, StringComparison.Ordinal) && sItem.Length > sHead.Length)
                    {
                        // Row MqttUplinkFlow(上行流量)-tx thus yields IMqttUplinkFlow-tx, which is the
                        // form CheckItem parses back.
                        config.UploadIO[i] += "-" + sItem.Substring(sHead.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the encoded bytes of a configuration built from the current form. If a field
        /// cannot be converted, for example a non-numeric port or scan time, it shows the error and
        /// returns null.
        /// </summary>
        public byte[] Config()
        {
            try
            {
                // A fresh object is used, so only what the form shows is kept. SyncItem must run
                // after this line or the upload list would be lost.
                config = new DeviceConfig();
                config.sHostName = txtHostName.Text;
                config.iPort = int.Parse(txtPort.Text);

                config.sUserName = txtUserName.Text;
                config.sPassword = txtPassword.Text;
                config.sDeviceName = txtDeviceName.Text;
                config.sTopic = txtTopic.Text;
                // The connection type is always written as 0, and no control on this form sets it.
                config.iConnType = 0;

                config.iScanTime = int.Parse(txtScanTime.Text);
                config.sNtpServer = txtNtpServer.Text;
                config.iChangeUpload = (byte)(chkChangeUpload.Checked ? 1 : 0);
                config.iSystemReset = (byte)(chkSystemReset.Checked ? 1 : 0);

                SyncItem();

                return config.Dump();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            }
            return null;
        }

        /// <summary>
        /// Keeps UploadIO in step with the checks whenever the list loses focus.
        /// </summary>
        private void lstSysIO_Leave(object sender, EventArgs e)
        {
            SyncItem();
        }

        /// <summary>
        /// Imports upload choices from an XML file read by XmlData. It checks exactly the rows
        /// whose names appear in the file and reports file names that have no matching row.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "(*.xml) | *.xml";
            openFile.FileName = "SystemIO.xml";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // 读
                XmlData items = XmlData.LoadFromXml(openFile.FileName);
                // LoadFromXml returns null for a missing or damaged file, and that case is
                // reported as a failed import.
                if (items == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<string> xmlItems = new List<string>();
                List<string> actItems = new List<string>();
                List<string> chkItems = new List<string>();
                string chkString = "";

                for (int i = 0; i < items.items.Length; i++)
                {
                    string[] feilds = items.items[i].name.Split(';');
                    // Only names with at least eight ';'-separated fields count, and shorter ones
                    // are skipped without notice.
                    if (feilds.Length >= 8)
                    {
                        xmlItems.Add(feilds[0]);
                    }
                }

                for (int i = 0; i < lstSysIO.Items.Count; i++)
                {
                    string[] sResult = ((string)lstSysIO.Items[i]).Split('(');
                    bool isCheck = xmlItems.Contains(sResult[0]);
                    // Rows absent from the file are unchecked, so the import replaces the
                    // selection rather than adding to it.
                    lstSysIO.SetItemChecked(i, isCheck);
                    if (isCheck)
                    {
                        actItems.Add(sResult[0]);
                    }
                }

                // Each file name with no matching row goes into the report, so a duplicate name in
                // the file is listed once per occurrence.
                for (int i = 0; i < xmlItems.Count; i++)
                {
                    if (actItems.Contains(xmlItems[i]) == false)
                    {
                        chkItems.Add(xmlItems[i]);
                    }
                }

                chkString = "";
                for (int i = 0; i < chkItems.Count; i++)
                {
                    chkString += chkItems[i] + "\r\n";
                }

                // UploadIO is refreshed here only when every name matched. After a partial match
                // the new checks stay in the list and reach UploadIO on the next Leave or Config
                // call.
                if (chkString.Length == 0)
                {
                    SyncItem();
                    MessageBox.Show("导入成功!");
                    return;
                }

                chkString = "如下变量不存在:\r\n" + chkString;
                MessageBox.Show(chkString);
            }
        }

        /// <summary>
        /// Sets every row to the state of the select-all box, so clearing the box clears all rows.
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
