/*
 * Partial form logic that manages a .NET Micro Framework device and its IO data. It imports IO
 * definitions from XML into the in-memory application model, lists ports for the chosen transport,
 * and opens and closes one shared connection held in m_device. Ping, flash erase and deployment
 * run through that connection. Custom debugger commands read and write named configuration blocks
 * and query an IO database on the device. A polling loop, ViewDataRefres, gathers IO values off
 * the UI thread into the shared IODB_* arrays and posts list updates back through syncContext,
 * while ViewDataRunFlag and ViewDataRefreshFlag start, pause and stop it.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Microsoft.SPOT.Debugger.WireProtocol;
using Microsoft.NetMicroFramework.Tools.MFDeployTool;
using Commands = Microsoft.SPOT.Debugger.WireProtocol.Commands;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        /// <summary>
        /// Appends IO entries from an XML file to the application's IO list. Each item's name field
        /// holds eight or more ';'-separated fields: name, type, value, comment, RWMode, RWFlag,
        /// LO, HO. Items with fewer fields are skipped without a message. Any validation failure
        /// returns at once, and entries already added in the same import stay in the list.
        /// </summary>
        private void tsmImportXml_Click(object sender, EventArgs e)
        {
            if (CYDEVO_AppDomain.iosApplication == null)
            {
                MessageBox.Show("(Program.iosApplication为空", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "(*.xml) | *.xml";
            openFileDialog1.FileName = "SystemIO.xml";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlData xmldata = XmlData.LoadFromXml(openFileDialog1.FileName);
                if (xmldata == null)
                {
                    MessageBox.Show("导入失败（文件内容有可能被破坏）", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                for (int i = 0; i < xmldata.items.Length; i++)
                {
                    // The capacity check runs before each item, so an import stops as soon as the
                    // list reaches MaxDBCount, even partway through the file.
                    if (CYDEVO_AppDomain.iosApplication.lstIOData.Count >= CYDEVO_AppDomain.iosApplication.head.MaxDBCount)
                    {
                        MessageBox.Show("最大IO数据库条目数为" + CYDEVO_AppDomain.iosApplication.head.MaxDBCount + "个，无法继续导入！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    IOData iod = new IOData();

                    string[] sp = xmldata.items[i].name.Split(';');
                    if (sp.Length >= 8)
                    {
                        string sname = sp[0];
                        if (sname.Length == 0)
                        {
                            MessageBox.Show("数据名称为空，导入中止！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Only the first character is tested, after upper-casing, against the
                        // range 'A'..'Z'. A name beginning with a digit or underscore is rejected.
                        if (sname.ToUpper()[0] < 'A' || sname.ToUpper()[0] > 'Z')
                        {
                            MessageBox.Show("[" + sname + "]数据名称不合法，必须以字母开头，导入中止！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Duplicates are checked against the list as it grows, so a name repeated
                        // inside the same file also aborts the import when it is met the second
                        // time.
                        if (CYDEVO_AppDomain.iosApplication.GetIOData(sname) != null)
                        {
                            MessageBox.Show("[" + sname + "]数据名称已存在，导入中止！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        iod.Name = sp[0];
                        iod.Type = sp[1];
                        iod.Value = sp[2];
                        iod.Comment = sp[3];
                        // Empty mode fields get defaults. For example,
                        // "Temp1;float;0;room;;;0;100" is stored with RWMode "2" and RWFlag "R".
                        iod.RWMode = sp[4].Length == 0 ? "2" : sp[4];
                        iod.RWFlag = sp[5].Length == 0 ? "R" : sp[5];
                        iod.LO = sp[6];
                        iod.HO = sp[7];

                        CYDEVO_AppDomain.iosApplication.lstIOData.Add(iod);
                    }
                }

                // When the data-config node is selected, a synthetic left click on it is raised so
                // the tree handler redraws the list with the newly added entries.
                if (tvItem.SelectedNode.Name == "DataConfig")
                    tvItem_NodeMouseClick(sender, new TreeNodeMouseClickEventArgs(tvItem.SelectedNode, MouseButtons.Left, 1, 0, 0));
                
                MessageBox.Show("导入成功!");
                CYDEVO_AppDomain.IsApplicationChange = true;
            }
        }

        /// <summary>
        /// Deploys a .pes file. The sequence is: ping the device, connect, stop the view polling
        /// loop, pause execution, erase every flash sector the erase helper matches, then look up
        /// the block address and open the deploy dialog. Info output is hidden while this runs and
        /// shown again afterwards.
        /// </summary>
        private void tsmDownloadPes_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = CYDEVO_AppDomain.CydeVo_Title+" System（*.pes)|*.pes";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string file = openFileDialog1.FileName;
                // Ping connects and then disconnects, so the connection used below is opened again
                // by ConnectToSelectedDevice.
                if (Ping() == false)
                {
                    MessageBox.Show("通信失败，请检测相关硬件和通信线路！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SetInfoShow(false);
                MFDevice dev = ConnectToSelectedDevice();
                if (dev != null)
                {
                    // The polling loop reads ViewDataRunFlag on every iteration. Clearing it here
                    // stops that thread's device reads before sectors are erased.
                    ViewDataRunFlag = false; // 擦除前需先停止
                    bool IsK64PauseExecution = dev.DbgEngine.PauseExecution();
                    //首先清除配置区，以免占用。
                    if (EraseDeployMemory(dev) == false)
                    {
                        MessageBox.Show("清空存储区失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SetInfoShow(true);
                        DisconnectFromSelectedDevice();
                        return;
                    }

                    // The same 0x50 value that EraseDeployMemory matches on is passed here. A
                    // return of uint.MaxValue is treated as failure.
                    YFIOS_Application.g_ApplicationAddr = GetBlockAddr(dev, 0x50);
                    if (YFIOS_Application.g_ApplicationAddr == uint.MaxValue)
                    {
                        MessageBox.Show("获取YFIOS存储地址失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SetInfoShow(true);
                        return;
                    }

                    // The dialog receives the open device, the chosen file and the embed checkbox
                    // state. It does its work modally before info output is restored.
                    frmDeploy frmDP = new frmDeploy(dev, file, chkEmbedCydeVoFile.Checked, false);
                    frmDP.ShowDialog();

                }
                SetInfoShow(true);

            }
        }

        //刷新画面
        private void tsbRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // The polling loop in ViewDataRefres reads this flag. While it is false, the loop only
            // sleeps and does not read values.
            ViewDataRefreshFlag = tsbRefresh.Checked;
        }

        private void tsmAbout_Click(object sender, EventArgs e)
        {
            // Shows the title and the assembly's product version in a plain message box.
            MessageBox.Show("Name:" + CYDEVO_AppDomain.CydeVo_Title + "\r\nVer:" + Application.ProductVersion.ToString() + "\r\nAuthor:JaldeDor\r\n", "About");
        }

        private void tsmJaldeDor_Click(object sender, EventArgs e)
        {
            // Starts an external browser process at a fixed address.
            System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.vendor-site.example/");
        }

        private void tsmPririRen_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://blog.csdn.net/sample-author/");
        }

        private void frmIOManager_SizeChanged(object sender, EventArgs e)
        {
            // Any resize of the form hides the OnlineKey control.
            OnlineKey.Visible = false;
        }

        #region 链接设备
        /// <summary>
        /// Maps the transport combo index to a transport type: 0 WIRE, 1 HID, 2 TCPIP, 3 USBBULK.
        /// It enumerates that transport's ports and records the choice in LastTransportType, which
        /// DisconnectFromSelectedDevice checks. Any other index returns null.
        /// </summary>
        private ReadOnlyCollection<MFPortDefinition> GeneratePortList()
        {
            ReadOnlyCollection<MFPortDefinition> ports = null;

            switch (comboBoxTransport.SelectedIndex)
            {
                case 1:
                    ports = m_deploy.EnumPorts(TransportType.HID);
                    LastTransportType = TransportType.HID;
                    break;

                case 0:
                    ports = m_deploy.EnumPorts(TransportType.WIRE);
                    LastTransportType = TransportType.WIRE;
                    break;

                // TCP/IP enumeration runs under a wait cursor, and the previous cursor is restored
                // afterwards.
                case 2:
                    Cursor currentCursor = Cursor.Current;

                    Cursor.Current = Cursors.WaitCursor;
                    ports = m_deploy.EnumPorts(TransportType.TCPIP);
                    LastTransportType = TransportType.TCPIP;
                    Cursor.Current = currentCursor;
                    break;

                case 3:
                    ports = m_deploy.EnumPorts(TransportType.USBBULK);
                    LastTransportType = TransportType.USBBULK;
                    break;
            }
            return ports;
        }

        /// <summary>
        /// Device-list callback. With the flag at 0, it rebuilds the device combo and keeps the
        /// previous selection index when that index still exists. With the flag at 1 and the
        /// connect item disabled, it disconnects when no ports remain and then resets the flag to
        /// 0.
        /// </summary>
        private void OnDeviceListUpdate(Object sender, EventArgs e)
        {
            if (OnDeviceListUpdate_Flag == 0)
            {
                //更新设备列表并重新选择以前的设备
                comboBoxDevice.Invoke(new MethodInvoker(delegate ()
                {
                    // When nothing was selected, the index falls back to 0, so the first port
                    // becomes the selection after the rebuild.
                    int selectedIndex = (comboBoxDevice.SelectedIndex > -1) ? comboBoxDevice.SelectedIndex : 0;
                    ReadOnlyCollection<MFPortDefinition> ports = GeneratePortList();

                    // Clearing DataSource first lets the combo bind to the fresh collection. It
                    // also leaves the combo empty when enumeration returns nothing.
                    comboBoxDevice.DataSource = null;
                    if (ports != null && ports.Count > 0)
                    {
                        comboBoxDevice.DataSource = ports;
                        if (ports[0] != null)
                        {
                            comboBoxDevice.DisplayMember = "Name";
                        }
                        if (selectedIndex < comboBoxDevice.Items.Count)
                        {
                            comboBoxDevice.SelectedIndex = selectedIndex;
                        }
                    }
                    comboBoxDevice.Update();

                }));
            }
            else if (tsmConnect.Enabled == false && OnDeviceListUpdate_Flag == 1)
            {
                // The work is marshalled onto the combo's thread because the callback can arrive
                // from another thread and the disconnect touches controls.
                comboBoxDevice.Invoke(new MethodInvoker(delegate ()
                {
                    //如果设备中断更新设备列表并清除状态
                    if (GeneratePortList().Count == 0)
                    {
                        tsbDisconnect_Click(null, null);
                    }
                }));
                OnDeviceListUpdate_Flag = 0;
            }
        }

        /// <summary>
        /// Stores the serial port held in the clicked menu item's Tag. ConnectToSelectedDevice
        /// passes it as the extra transport only when connecting to a TCP/IP port.
        /// </summary>
        private void OnDefaultSerialPortChange(object sender, EventArgs ea)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                MFSerialPort serialPort = menuItem.Tag as MFSerialPort;
                if (serialPort != null)
                {
                    menuItem.Checked = true;
                    m_transportTinyBooter = serialPort;
                }
            }
        }

        /// <summary>
        /// Changing the transport resets the flag to the rebuild branch and refreshes the device
        /// list at once.
        /// </summary>
        private void comboBoxTransport_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnDeviceListUpdate_Flag = 0;
            OnDeviceListUpdate(null, null);
        }

        /// <summary>
        /// Returns the chosen port. If the combo holds free text instead of a listed port, that
        /// text is parsed as a TCP/IP interface through the argument "/I:TcpIp:&lt;text&gt;". When
        /// nothing usable results, the text is selected and the combo is focused so it can be
        /// corrected, and null is returned.
        /// </summary>
        private MFPortDefinition GetSelectedItem()
        {
            if (comboBoxDevice.SelectedItem == null && comboBoxDevice.Text.Length == 0)
                return null;

            MFPortDefinition selectedItem = comboBoxDevice.SelectedItem as MFPortDefinition;
            if (selectedItem == null)
            {
                var parser = new ArgumentParser();
                string error;

                if (parser.ValidateArgs("/I:TcpIp:" + comboBoxDevice.Text, out error))
                {
                    selectedItem = parser.Interface;
                }
            }

            if (selectedItem == null)
            {
                comboBoxDevice.SelectionStart = 0;
                comboBoxDevice.SelectionLength = comboBoxDevice.Text.Length;
                comboBoxDevice.Focus();
            }
            return selectedItem;
        }

        /// <summary>
        /// Routes device debug text to the output box without forcing a line break. ShowInfo then
        /// adds timestamps only at line starts.
        /// </summary>
        private void OnDbgTxt(object sender, DebugOutputEventArgs e)
        {
            ShowInfo(e.Text, false);
        }

        /// <summary>
        /// Returns the existing connection if there is one, otherwise connects to the selected
        /// port. A new connection disables both combos until disconnect, subscribes to debug text
        /// and increments m_deviceRefCount. A connect exception is written to the output, and the
        /// method then returns the still-null m_device.
        /// </summary>
        private MFDevice ConnectToSelectedDevice()
        {
            if (m_device == null)
            {
                MFPortDefinition port = null;
                // The selection is read through Invoke because callers such as the polling path
                // may be off the UI thread.
                comboBoxDevice.Invoke(new MethodInvoker(delegate ()
                {
                    port = GetSelectedItem();
                }));
                if (port != null)
                {
                    try
                    {
                        m_device = m_deploy.Connect(port, (port as MFTcpIpPort != null) ? m_transportTinyBooter : null);
                        if (m_device != null)
                        {
                            //禁用链接按钮
                            comboBoxTransport.Invoke(new MethodInvoker(delegate ()
                            {
                                comboBoxDevice.Enabled = false;
                                comboBoxTransport.Enabled = false;
                            }));

                            m_device.OnDebugText += this.OnDbgTxt;

                            Interlocked.Increment(ref m_deviceRefCount);
                        }
                        return m_device;
                    }
                    catch (Exception ex)
                    {
                        DumpToOutput(Resources.ErrorPrefix + ex.Message);
                    }
                }
            }

            return m_device;
        }

        /// <summary>
        /// 断开通信链接-COM 自动关闭相关线程。TCP 无需关闭。HID不关闭以免影响多设备。
        /// </summary>
        private bool DisconnectFromSelectedDevice()
        {
            // The result starts as true when no device is open. A USBBULK connection is left open
            // and returns false. Every other path re-enables the combos and returns true,
            // disposing and clearing m_device when one exists.
            bool fRet = (m_device == null);

            //HID不关闭,不然其他线路的设备自动关闭.
            if (LastTransportType == TransportType.USBBULK)
            {
                return fRet;
            }

            if (m_device != null)
            {
                comboBoxDevice.Invoke(new MethodInvoker(delegate ()
                {
                    comboBoxDevice.Enabled = true;
                    comboBoxTransport.Enabled = true;
                }));

                fRet = true;

                // The debug-text handler is removed before Dispose so that a later connection does
                // not subscribe it a second time.
                m_device.OnDebugText -= this.OnDbgTxt;

                m_device.Dispose();
                m_device = null;

            }
            else
            {
                comboBoxDevice.Invoke(new MethodInvoker(delegate ()
                {
                    comboBoxDevice.Enabled = true;
                    comboBoxTransport.Enabled = true;
                }));
            }
            return fRet;
        }
        #endregion 链接设备

        #region 通信接口
        /// <summary>
        /// Returns true when the device answers Ping with any connection type other than
        /// NoConnection. It always disconnects afterwards and restores the cursor, so callers must
        /// reconnect.
        /// </summary>
        private bool Ping()
        {
            bool fRet = false;
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            MFDevice dev = ConnectToSelectedDevice();
            if (dev != null)
            {
                PingConnectionType res = dev.Ping();
                if (res != PingConnectionType.NoConnection)
                {
                    fRet = true;
                }
                DisconnectFromSelectedDevice();
            }
            this.Cursor = oldCursor;
            return fRet;
        }
        //-----------------------------------------------------

        #endregion

        #region 信息输出
        public void DumpToOutput(String text)
        {
            // Writes a full line: the text plus a line break.
            ShowInfo(text, true);
        }

        /// <summary>
        /// Appends text to the output box on its own thread, and does nothing once
        /// m_InfoShuttingDown is set. The m_fWaitForNewline flag carries across calls. For example,
        /// ShowInfo("abc", false) writes "[ts] abc" and sets the flag. A following
        /// ShowInfo("def\n", false) writes "def" with no new timestamp and then a line break.
        /// </summary>
        public void ShowInfo(string text, bool newLine)
        {
            if (m_InfoShuttingDown == false)
            {
                richTextBoxOutput.Invoke(new MethodInvoker(delegate ()
                {
                    // 显示空间超过64MB就清零

                    if (richTextBoxOutput.Text.Length > 64*1024*1024)
                    {
                        richTextBoxOutput.Clear();
                        richTextBoxOutput.Text = "------------------------- Clear --------------------------\r\n";
                    }
                    DateTime now = DateTime.Now;
                    string ts = "["+now.ToShortDateString() + " " + now.ToLongTimeString() + " " + now.Millisecond.ToString("000") + "] ";
                    {
                        if (m_timeStamp && !m_fWaitForNewline)
                            richTextBoxOutput.AppendText(ts);

                        // Trailing newline characters are stripped further down, but a text ending
                        // in "\n" still counts as a finished line here.
                        newLine |= text.EndsWith("\n");

                        m_fWaitForNewline = !newLine;

                        if (m_timeStamp)
                            richTextBoxOutput.AppendText(text.TrimEnd(new char[]{'\r','\n'}).Replace("\n", "\n" + ts));
                        else
                            richTextBoxOutput.AppendText(text.TrimEnd(new char[] { '\r', '\n' }));

                        if (newLine)
                        {
                            richTextBoxOutput.AppendText("\r\n");
                        }
                        richTextBoxOutput.ScrollToCaret();
                    }
                }));
            }
        }
        #endregion

        #region TinyCLR特殊功能
        // ER API
        public bool EraseDeployMemory(MFDevice dev)
        {
            Commands.Monitor_FlashSectorMap.Reply flashSectorMap = dev.DbgEngine.GetFlashSectorMap();
            if (flashSectorMap != null)
            {
                for (int i = 0; i < flashSectorMap.m_map.Length; ++i)
                {
                    Commands.Monitor_FlashSectorMap.FlashSectorData entry = flashSectorMap.m_map[i];

                    if ((entry.m_flags & 0xF0u) == 0x50u)
                    {
                        if (dev.DbgEngine.EraseMemory(entry.m_address, entry.m_size) == false)
                        {
                            return false;
                        }
                        // DoEvents keeps the form repainting between sector erases, which can take
                        // a while each.
                        Application.DoEvents();
                    }
                }
            }
            return true;
        }

        // 独家ER命令函数。
        public bool CustomCommand(byte[] inData, out byte[] outData)
        {
            // Passing a null device makes the three-argument overload open its own connection and
            // close it again on success.
            return this.CustomCommand(inData, out outData, null);
        }
        /// <summary>
        /// Sends inData as custom debugger command 15 and returns the reply data through outData,
        /// which stays null when the reply has no Monitor_Custom payload. It returns false when no
        /// device can be had or the reply is not a positive acknowledge.
        /// </summary>
        public bool CustomCommand(byte[] inData, out byte[] outData,MFDevice dev)
        {
            bool flag1 = false;
            outData = null;
            if (dev == null)
            {
                dev = ConnectToSelectedDevice();
                flag1 = true;
            }
            if (dev == null)
            {
                return false;
            }
            IncomingMessage msg = dev.DbgEngine.CustomCommand(15u, inData, 0, inData.Length);
            if (!IncomingMessage.IsPositiveAcknowledge(msg))
            {
                return false;
            }
            Commands.Monitor_Custom.Reply payload = msg.Payload as Commands.Monitor_Custom.Reply;
            if (payload != null)
            {
                outData = payload.m_data;
            }
            // Only a connection this call opened itself is closed. A device passed in by the
            // caller is left open.
            if ((flag1 == true) && (dev != null))
            {
                DisconnectFromSelectedDevice();
            }
            return true;

        }

        //ER Configration 读写操作
        public bool ReadErConfig(string name, byte[] buffer, int offset, int count, Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev)
        {
            // The request uses a 68-byte header followed by count bytes. Byte 0 is 0xA4, byte 1 is
            // sub-command 1, bytes 2-3 hold count as a UInt16 in BitConverter byte order, bytes
            // 4-66 hold the UTF-8 name, and byte 67 is zero. Names over 63 characters or counts
            // over 4096 are refused.
            if (name == null || name.Length < 0 || name.Length > 63 || count > 4096)
                return false;
            //过程
            byte[] inData = new byte[68 + count];
            byte[] outData = null;

            inData[0] = 0xA4;
            inData[1] = 0x01;//get
            Array.Copy(BitConverter.GetBytes((UInt16)count), 0, inData, 2, 2);
            byte[] bname = Encoding.UTF8.GetBytes(name);
            Array.Copy(bname, 0, inData, 4, bname.Length);
            inData[67] = 0;
            // The reply must be exactly count + 2 bytes. Its first two bytes are skipped, and the
            // rest is copied into buffer at offset.
            if (CustomCommand(inData, out outData, dev) && outData != null && outData.Length == count + 2)
            {
                Array.Copy(outData, 2, buffer, offset, count);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same 68-byte header as ReadErConfig with sub-command 2, followed by count bytes
        /// taken from buffer at offset. It succeeds only when the reply is exactly the two bytes
        /// 0xAC, 0xAA.
        /// </summary>
        public bool WriteErConfig(string name, byte[] buffer, int offset, int count, Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev)
        {
            byte[] inData = new byte[68 + count];
            byte[] outData = null;

            inData[0] = 0xA4;
            inData[1] = 0x02;//set
            Array.Copy(BitConverter.GetBytes((UInt16)count), 0, inData, 2, 2);
            byte[] bname = Encoding.UTF8.GetBytes(name);
            Array.Copy(bname, 0, inData, 4, bname.Length);
            inData[67] = 0;
            Array.Copy(buffer, offset, inData, 68, count);

            if (CustomCommand(inData, out outData, dev) && outData != null && outData.Length == 2 && outData[0] == 0xAC && outData[1] == 0xAA)
            {
                return true;
            }
            return false;
        }
        #endregion TinyCLR特殊功能

        #region YFIOS特殊功能（使用采用TinyCLR ER API实现的功能）

        /// <summary>
        /// Same exchange as CustomCommand, but it uses only the already-open m_device and never
        /// connects or disconnects. The IODB helpers therefore need a live connection beforehand.
        /// </summary>
        private bool IODB_Operate(byte[] inData, out byte[] outData)
        {
            outData = null;
            if (m_device == null)
                return false;
            IncomingMessage msg = m_device.DbgEngine.CustomCommand(15u, inData, 0, inData.Length);
            if (!IncomingMessage.IsPositiveAcknowledge(msg))
            {
                return false;
            }
            Commands.Monitor_Custom.Reply payload = msg.Payload as Commands.Monitor_Custom.Reply;
            if (payload != null)
            {
                outData = payload.m_data;
            }
            return true;
        }

        /// <summary>
        /// Returns -1 without a device, 0 when the exchange fails or the reply is not 4 bytes, and
        /// otherwise the reply read as a little-endian Int32. For example, {0x10, 0x00, 0x00, 0x00}
        /// gives 16.
        /// </summary>
        private int IODB_GetCount()
        {
            if (m_device == null)
                return -1;
            byte[] inData = new byte[2] { 0xA0, 0x01 };
            byte[] outData=null;

            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 4)
            {
                return (outData[3] << 24) + (outData[2] << 16) + (outData[1] << 8) + (outData[0]);
            }
            return 0;
        }
        /// <summary>
        /// Sends 0xA0, 0x02 followed by the index as 4 little-endian bytes. It expects a 32-byte
        /// reply and returns the UTF-8 text before the first NUL, or "" on any failure.
        /// </summary>
        private string IODB_GetName(int index)
        {
            if (m_device == null)
                return "";
            //过程
            byte[] inData = new byte[6] { 0xA0, 0x02, (byte)(index), (byte)(index >> 8), (byte)(index >> 16), (byte)(index >> 24) };
            byte[] outData = null;

            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 32)
            {
                return System.Text.Encoding.UTF8.GetString(outData).Split('\0')[0].TrimEnd('\0');
            }
            return "";
        }
        /// <summary>
        /// Reads a named field such as "Temp1.Value". It refuses names longer than 48 UTF-8 bytes
        /// or with a '.' after position 32. The request is 0xA0, 0x03, the name and a NUL
        /// terminator. A 32-byte reply is returned as text with trailing NULs trimmed, and "" is
        /// returned otherwise.
        /// </summary>
        private string IODB_Read(string name)
        {
            if (m_device == null)
                return "";
            if (Encoding.UTF8.GetByteCount(name) > 48 || name.IndexOf('.') > 32)
                return "";

          //过程
          byte[] bname = Encoding.UTF8.GetBytes(name);
            byte[] inData=new byte[2+bname.Length+1];
            byte[] outData = null;

          inData[0] = 0xA0;
          inData[1] = 0x03;//读取命令
          Array.Copy(bname, 0, inData, 2, bname.Length);
          inData[2 + bname.Length] = 0;
            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 32)
            {
                return System.Text.Encoding.UTF8.GetString(outData).TrimEnd('\0');
            }
            return "";
        }
        /// <summary>
        /// Error codes: -1 no device, -2 name too long, -3 data over 32 characters, -4 the reply
        /// byte is not 0xAA, -5 the exchange failed or the reply was not one byte, 0 success.
        /// </summary>
        private int IODB_Write(string name, string data)
        {
            if (m_device == null)
                return -1;
            if (Encoding.UTF8.GetByteCount(name) > 48 || name.IndexOf('.') > 32)
                return -2;
            if (data.Length > 32)
                return -3;

            //过程
            byte[] inData = new byte[2 + 48 + 32];
            byte[] outData = null;

            inData[0] = 0xA0;
            inData[1] = 0x04;//写入命令
            byte[] bname = Encoding.UTF8.GetBytes(name);
            Array.Copy(bname, 0, inData, 2, bname.Length);
            inData[2 + bname.Length] = 0;
            //DATA
            byte[] bdata = Encoding.UTF8.GetBytes(data);
            // Data encodings under 32 bytes are copied whole. Longer ones are cut to 31 bytes, so
            // the last byte of the frame stays zero.
            Array.Copy(bdata, 0, inData, 50, bdata.Length < 32 ? bdata.Length : 31);
            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 1)
            {
                if (outData[0] != 0xAA)
                {
                    return -4;
                }
                return 0;
            }
            return -5;
        }

        /// <summary>
        /// Runs off the UI thread. The first pass fetches the count and allocates the shared
        /// arrays. It then fills each entry's name, Type, Comment and RWMode and sets the value
        /// window to the whole list. Values are not read on this pass, so IODB_Value entries start
        /// out null. Later passes read ".Value" only for the window from IODB_Begin up to IODB_End,
        /// which PostViewDataRefres sets from the rows in view.
        /// </summary>
        private void UploadViewData(bool IsFrist)
        {
            try
            {
                if (IsFrist)
                {
                    IODB_count = IODB_GetCount();
                    if (IODB_count > 0)
                    {
                        IODB_name = new string[IODB_count];
                        IODB_Type = new string[IODB_count];
                        IODB_Value = new string[IODB_count];
                        IODB_Comment = new string[IODB_count];
                        IODB_RWMode = new string[IODB_count];
                        for (int i = 0; i < IODB_count; i++)
                        {
                            // The run flag is checked before each device read so a download or
                            // disconnect can stop a long initial scan partway.
                            if (ViewDataRunFlag == false) return;
                            IODB_name[i] = IODB_GetName(i);
                            IODB_Type[i] = IODB_Read(IODB_name[i] + ".Type");
                            IODB_Comment[i] = IODB_Read(IODB_name[i] + ".Comment");
                            IODB_RWMode[i] = IODB_Read(IODB_name[i] + ".RWMode");
                        }
                        IODB_Begin = 0;
                        IODB_End = IODB_count;
                    }
                }
                else
                {
                    for (int i = IODB_Begin; i < IODB_End; i++)
                    {
                        if (ViewDataRunFlag == false) return;
                        IODB_Value[i] = IODB_Read(IODB_name[i] + ".Value");
                    }
                }
            }
            catch
            {
                DumpToOutput("[ERR]无法获取设备IODB列数据");
                ViewDataRunFlag = false;
            }
        }
        /// <summary>
        /// Posted to the UI thread with a boxed bool. The first pass rebuilds the list view from
        /// the arrays and measures one row's height. Later passes recompute the visible window and
        /// write the fetched values into those rows.
        /// </summary>
        private void PostViewDataRefres(object IsFrist)
        {
            try
            {
                if ((bool)IsFrist)
                {
                    if (IODB_count > 0)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        lvItem.BeginUpdate();
                        SetDataViewConfig();
                        for (int i = 0; i < IODB_count; i++)
                        {
                            if (ViewDataRunFlag == false) { lvItem.EndUpdate(); return; }
                            AddDataViewConfig(IODB_name[i], IODB_Type[i], IODB_Value[i], IODB_Comment[i], IODB_RWMode[i]);
                        }
                        lvItem.EndUpdate();
                        this.Cursor = Cursors.Arrow;

                        // The row height measured here is reused on every later pass to work out
                        // how many rows fit in the view.
                        IODB_Height = lvItem.Items[0].GetBounds(ItemBoundsPortion.ItemOnly).Height;//获取listview一行高度
                    }
                }
                else
                {
                    // Example: a view 340 pixels high with 17-pixel rows holds 20 rows. With the
                    // top item at 95 and 100 entries, End is 115, which is clamped to 100.
                    IODB_Begin = lvItem.TopItem.Index;
                    IODB_End = IODB_Begin + lvItem.Bounds.Height / IODB_Height;
                    if (IODB_End > IODB_count)
                    {
                        IODB_End = IODB_count;
                    }
                    lvItem.BeginUpdate();
                    for (int i = IODB_Begin; i < IODB_End; i++)
                    {
                        if (ViewDataRunFlag == false) { lvItem.EndUpdate(); return; }
                        SetDataViewValue(i, IODB_Value[i]);
                    }
                    lvItem.EndUpdate();
                }
            }
            catch
            {
                DumpToOutput("[ERR]无法获取设备IODB数据");
                lvItem.EndUpdate();
                ViewDataRunFlag = false;
                this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Polling loop for the device IO view. It does one full scan and posts it, then about once
        /// a second reads the visible values and posts them while ViewDataRefreshFlag is set. It
        /// exits when ViewDataRunFlag is cleared. The lock keeps a second loop from running while
        /// one is active.
        /// </summary>
        private void ViewDataRefres()
        {
            lock (syncContext)
            {
                UploadViewData(true);

                // Post queues the UI update without waiting, so the next device read can overlap
                // the UI pass drawing the previous results.
                syncContext.Post(PostViewDataRefres, true);
                while (ViewDataRunFlag)
                {
                        if (ViewDataRefreshFlag)
                        {
                            UploadViewData(false);
                            syncContext.Post(PostViewDataRefres, false);
                        }
                        System.Threading.Thread.Sleep(1000);    
                }
            }
        }

        /// <summary>
        /// Maps the first character of a mode string to its display label, so "2" and "25" both
        /// give the "2-" label. Empty input gives the "9-" label, and an unknown first character
        /// returns the input unchanged.
        /// </summary>
        private string RWMode(string mode)
        {
            if (mode.Length == 0) return "9-未配置";
            switch (mode.Substring(0, 1))
            {
                case "0":
                    return "0-只读";
                case "1":
                    return "1-只写";
                case "2":
                    return "2-读写(自动读)";
                case "3":
                    return "3-读写(手动读)";
                case "4":
                    return "4-只读(手动)";
                default:
                    return mode;
            }
        }
        /// <summary>
        /// Names of all IO entries except those equal to an entry in BaseKey. Returns null when the
        /// IO list is empty or every name is filtered out.
        /// </summary>
        private string[] IOName
        {
            get
            {
                if (CYDEVO_AppDomain.iosApplication.lstIOData.Count > 0)
                {
                    List<string> listname = new List<string>();
                    for (int i = 0; i < CYDEVO_AppDomain.iosApplication.lstIOData.Count; i++)
                    {
                        bool flag = false;
                        for (int j = 0; j < BaseKey.Length; j++)
                        {
                            if (CYDEVO_AppDomain.iosApplication.lstIOData[i].Name == BaseKey[j])
                            {
                                flag = true; break;
                            }
                        }
                        if (flag == false)
                        listname.Add(CYDEVO_AppDomain.iosApplication.lstIOData[i].Name);
                    }
                    if (listname.Count <= 0) return null;
                    return listname.ToArray();
                }
                return null;
            }
        }
        /// <summary>
        /// Names of all IO entries in list order, with no filtering. Returns null when the IO list
        /// is empty.
        /// </summary>
        private string[] IONameKey
        {
            get
            {
                if (CYDEVO_AppDomain.iosApplication.lstIOData.Count > 0)
                {
                    List<string> listname = new List<string>();
                    for (int i = 0; i < CYDEVO_AppDomain.iosApplication.lstIOData.Count; i++)
                    {
                        listname.Add(CYDEVO_AppDomain.iosApplication.lstIOData[i].Name);
                    }
                    if (listname.Count <= 0) return null;
                    return listname.ToArray();
                }
                return null;
            }
        }
        #endregion YFIOS特殊功能

    }
}
