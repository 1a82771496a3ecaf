/*
 * Edits a gateway's cloud connection settings, its uploaded IO points, its sub-device triads and
 * an optional route table, and turns them into the byte block that Config returns. The constructor
 * parses the saved bytes into a DeviceConfig and fills the controls. It then lists the host's IO
 * names plus built-in status points, checking those found in UploadIO. Edits live in the list
 * boxes as delimited strings: sub-device rows as key-name-secret-IO device, IO rows as
 * name(comment)-alias, and route rows as five ';' fields. Config copies the controls into a fresh
 * DeviceConfig, encodes the checked IO rows and sub-devices through SyncItem, and puts the route
 * block, when present, ahead of the dump. The host-name box follows the product key, the instance
 * ID and the chosen region through three change handlers.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.Reflection;
namespace JaldeDor
{
    public partial class frmConfg : Form
    {

        
        /// <summary>
        /// Host template holding a $ProductKey$ placeholder. The region menu swaps it for the
        /// chosen entry's URL, and the product-key and instance-ID handlers rebuild the host box
        /// from it.
        /// </summary>
        string mqtt_url = "$ProductKey$.iot-as-mqtt.cn-shanghai.aliyuncs.com";
        /// <summary>
        /// InitConfig may be null, in which case only defaults and the IO list are shown. Each
        /// entry in parameter.IODataNames is ';'-separated, with the IO name first and the text
        /// shown in parentheses as its fourth field.
        /// </summary>
        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            // Defaults are set after InitializeComponent, so the change handlers run: index 3
            // leaves the time server box disabled, and route index 0 keeps the route list and its
            // buttons disabled.
            cmbConnType.SelectedIndex = 3;
            cmbDataFormat.SelectedIndex = 1;
            cmbAlinkEmailSize.SelectedIndex = 0;
            cmbTopicRoute.SelectedIndex = 0;
            this.parameter = parameter;
            // A blank DeviceConfig is in place before any saved bytes are read. CheckItem and the
            // sub-device loop below therefore have an object to read even when InitConfig is null
            // or its constructor throws.
            config = new DeviceConfig();
            txtHostName.Text = "$ProductKey$.iot-as-mqtt.cn-shanghai.aliyuncs.com";
            // mqtt_url starts as the same template the box shows; a region chosen later replaces
            // it.
            mqtt_url = txtHostName.Text;
            // The region menu lists AreaList.xml beside this plug-in; without the file the
            // region button stays hidden.
            AreaList areas = AreaList.LoadFromXml(AssemblyDirectory + "\\AreaList.xml");
            if (areas != null && areas.Areas != null)
            {
                foreach (AreaList.Area area in areas.Areas)
                {
                    // Each menu item shows the region name and carries its URL template in Tag,
                    // which OnClick reads back.
                    ToolStripItem tsItem = cmsAreaList.Items.Add(area.name);
                    tsItem.Tag = area.url;
                    tsItem.Click += new EventHandler(OnClick);
                }
                btnArea.Visible = true;
            }
            if (InitConfig != null)
            {
                try
                {
                    
                    // Parsing the saved bytes replaces the blank config. Any exception here or
                    // while filling the controls below goes to the catch, and controls not yet
                    // filled keep their defaults.
                    config = new DeviceConfig(InitConfig);
                    if (config.IsConfigOK)
                    {
                        txtHostName.Text = config.sHostName;
                        // A saved host that contains the instance suffix after at least one
                        // character yields the instance ID as its first dot-separated label.
                        // Assigning that ID fires txtIotInstanceId_TextChanged, which rewrites the
                        // host box from it.
                        if ( config.sHostName.IndexOf( ".mqtt.iothub.aliyuncs.com")>0)
                        {
                            txtIotInstanceId.Text =  config.sHostName.Split(new char[1] { '.' })[0];
                        }
                        txtPort.Text = config.iPort.ToString();
                        // Setting the product key fires txtProductKey_TextChanged, which rebuilds
                        // the host from mqtt_url, so the saved host name is filled in again after it.
                        txtProductKey.Text = config.sProductKey;
                        txtHostName.Text = config.sHostName;
                        txtDeviceName.Text = config.sDeviceName;
                        txtDeviceSecret.Text = config.sDeviceSecret;
                        // SelectedIndex throws on a value outside the item list, which ends the
                        // filling through the catch below. The route index, by contrast, is
                        // range-checked before it is applied.
                        cmbConnType.SelectedIndex = config.iConnType;
                        cmbDataFormat.SelectedIndex = config.iDataFormat;
                        txtScanTime.Text = config.iScanTime.ToString();
                        txtNtpServer.Text = config.sNtpServer;
                        chkChangeUpload.Checked = ( config.iChangeUpload == 1 );
                        txtAlinkEmail.Text = config.AlinkEmail;
                        cmbAlinkEmailSize.SelectedIndex = config.AlinkEmailSize;
                        txtAlinkEvent.Text = config.AlinkEvent;
                        chkForceEthernet.Checked = (config.iForceEthernet == 1);
                        chkSystemReset.Checked = (config.iSystemReset == 1);
                        if (config.iTopicRoute >= 0 && config.iTopicRoute < cmbTopicRoute.Items.Count)
                        {
                            cmbTopicRoute.SelectedIndex = config.iTopicRoute;
                        }
                        // Each saved route name is looked up among the host's IO entries and
                        // restored as that entry's first five ';' fields, the row shape Config
                        // expects. A saved name with no matching entry is dropped. For example,
                        // entry D1:T;F;0;temp;W;R gives row D1:T;F;0;temp;W.
                        lstRouteIO.Items.Clear();
                        if (config.TopicRoute != null && config.TopicRoute.Length > 0)
                        {
                            for (int i = 0; i < config.TopicRoute.Length; i++)
                            {
                                for (int j = 0; j < parameter.IODataNames.Length; j++)
                                {
                                    string[] names = parameter.IODataNames[j].Split(new char[1] { ';' });
                                    if (config.TopicRoute[i] == names[0])
                                    {
                                        lstRouteIO.Items.Add(names[0] + ";" + names[1] + ";" + names[2] + ";" + names[3] + ";" + names[4]);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows the exception text; the constructor then goes on to build the IO list.
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }

            
            if(parameter.IODataNames!=null)
            {
                // Matching against these markers is by containment, not equality. A host name such
                // as D1:WrtmRSSI therefore also suppresses the built-in WrtmRSSI row.
                string sAlinkUplinkFlow = "AlinkUplinkFlow";
                string sAlinkDownlinkFlow = "AlinkDownlinkFlow";
                string sAlinkConnectNum =   "AlinkConnectNum";
                string sWrtmRSSI =   "WrtmRSSI";
                string sWrtmICCID =   "WrtmICCID";
                string sWrtmIMSI =   "WrtmIMSI";
                string sHeapPercent = "$HeapPercent";


                List<string> IODataNames = new List<string>();
                string IOName = "";
                for( int i=0;i<parameter.IODataNames.Length;i++ )
                {
                    
                    // The comment's '-' characters become '=' in the row text. The row is later
                    // split on '-' to find the alias, so a dash there would be taken as the alias
                    // separator.
                    string[] names = parameter.IODataNames[i].Split(new char[1] { ';' });

                    bool bitem = CheckItem( names[0],out IOName);
                    // The row is checked when its name is in the saved UploadIO, and it carries
                    // -alias when CheckItem found one. For example, AI1 with comment temp-C and
                    // saved alias T1 shows as AI1(temp=C)-T1.
                    lstSysIO.Items.Add( names[0] + "(" +names[3].Replace('-','=')+")" +(IOName.Length>0?"-"+IOName:""),bitem );
                    if (names[0].IndexOf(sAlinkUplinkFlow) >= 0)
                    {
                        sAlinkUplinkFlow = "";//表示发现相应的数据项
                    }
                    if (names[0].IndexOf(sAlinkDownlinkFlow) >= 0)
                    {
                        sAlinkDownlinkFlow  = "";//表示发现相应的数据项
                    }
                    if (names[0].IndexOf(sAlinkConnectNum) >= 0)
                    {
                        sAlinkConnectNum = "";//表示发现相应的数据项
                    }
                    if ( names[0].IndexOf(sWrtmRSSI) >= 0)
                    {
                        sWrtmRSSI = "";//表示发现相应的数据项
                    }
                    if (names[0].IndexOf(sWrtmICCID) >= 0)
                    {
                        sWrtmICCID = "";//表示发现相应的数据项
                    }
                    if (names[0].IndexOf(sWrtmIMSI) >= 0)
                    {
                        sWrtmIMSI = "";//表示发现相应的数据项
                    }
                    if (names[0].IndexOf(sHeapPercent) >= 0)
                    {
                        sHeapPercent = "";//表示发现相应的数据项
                    }
                    // The working list starts as a copy of the host's entries, so both those and
                    // the built-in points appended below have full entries to resolve.
                    IODataNames.Add(parameter.IODataNames[i]);
                }
                if (sAlinkUplinkFlow.Length > 0)
                {
                    bool b = CheckItem(sAlinkUplinkFlow, out IOName);
                    lstSysIO.Items.Add(sAlinkUplinkFlow + "(上行流量)" + (IOName.Length > 0 ? "-" + IOName : ""), b);
                    // Built-in entries follow the host layout. Field 1 is the type letter that
                    // SyncItem upper-cases into the UploadIO prefix, so this point is stored as
                    // IAlinkUplinkFlow plus any alias.
                    IODataNames.Add(sAlinkUplinkFlow + ";i;0;上行流量;2;R");
                }
                if (sAlinkDownlinkFlow.Length > 0)
                {
                    bool b = CheckItem( sAlinkDownlinkFlow,out IOName);
                    lstSysIO.Items.Add(sAlinkDownlinkFlow + "(下行流量)" + (IOName.Length > 0 ? "-" + IOName : ""), b);
                     IODataNames.Add( sAlinkDownlinkFlow + ";i;0;下行流量;2;R");
                }
                if (sAlinkConnectNum.Length > 0)
                {
                    bool b = CheckItem(sAlinkConnectNum, out IOName);
                    lstSysIO.Items.Add(sAlinkConnectNum + "(累积连接数)" + (IOName.Length > 0 ? "-" + IOName : ""), b);
                     IODataNames.Add( sAlinkConnectNum + ";i;0;累积连接数;2;R");
                }

                if (sWrtmRSSI.Length > 0)
                {
                    bool b = CheckItem(sWrtmRSSI, out IOName);
                    lstSysIO.Items.Add(sWrtmRSSI + "(信号强度)" + (IOName.Length > 0 ? "-" + IOName : ""), b);
                    IODataNames.Add(sWrtmRSSI + ";i;0;信号强度;2;R");
                }
                if (sWrtmICCID.Length > 0)
                {
                    bool b = CheckItem(sWrtmICCID, out IOName);
                    lstSysIO.Items.Add(sWrtmICCID + "(ICCID号)" + (IOName.Length > 0 ? "-" + IOName : ""), b);
                    // ICCID and IMSI are string points (type s) with a single space as their value
                    // field.
                    IODataNames.Add(sWrtmICCID + ";s; ;ICCID号;2;R");
                }
                if (sWrtmIMSI.Length > 0)
                {
                    bool b = CheckItem(sWrtmIMSI, out IOName);
                    lstSysIO.Items.Add(sWrtmIMSI + "(IMSI号)" + (IOName.Length > 0 ? "-" + IOName : ""), b);
                    IODataNames.Add(sWrtmIMSI + ";s; ;IMSI号;2;R");
                }
                if (sHeapPercent.Length > 0)
                {
                    bool b = CheckItem(sHeapPercent, out IOName);
                    // Without a saved alias this row gets -HeapPercent. An untouched row therefore
                    // encodes through SyncItem as F$HeapPercent-HeapPercent rather than the bare
                    // $-prefixed name.
                    lstSysIO.Items.Add(sHeapPercent + "(内存占用率)" + (IOName.Length > 0 ? "-" + IOName : "-HeapPercent"), b);
                    IODataNames.Add(sHeapPercent + ";f;0.00;内存占用率;2;R");
                }
                // The host's entries plus the appended built-in points replace
                // parameter.IODataNames.
                parameter.IODataNames = IODataNames.ToArray();




            }

            // Sub-device rows come from the parsed config, or from the blank one when no bytes
            // were given. Selecting row 0 fires lstSubDevice_SelectedIndexChanged, which fills the
            // edit boxes from that row.
            if (config.SubDevice != null && config.SubDevice.Length > 0)
            {
                for (int i = 0; i < config.SubDevice.Length; i++)
                {
                    lstSubDevice.Items.Add(config.SubDevice[i]);
                }
                lstSubDevice.SelectedIndex = 0;

            }
            lstSysIO.Leave += new EventHandler(lstSysIO_Leave);
        }
        /// <summary>
        /// On a region menu click, the button caption takes the region name and mqtt_url takes the
        /// item's URL template. The product-key handler is then called directly so the host box is
        /// rebuilt, which happens only while the instance ID is empty.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            ToolStripItem tsItem = (ToolStripItem)sender;
            btnArea.Text = tsItem.Text;
            mqtt_url = tsItem.Tag.ToString();
            txtProductKey_TextChanged( null,null );


        }

        /// <summary>
        /// config holds the DeviceConfig parsed in the constructor until Config replaces it with
        /// one rebuilt from the controls; CheckItem and SyncItem both work on it.
        /// </summary>
        DeviceConfig config;
        /// <summary>
        /// parameter supplies the IO entry list that the constructor extends and GetFullIOData
        /// searches.
        /// </summary>
        ConfigParameter parameter;
        /// <summary>
        /// Looks up name in config.UploadIO. Each entry's first character is dropped, and the rest
        /// is the name and an optional "-alias". For example, a one-character prefix plus
        /// "AI1-T1" returns true with alias T1. A missing config or UploadIO returns false with an
        /// empty alias.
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
                string IOitem = config.UploadIO[i].Substring(1);
                // Requiring either the exact name or the name followed by '-' keeps AI1 from
                // matching a stored AI10.
                if (IOitem == name || IOitem.StartsWith(name + "-", StringComparison.Ordinal))
                {
                    IOName = IOitem.Length > name.Length ? IOitem.Substring(name.Length + 1) : "";
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the whole ';' entry whose first field equals name, or an empty string when none
        /// does. Trailing NUL characters are cut from name first, so a NUL-padded name still
        /// matches. The first matching entry wins.
        /// </summary>
        private string GetFullIOData(string name)
        {
            name =name.TrimEnd( new char[1]{'\0'} );
            for (int j = 0; j < parameter.IODataNames.Length; j++)
            {
                string[] names = parameter.IODataNames[j].Split(new char[1] { ';' });
                if (name == names[0])
                {
                    return parameter.IODataNames[j];
                }
            }
            return "";
        }

        /// <summary>
        /// Rebuilds UploadIO from the checked IO rows as type letter + name + optional "-alias",
        /// the form CheckItem reads back, and SubDevice from the sub-device rows as listed. An
        /// empty list leaves the array null.
        /// </summary>
        private void SyncItem()
        {
            // Both arrays are rebuilt from scratch on each call, so rows unchecked or removed
            // since the last call drop out.
            config.UploadIO = null;
            if (lstSysIO.CheckedItems.Count > 0)
            {
                config.UploadIO = new string[lstSysIO.CheckedItems.Count];
                for (int i = 0; i < config.UploadIO.Length; i++)
                {
                    // The row text before its first '(' is the IO name used for the lookup. Field
                    // 1 of the found entry, upper-cased, is the type letter prefixed to the name.
                    // For example, row AI1(temp=C)-T1 with entry AI1;f;0;temp-C gives FAI1, then
                    // the -T1 tail.
                    string item = (string)lstSysIO.CheckedItems[i];
                    string[] names = GetFullIOData(item.Split(new char[1] { '(' })[0]).Split(new char[1] { ';' });
                    config.UploadIO[i] = names[1].ToUpper() + names[0];
                    // head rebuilds the name(comment) prefix the way the constructor displays it,
                    // so whatever follows head is exactly the -alias part. A row ending in a bare
                    // '-' with nothing after it gets no alias.
                    string head = names[0] + "(" + names[3].Replace('-', '=') + ")";
                    if (item.Length > head.Length + 1 && item.StartsWith(head + "-", StringComparison.Ordinal))
                    {
                        config.UploadIO[i] += item.Substring(head.Length);
                    }
                }
            }
            config.SubDevice = null;
            if (lstSubDevice.Items.Count > 0)
            {
                config.SubDevice = new string[lstSubDevice.Items.Count];
                for (int i = 0; i < config.SubDevice.Length; i++)
                {
                    // Sub-device rows are stored exactly as shown, key-name-secret-IO device.
                    config.SubDevice[i] = (string)lstSubDevice.Items[i];
                }
            }
        }

        /// <summary>
        /// 当前配置的生成
        /// </summary>
        /// <returns></returns>
        public byte[] Config()
        {
            
            byte[] buff = null;
            try
            {
                // The output is built from the controls alone: a new DeviceConfig replaces the one
                // read in the constructor. buff stays null unless route mode 2 has rows.
                config = new DeviceConfig();
                if (cmbTopicRoute.SelectedIndex == 2)
                {
                    //此时绑定了主从设备
                    if(lstRouteIO.Items.Count>0)
                        {
                            // The route block lists each row's fields in parallel '|'-separated
                            // strings, each name prefixed with '!', and the trailing '|' of each
                            // string is cut afterwards. For example, rows A;F;0;a;W and B;I;1;b;R
                            // give IONames !A|!B, IOTypes F|I, IOValues 0|1, IOComments a|b and
                            // IORWModes W|R.
                            IOConfig ioconfig = new IOConfig();
                            ioconfig.AutoFlag = (byte)(chkAutoFlag.Checked ?1:0);
                            // IOCount holds a byte, so only the low eight bits of the row count
                            // are kept; the TopicRoute size and the loop follow that value.
                            ioconfig.IOCount = (byte)(lstRouteIO.Items.Count);
                            config.TopicRoute = new string[ioconfig.IOCount];
                            for (int i = 0; i < ioconfig.IOCount; i++)
                            {
                                string[] names = ((string)(lstRouteIO.Items[i])).Split(new char[1] { ';' });
                                if (names.Length == 5)
                                {
                                    ioconfig.IONames += "!" + names[0] + "|";
                                    ioconfig.IOTypes += names[1] + "|";
                                    ioconfig.IOValues += names[2] + "|";
                                    ioconfig.IOComments += names[3] + "|";
                                    ioconfig.IORWModes += names[4] + "|";

                                    // TopicRoute keeps the bare names, which the constructor looks
                                    // up again to restore these rows.
                                    config.TopicRoute[i] = names[0];
                                }
                                else
                                {
                                    // A row without exactly five fields is reported and skipped,
                                    // leaving its TopicRoute slot null while IOCount still counts
                                    // it.
                                    MessageBox.Show( (string)(lstRouteIO.Items[i])+"数据项异常!!!");
                                }
                            }
                            ioconfig.IONames = ioconfig.IONames.Substring(0, ioconfig.IONames.Length - 1);
                            ioconfig.IOTypes = ioconfig.IOTypes.Substring(0, ioconfig.IOTypes.Length - 1);
                            ioconfig.IORWModes = ioconfig.IORWModes.Substring(0, ioconfig.IORWModes.Length - 1);
                            ioconfig.IOValues = ioconfig.IOValues.Substring(0, ioconfig.IOValues.Length - 1);
                            ioconfig.IOComments = ioconfig.IOComments.Substring(0, ioconfig.IOComments.Length - 1);
                            buff = ioconfig.GetBuffer();
                        }
                    
                }
                // Pending edits are committed before anything is read: the alias box goes into the
                // selected IO row and the sub-device boxes into the selected sub-device row. Each
                // handler returns at once when nothing is selected.
                btnUpdateIO_Click(null, null);
                btnSubUpdate_Click(null, null);
                config.sHostName = txtHostName.Text;
                // Int32.Parse throws on a non-numeric port or scan time, which the catch turns
                // into a message and a null result.
                config.iPort = Int32.Parse(txtPort.Text);
                config.sProductKey = txtProductKey.Text;
                config.sDeviceName = txtDeviceName.Text;
                config.sDeviceSecret = txtDeviceSecret.Text;
                config.iConnType = cmbConnType.SelectedIndex;
                config.iDataFormat = cmbDataFormat.SelectedIndex;
                config.iScanTime = Int32.Parse(txtScanTime.Text);
                config.sNtpServer = txtNtpServer.Text;
                config.iChangeUpload = (byte)(chkChangeUpload.Checked ? 1 : 0);

                config.AlinkEmail = txtAlinkEmail.Text;
                config.AlinkEmailSize = (byte)(cmbAlinkEmailSize.SelectedIndex);
                config.AlinkEvent = txtAlinkEvent.Text;
                config.iForceEthernet = (byte)(chkForceEthernet.Checked?1:0);
                config.iSystemReset = (byte)(chkSystemReset.Checked ? 1 : 0);
                config.iTopicRoute = (byte)(cmbTopicRoute.SelectedIndex);
                // SyncItem runs last, so UploadIO and SubDevice reflect the rows as just updated.
                SyncItem();
                // With a route block, the result is that block followed by the config dump. For
                // example, a 40-byte block and a 300-byte dump give 340 bytes, with the dump
                // starting at offset 40.
                if (buff == null)
                {
                    buff = config.Dump();
                }
                else
                {
                    byte[] ns = config.Dump();
                    byte[] buff2 = new byte[ buff.Length + ns.Length];
                    Array.Copy(buff, 0, buff2, 0, buff.Length);
                    Array.Copy(ns, 0, buff2, buff.Length, ns.Length);
                    buff = buff2;
                }
                
                return buff;
                
            }
            catch(Exception ex)
            {
                // Any failure shows its message and returns null instead of a partial buffer.
                MessageBox.Show( ex.Message.ToString() );
                return null;
            }
        }


        /// <summary>
        /// Leaving the IO list re-encodes the checked rows into config.
        /// </summary>
        private void lstSysIO_Leave(object sender, EventArgs e)
        {
            SyncItem();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Applies an exported IO list as the check state. Only items with at least eight ';'
            // fields count, and their first field is the IO name.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "(*.xml) | *.xml";
            openFileDlg.FileName = "SystemIO.xml";

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                XmlData xmlData = XmlData.LoadFromXml(openFileDlg.FileName);
                if (xmlData == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                List<string> iolist = new List<string>();
                List<string> same = new List<string>();
                List<string> nosame = new List<string>();
                string errInfo = "";
                for (int i = 0; i < xmlData.items.Length; i++)
                {
                    string s = xmlData.items[i].name;
                    string[] names = s.Split(new char[1] { ';' });
                    if (names.Length >= 8)
                    {
                        iolist.Add(names[0]);
                    }
                }
                string[] dataname;
                // Every row is set, so a row whose name (the text before '(') is absent from the
                // file becomes unchecked.
                for (int i = 0; i < lstSysIO.Items.Count; i++)
                {
                    string s = (string)lstSysIO.Items[i];
                    dataname = s.Split(new char[1] { '(' });
                    bool b =iolist.Contains(dataname[0]);
                    lstSysIO.SetItemChecked(i,b );
                    if (b)
                    {
                        same.Add(dataname[0]);
                    }
                }
                // Names in the file that matched no row are collected and listed. UploadIO is
                // synced and success reported only when every name matched; the check marks set
                // above stay in the list in both cases.
                for (int i = 0; i < iolist.Count; i++)
                {
                    if (!same.Contains(iolist[i]))
                    {
                        nosame.Add(iolist[i]);
                    }
                }
                errInfo = "";
                for (int i = 0; i < nosame.Count; i++)
                {
                    errInfo += nosame[i] + "\r\n";
                }
                if (errInfo.Length == 0)
                {
                    SyncItem();
                    MessageBox.Show("导入成功!");
                    return;
                }
                errInfo = "如下变量不存在:\r\n" + errInfo;
                MessageBox.Show(errInfo);
            }
        }

        private void cmbDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnSubAdd_Click(object sender, EventArgs e)
        {
            // Key, name and secret are required. The IO device may be empty, which leaves the row
            // ending in '-'. Because rows are split on '-', no value can contain a dash without
            // shifting the fields. No duplicate check is made here.
            if(   txtSubDeviceKey.Text.Length==0 ||txtSubDeviceName.Text.Length==0 || txtSubDeviceSecret.Text.Length==0)
            {
                MessageBox.Show( "子产品密钥或子设备名称或子设备密钥不能为空!!!");
                return ;
            }
            lstSubDevice.Items.Add( txtSubDeviceKey.Text+"-"+txtSubDeviceName.Text+"-"+txtSubDeviceSecret.Text+"-"+txtIODeviceName.Text );
            // Selecting the new row fires lstSubDevice_SelectedIndexChanged, which reloads the
            // boxes from the same text.
            lstSubDevice.SelectedIndex = lstSubDevice.Items.Count - 1;
        }

        private void btnSubDel_Click(object sender, EventArgs e)
        {
            if (lstSubDevice.SelectedIndex > -1)
            {
                int index = lstSubDevice.SelectedIndex;
                // The SubUpdate tag makes lstSubDevice_SelectedIndexChanged return at once while
                // RemoveAt shifts the selection.
                btnSubUpdate.Tag = "SubUpdate";
                lstSubDevice.Items.RemoveAt(lstSubDevice.SelectedIndex);
                btnSubUpdate.Tag = "";
                // The row that moved into the deleted slot is selected, or the previous one when
                // the last row went. For example, deleting index 2 of three rows selects index 1,
                // and deleting the only row selects nothing.
                if (index < lstSubDevice.Items.Count)
                {
                    lstSubDevice.SelectedIndex = index;
                }
                else
                {
                    if (index - 1 < lstSubDevice.Items.Count && index - 1 >= 0)
                    {
                        lstSubDevice.SelectedIndex = index - 1;
                    }
                }
            }
        }

        private void btnSubUpdate_Click(object sender, EventArgs e)
        {
            if (lstSubDevice.SelectedIndex > -1)
            {
                // Replacing the item text is guarded the same way, so the selection handler does
                // not re-read the row while it is being replaced.
                btnSubUpdate.Tag = "SubUpdate";
                lstSubDevice.Items[lstSubDevice.SelectedIndex] = txtSubDeviceKey.Text + "-" + txtSubDeviceName.Text + "-" + txtSubDeviceSecret.Text + "-" + txtIODeviceName.Text;
                btnSubUpdate.Tag = "";
            }
        }

        private void lstSubDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A SubUpdate tag means the selection changed from code inside delete or update,
                // so the boxes are left alone.
                if (btnSubUpdate.Tag != null && btnSubUpdate.Tag.ToString() == "SubUpdate")
                {
                    return;
                }
                if (lstSubDevice.SelectedItem == null)
                {
                    return;
                }

                // Fields 0 to 2 are key, name and secret. A row with fewer than three '-' fields
                // throws, and the catch shows the error. The IO device box changes only when a
                // fourth field exists, so a three-field row keeps the previous value.
                string[] names = lstSubDevice.SelectedItem.ToString().Split(new char[1] { '-' });
                txtSubDeviceKey.Text = names[0];
                txtSubDeviceName.Text = names[1];
                txtSubDeviceSecret.Text = names[2];
                
                if (names.Length > 3)
                {
                    txtIODeviceName.Text = names[3];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("[错误]" + ex.Message);
            }
        }

        private void txtProductKey_TextChanged(object sender, EventArgs e)
        {
            // The product key drives the host only while no instance ID is set. For example, key
            // pk1 turns every $ProductKey$ in mqtt_url into pk1.
            if (txtIotInstanceId.Text.Length == 0)
            {
                txtHostName.Text = mqtt_url.Replace("$ProductKey$", txtProductKey.Text);
            }
        }

        private string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI, so its path is unescaped (%20 back to a space) before
                // taking the directory that holds AreaList.xml.
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return System.IO.Path.GetDirectoryName(path);
            }
        }

        private void lstSysIO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag 1 is set by btnUpdateIO_Click while it removes and reinserts a row, so the
            // intermediate selection changes do not overwrite the alias box.
            if ((string)lstSysIO.Tag == "1")
            {
                return;
            }
            int index = lstSysIO.SelectedIndex;
            string s = (string)lstSysIO.Items[index];
            string[] names;
            // Text after the first '-' is the alias. For example, AI1(temp=C)-T1 shows T1, while
            // AI1(temp=C) shows its name AI1.
            names = s.Split(new char[1] { '-' });
            if (names.Length > 1)
            {
                txtIOName.Text = names[1];
                return;
            }

            string[] dataname;
            dataname = names[0].Split(new char[1] { '(' });

            txtIOName.Text = dataname[0];
        }

        private void btnUpdateIO_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selected row; Config relies on this when it calls the
            // handler.
            int index = lstSysIO.SelectedIndex;
            if( index == -1 )
            {
                return;
            }
            // The check state is read first because RemoveAt and Insert leave a new, unchecked
            // item in the slot.
            bool b = lstSysIO.GetItemChecked( index);
            string s = (string) lstSysIO.Items[ index];
            string[] names;
            names = s.Split(new char[1] { '-' });
            string newio = "";
            // An alias is attached only when it is non-empty and differs from the IO name; typing
            // the name itself or clearing the box removes any alias. For example, AI1(temp=C)-T1
            // with box T2 becomes AI1(temp=C)-T2, and with box AI1 becomes AI1(temp=C).
            if (txtIOName.Text.Length > 0 && txtIOName.Text != names[0].Split(new char[1] { '(' })[0])
            {
                newio = names[0] + "-" + txtIOName.Text;
            }
            else
            {
                newio = names[0];
            }
            lstSysIO.Tag = "1";
            try
            {
                lstSysIO.Items.RemoveAt(index);
                lstSysIO.Items.Insert(index, newio);
            }
            catch
            {
                lstSysIO.Items.Add(newio);
            }
            lstSysIO.SelectedIndex = index;
            lstSysIO.SetItemChecked(index, b);
            // Tag 0 re-enables lstSysIO_SelectedIndexChanged once the selection and check state
            // are restored.
            lstSysIO.Tag = "0";
        }

        private void cmbConnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 2, the TLS entry, enables the time server box.
            txtNtpServer.Enabled = (cmbConnType.SelectedIndex == 2); 
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Every row follows the box, so unchecking it clears all rows, including ones checked
            // by hand.
            for (int i = 0; i < lstSysIO.Items.Count; i++)
            {
                lstSysIO.SetItemChecked(i, chkAll.Checked);
            }

        }

        private void btnSubPaste_Click(object sender, EventArgs e)
        {
            // Accepts either one triad line, DeviceName,DeviceSecret,ProductKey with an optional
            // extra field, or a CSV block with that header. It adds missing sub-device rows and
            // warns about cloud and local devices that do not match.
            IDataObject iData = Clipboard.GetDataObject(); 
            if (iData.GetDataPresent(typeof(String)))
            {
                List<string> iolist = new List<string>();
                // Local devices are the distinct prefixes before the first ':' in host IO names.
                // For example, D1:Temp and D1:Hum both give D1, and names without ':' are ignored.
                if (parameter.IODataNames != null)
                {
                    for (int i = 0; i < parameter.IODataNames.Length; i++)
                    {
                        string[] iotitles = parameter.IODataNames[i].Split(new char[1] { ';' });
                        string ioname = iotitles[0];
                        string[] names = ioname.Split(new char[1] { ':' });
                        if (names.Length >= 2 && !iolist.Contains(names[0]))
                        {
                            iolist.Add(names[0]);
                        }
                    }

                }
                if (iolist.Count == 0)
                {
                    MessageBox.Show("用户设备当前为空", this.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                
                String text = (String)iData.GetData(typeof(String));
                String[] lines = text.Split(new char[1] { ',' });
                // Three or four comma fields are taken as one triad. The row is ordered
                // ProductKey-DeviceName-DeviceSecret, and a fourth field is not used.
                if (lines.Length == 3 || lines.Length == 4)
                {
                    string subTriad = lines[2] + "-" + lines[0] + "-" + lines[1];
                        bool bNotExist = true;
                        for (int j = 0; j < lstSubDevice.Items.Count; j++)
                        {
                            // A row counts as present when it starts with the same
                            // key-name-secret, whatever IO device it carries.
                            if (lstSubDevice.Items[j].ToString().IndexOf(subTriad) == 0)
                            {
                                bNotExist = false;
                                break;
                            }
                        }
                        if (bNotExist)
                        {
                            // The new row ends with '-', an empty IO device, matching the
                            // four-field shape used by the other add paths.
                            lstSubDevice.Items.Add( subTriad + "-" );
                        }
                        bNotExist = false;
                        // Here the flag becomes true when DeviceName is one of the local devices;
                        // the warning shows only when it is not.
                        for (int j = 0; j < iolist.Count; j++)
                        {
                            if (lines[0] == iolist[j])
                            {
                                bNotExist = true;
                                break;
                            }
                        }
                        if (!bNotExist)
                        {
                            MessageBox.Show("不含本地设备:" + lines[0], "本地设备对应检测", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    return;
                }
                // Otherwise the text is read as lines, with CRLF reduced to LF. The first line
                // must be exactly the DeviceName,DeviceSecret,ProductKey header.
                text =text.Replace("\r\n", "\n");
                string[] lineData = text.Split(new char[1] { '\n' });
                lines = lineData[0].Split(new char[1] { ',' });
                if(lines.Length!=3 || lines[0]!="DeviceName" || lines[1]!="DeviceSecret" || lines[2]!="ProductKey")
                {
                    MessageBox.Show("格式有误，不是标准阿里三元组数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // bFirst stays true through the triad section. A ProductKey,ThingModel line
                    // switches to the model section, where each row of two or more fields maps its
                    // first field to the rest.
                    bool bFirst = true;
                    Dictionary<string, List<string>> thingModels = new Dictionary<string, List<string>>();
                    for (int i = 1; i < lineData.Length; i++)
                    {
                        lines = lineData[i].Split(new char[1] { ',' });
                        if (lines.Length >= 2 && lines[0] == "ProductKey" && lines[1] == "ThingModel")
                        {
                            bFirst = false;
                            continue;
                        }
                        // Triad rows must have exactly three fields; other lines in that section,
                        // such as a trailing empty line, are skipped.
                        if (bFirst && lines.Length == 3)
                        {
                            string subTriad = lines[2]+ "-" + lines[0] + "-" + lines[1];
                            bool bNotExist = true;
                            for (int j = 0; j < lstSubDevice.Items.Count; j++)
                            {
                                if (lstSubDevice.Items[j].ToString().IndexOf(subTriad) == 0)
                                {
                                    bNotExist = false;
                                    break;
                                }
                            }
                            if(  bNotExist )
                            {
                                lstSubDevice.Items.Add(subTriad+"-");
                            }
                            continue;
                        }
                        else
                        {
                            if (!bFirst && lines.Length >= 2)
                            {
                                List<string> ioitems = new List<string>();
                                for (int j = 1; j < lines.Length; j++)
                                {
                                    ioitems.Add(lines[j]);
                                }
                                // Dictionary.Add throws on a repeated product key in the model
                                // section.
                                thingModels.Add(lines[0], ioitems);
                                //解析产品模型的
                            }
                        }
                    }
                    // 申明一个string类型的字符串
                    string sNoLocalIO = "";
                    // Every sub-device row is checked, not just the pasted ones. Field 1, the
                    // device name, must be a local device, and the missing names are listed
                    // comma-separated.
                    for (int i = 0; i < lstSubDevice.Items.Count; i++)
                    {
                        string[] items = lstSubDevice.Items[i].ToString().Split(new char[1] { '-' });
                        if (!iolist.Contains(items[1]))
                        {
                            sNoLocalIO += items[1] + ",";
                        }
                    }
                    if (sNoLocalIO.Length > 0 || iolist.Count == 0)
                        {
                            MessageBox.Show(sNoLocalIO, "云端设备没有对应的本地设备列表", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    sNoLocalIO = "";
                        // 对于每一个本地的IO设备数据
                    for (int i = 0; i < iolist.Count; i++)
                    {
                        bool bNotExist = true;
                        // 判断该IO设备是否存在
                        for (int j = 0; j < lstSubDevice.Items.Count; j++)
                        {
                            string[] items = lstSubDevice.Items[j].ToString().Split(new char[1] { '-' });

                            // A local device is reported when no row's device name equals it
                            // exactly. For example, local D2 with rows only for D1 gives D2 in the
                            // list.
                            if (items[1] == iolist[i])
                            {
                                bNotExist = false;
                                break;
                            }
                        }

                        if (bNotExist)
                        {
                            sNoLocalIO += iolist[i] + ",";
                        }
                        }
                        if (sNoLocalIO.Length > 0 || iolist.Count == 0)
                        {
                            MessageBox.Show(sNoLocalIO, "本地设备没有对应的云端设备列表", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;

                }


                
            }
            else
            {
                MessageBox.Show("粘贴板不是字符串类型的数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// A .csv file appends sub-devices to the list. Any other choice is read as an exported
        /// triad XML, which replaces the gateway triad and the whole list.
        /// </summary>
        private void btnSubLoad_Click(object sender, EventArgs e)
        {
            
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "Excel CSV（*.csv)|*.csv|Alink Triad（*.xml)|*.xml";
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // The CSV branch is chosen when .csv appears after the first character of the
                // lowercased path.
                if (openFileDlg.FileName.ToLower().IndexOf(".csv") > 0)
                {
                    string[] lineItems;
                    try
                    {
                        using (TextReader reader = new StreamReader(openFileDlg.FileName, System.Text.Encoding.UTF8))
                        {
                            // The header must be exactly DeviceName,DeviceSecret,ProductKey. An
                            // empty file makes ReadLine return null, and the resulting exception
                            // reaches the catch.
                            lineItems = reader.ReadLine().Split(new char[1] { ',' });
                            if (lineItems.Length != 3 || lineItems[0] != "DeviceName" || lineItems[1] != "DeviceSecret" || lineItems[2] != "ProductKey")
                            {
                                MessageBox.Show("文件格式有误，不是标准阿里三元组文件!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            while (reader.Peek() != -1)
                            {
                                lineItems = reader.ReadLine().Split(new char[1] { ',' });
                                // Only three-field lines are added, reordered to
                                // ProductKey-DeviceName-DeviceSecret with an empty IO device;
                                // existing rows are not checked for duplicates.
                                if (lineItems.Length == 3)
                                {
                                    lstSubDevice.Items.Add(lineItems[2] + "-" + lineItems[0] + "-" + lineItems[1]+"-");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception text is passed as the message box caption.
                        MessageBox.Show("导入CSV文件失败!", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    AlinkConfig alconfig = AlinkConfig.LoadFromXml(openFileDlg.FileName);
                    if (alconfig != null)
                    {
                        // Setting the product key fires txtProductKey_TextChanged, so the host box
                        // follows the loaded key when no instance ID is set.
                        txtProductKey.Text = alconfig.GwTriad.Productkey;
                        txtDeviceName.Text = alconfig.GwTriad.DeviceName;
                        txtDeviceSecret.Text = alconfig.GwTriad.DeviceSecret;
                        txtSubDeviceKey.Text = "";
                        txtSubDeviceName.Text = "";
                        txtSubDeviceSecret.Text = "";
                        // The list and sub-device boxes are cleared before loading; a file without
                        // sub-triads leaves the list empty.
                        lstSubDevice.Items.Clear();
                        if (alconfig.SubTriad != null)
                        {
                            for (int i = 0; i < alconfig.SubTriad.Length; i++)
                            {
                                lstSubDevice.Items.Add(alconfig.SubTriad[i].Productkey + "-" + alconfig.SubTriad[i].DeviceName + "-" + alconfig.SubTriad[i].DeviceSecret + "-" + alconfig.SubTriad[i].IODeviceName);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("打开失败!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    }

                }
            }
        }

        private void btnSubSave_Click(object sender, EventArgs e)
        {
          
               // Exports the gateway triad from the main boxes and every sub-device row to XML, in
               // the shape the XML branch of btnSubLoad_Click reads back.
               AlinkConfig alinkconfig = new AlinkConfig();
               alinkconfig.GwTriad = new AlinkConfig.Triad(txtProductKey.Text, txtDeviceName.Text, txtDeviceSecret.Text, "");


               if (lstSubDevice.Items.Count > 0)
               {
                   alinkconfig.SubTriad = new AlinkConfig.Triad[lstSubDevice.Items.Count];
                   for (int i = 0; i < lstSubDevice.Items.Count; i++)
                   {
                       // Each row is split on '-' into key, name, secret and IO device. Rows made
                       // by this form's add, paste, load and update paths all carry three dashes,
                       // so a fourth field exists even when the IO device is empty.
                       string[] names = ((string)(lstSubDevice.Items[i])).Split(new char[1] { '-' });
                       alinkconfig.SubTriad[i] = new AlinkConfig.Triad(names[0], names[1], names[2], names[3]);
                   }
               }
               if (alinkconfig != null)
               {
                   SaveFileDialog openFileDlg = new SaveFileDialog();
                   // The suggested file name is the gateway device name with .xml.
                   openFileDlg.FileName = txtDeviceName.Text + ".xml";
                   openFileDlg.Filter = "(*.xml)|*.xml";
                   if (openFileDlg.ShowDialog() == DialogResult.OK)
                   {
                       alinkconfig.SaveToXml(openFileDlg.FileName);
                       MessageBox.Show("导出完毕!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);

                   }
               }
               else
               {
                   MessageBox.Show("导出失败!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

               }
        }

        private void btnArea_Click(object sender, EventArgs e)
        {
            // The region menu opens just below the button's left edge.
            cmsAreaList.Show(btnArea, new Point(0, btnArea.Height));
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认要全部清空吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                lstSubDevice.Items.Clear();
            }

        }

        private void btnPasteTriad_Click(object sender, EventArgs e)
        {
            // Clipboard text DeviceName,DeviceSecret,ProductKey with an optional InstanceId fills
            // the gateway triad.
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(typeof(String)))
            {

                String text = (String)iData.GetData(typeof(String));
                String[] lines = text.Split(new char[1] { ',' });
                if (lines.Length != 3 && lines.Length != 4)
                {
                    MessageBox.Show("格式有误，不是标准阿里三元组数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtDeviceName.Text = lines[0];
                txtDeviceSecret.Text = lines[1];
                // The product key is set before the instance ID. Its handler rebuilds the host
                // only while the old ID is empty, and the ID assignment then decides the final
                // host. For example, dev1,sec,pk1 clears the ID and leaves the template host for
                // pk1, while dev1,sec,pk1,inst2 leaves inst2 followed by the instance suffix.
                txtProductKey.Text = lines[2];
                if (lines.Length == 4)
                {
                    txtIotInstanceId.Text = lines[3];

                }
                else
                {
                    txtIotInstanceId.Text = "";
                }
                return;
            }
            else
            {
                MessageBox.Show("粘贴板不是字符串类型的数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void cmbTopicRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The route list and its buttons are enabled only for index 2, the same mode in which
            // Config builds the route block. Switching away does not clear the rows.
            lstRouteIO.Enabled = (cmbTopicRoute.SelectedIndex == 2);
            btnClearRouteIO.Enabled = lstRouteIO.Enabled ;
            btnImportRouteIO.Enabled = lstRouteIO.Enabled ;
            btnDelRouteIO.Enabled = lstRouteIO.Enabled; 
        }

        /// <summary>
        /// Compares the whole five-field row, so the same name with a different type or comment is
        /// not a duplicate.
        /// </summary>
        private bool IsRouteIOExist(string ioData)
        {
            foreach( string item in lstRouteIO.Items )
            {
                if (ioData == item)
                {
                    return true;
                }
            }
            return false;
        }
        private void btnImportRouteIO_Click(object sender, EventArgs e)
        {
            // Appends route rows from an exported IO XML. Items with at least eight ';' fields
            // become name;TYPE;value;comment;field 4, with the type upper-cased. For example,
            // D1:T;f;0;c;W;x;y;z gives D1:T;F;0;c;W.
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "(*.xml) | *.xml";
            openFileDlg.FileName = "SystemIO.xml";

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                XmlData xmlData = XmlData.LoadFromXml(openFileDlg.FileName);
                if (xmlData == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int idx = 0;
                for (int i = 0; i < xmlData.items.Length; i++)
                {
                    string s = xmlData.items[i].name;
                    string[] names = s.Split(new char[1] { ';' });
                    if (names.Length >= 8)
                    {
                        // idx records the position of the first ':' seen, and every later name
                        // with a ':' must have it at the same position. So D1:T and D2:H pass,
                        // while D1:T and D10:H stop the import. Names without a ':' after their
                        // first character skip this check.
                        int iCount = names[0].IndexOf(':');
                        if (iCount > 0)
                        {
                            if (idx > 0)
                            {
                                if (idx != iCount)
                                {
                                    MessageBox.Show("IO变量有误，设备名称不一致!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            idx = iCount ;
                        }
                        string data = names[0] + ";" + names[1].ToUpper() + ";" + names[2] + ";" + names[3] + ";" + names[4];
                        // A duplicate row stops the import; rows added before it remain.
                        if (IsRouteIOExist(data))
                        {
                            MessageBox.Show( names[0]+"变量已存在，导入错误!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        lstRouteIO.Items.Add(data);
                        
                    }
                }
                // idx still at 0 means no name had a device prefix; the warning appears after the
                // rows were already added.
                if (xmlData.items.Length > 0 && idx == 0)
                {
                    MessageBox.Show("IO变量有误，无设备名，请先设置IO的变量名再进行导入!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void btnClearRouteIO_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认要清空所有路由变量吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                lstRouteIO.Items.Clear();
            }
        }

        private void btnDelRouteIO_Click(object sender, EventArgs e)
        {
            // A confirmation is asked only when a row is selected.
            if (lstRouteIO.SelectedIndex >= 0 && MessageBox.Show("确认要删除" + (string)lstRouteIO.SelectedItem+"变量吗?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                lstRouteIO.Items.RemoveAt(lstRouteIO.SelectedIndex);
            }
        }

        private void txtIotInstanceId_TextChanged(object sender, EventArgs e)
        {
             // A non-empty ID makes the host the ID followed by the instance suffix, ignoring the
             // product key and region. Clearing the ID restores the template filled with the
             // current product key.
             if (txtIotInstanceId.Text.Length > 0)
            {
                txtHostName.Text =  txtIotInstanceId.Text  +".mqtt.iothub.aliyuncs.com";                
            }
            else
            {
                txtHostName.Text = mqtt_url.Replace("$ProductKey$", txtProductKey.Text);
            }
        }

    }
}
