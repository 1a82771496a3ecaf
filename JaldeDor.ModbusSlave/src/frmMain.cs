/*
 * Simulates a Modbus RTU slave device whose registers are fed from a table of value items. The
 * items are held in SimConfig.Items and shown row for row in lvItem. A background ScanData thread,
 * started and stopped by btnOpen_Click, advances each checked item on its interval. It renders the
 * item as hex bytes through GetRowValue into the row's raw column, then copies those bytes into
 * V_Buffer or AI_Buffer under rwLock. modbus_DataEvent answers the master's reads from those
 * buffers and applies its writes, then refreshes the affected rows on the UI thread. Coil and
 * discrete-input bits live in DO_Buffer and DI_Buffer, mirrored by two rows of indicators.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using JaldeDor;
using System.IO.Ports;

namespace JaldeDor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The list that lvItem mirrors by index: row k of the ListView and Items[k] describe the
        /// same value item. Every add, delete and move changes both at the same position, and every
        /// index-based lookup in this form depends on that.
        /// </summary>
        private SimulatorConfig SimConfig = new SimulatorConfig();
        /// <summary>
        /// Base of the window title and caption of the message boxes; the current file name is
        /// appended to it after a load or save.
        /// </summary>
        private string AppName = "星河设备模拟器(Modbus Slave)";
        /// <summary>
        /// Set by add, delete, update and move, and cleared only by SaveFile. New, open and close
        /// consult it before asking whether to save.
        /// </summary>
        private bool IsSimulatorConfigaChange = false;
        /// <summary>
        /// Empty until a file is loaded or saved. While it is empty, tsmSave_Click asks for a file
        /// name, and closing the form does not offer to save.
        /// </summary>
        private string AppFileName = "";

        // 扫描时间
        private int[] ScanTimes = new int[] {1, 3, 5, 15, 25, 50, 75, 150, 300, 900, 1500, 3000, 4500, 9000, 18000, 36000, };

        // 绑定信号量
        PictureBox[] picIBit = new PictureBox[16];
        /// <summary>
        /// Both indicator arrays are indexed by bit number. Element k shows coil k or discrete
        /// input k, so picOBit01 is bit 0 and picOBit16 is bit 15.
        /// </summary>
        PictureBox[] picOBit = new PictureBox[16];

        // Modbus缓冲区
        // []DI:开关量输入
        // []DO:开关量输出
        // []AI:16位寄存器(模拟量输入)
        // []VW:16位寄存器(保持寄存器)
        byte[] DI_Buffer = new byte[16];
        /// <summary>
        /// 16 bytes hold 128 coil bits; coil n is bit n % 8 of byte n / 8. Only bytes 0 and 1
        /// (coils 0–15) have indicators on the form.
        /// </summary>
        byte[] DO_Buffer = new byte[16];
        /// <summary>
        /// 512 bytes hold 256 input registers. Register n occupies bytes n*2 and n*2+1, in the byte
        /// order the item's raw column gives them.
        /// </summary>
        byte[] AI_Buffer = new byte[512];
        /// <summary>
        /// 4096 bytes hold 2048 holding registers, laid out the same way as AI_Buffer: two bytes
        /// per register at offset addr*2.
        /// </summary>
        byte[] V_Buffer = new byte[4096];
        /// <summary>
        /// Guards the four buffers and writeCount. They are shared by the Modbus callback, the
        /// ScanData thread and picIBit_Click on the UI thread.
        /// </summary>
        object rwLock = new object();
        // Counts the master's register writes, under rwLock.
        int writeCount = 0;

        /// <summary>
        /// Row index captured by lvItem_DoubleClick. txtInput_PreviewKeyDown uses it to find the
        /// SimConfig item whose value is being typed.
        /// </summary>
        int WriteIndex = 0;

        // 设备模拟器Modbus RTU主机
        private JaldeDor.Protocol.Modbus_Slave_RTU modbus;

        // 数据更新线程
        private Thread thScanData;
        /// <summary>
        /// True while the serial port is open. ScanData's loop checks it on every pass and between
        /// items and ends when it turns false. btnOpen_Click and frmMain_FormClosed clear it.
        /// </summary>
        private bool RunState = false;
        /// <summary>
        /// Checked state of the selected row as recorded by lvItem_MouseClick. lvItem_DoubleClick
        /// writes it back onto the row so that opening the editor keeps the state the last click
        /// left.
        /// </summary>
        private bool lvItemChecked = false;

        // 历史文件记录
        List<string> lstHistoryFile = new List<string>();

        /// <summary>
        /// 主窗口
        /// </summary>
        public frmMain()
        {
            // Must run first: every control field used below, and the handlers it wires, exist
            // only after this call.
            InitializeComponent();

            //数据位
            picOBit[0] = this.picOBit01;
            // Each array slot is filled from the designer control of the same bit number, so later
            // code can reach an indicator by bit index instead of by name.
            picOBit[1] = this.picOBit02;
            picOBit[2] = this.picOBit03;
            picOBit[3] = this.picOBit04;
            picOBit[4] = this.picOBit05;
            picOBit[5] = this.picOBit06;
            picOBit[6] = this.picOBit07;
            picOBit[7] = this.picOBit08;
            picOBit[8] = this.picOBit09;
            picOBit[9] = this.picOBit10;
            picOBit[10] = this.picOBit11;
            picOBit[11] = this.picOBit12;
            picOBit[12] = this.picOBit13;
            picOBit[13] = this.picOBit14;
            picOBit[14] = this.picOBit15;
            picOBit[15] = this.picOBit16;
            picIBit[0] = picIBit01;
            picIBit[1] = picIBit02;
            picIBit[2] = picIBit03;
            picIBit[3] = picIBit04;
            picIBit[4] = picIBit05;
            picIBit[5] = picIBit06;
            picIBit[6] = picIBit07;
            picIBit[7] = picIBit08;
            picIBit[8] = picIBit09;
            picIBit[9] = picIBit10;
            picIBit[10] = picIBit11;
            picIBit[11] = picIBit12;
            picIBit[12] = picIBit13;
            picIBit[13] = picIBit14;
            picIBit[14] = picIBit15;
            picIBit[15] = picIBit16;
            
            // Only the input indicators get a click handler; output indicators change only when
            // the master writes coils. Red means off, which matches the all-zero DI_Buffer. The
            // Tag records the bit index.
            for (int i = 0; i<16; i++)
            {
                picIBit[i].Tag = i;
                picIBit[i].BackColor = Color.Red;
                picIBit[i].Click += new EventHandler(picIBit_Click);
            }
            
            // 获取设备端口
            string[] ports = SerialPort.GetPortNames();
            // Ports are listed once here; tmrPortScan_Tick repeats the same trimming whenever the
            // number of ports changes.
            for (int i = 0; i < ports.Length; i++)
            {
                // Windows names longer than four characters are cut to "COM" plus one or two digits.
                // For example, a fifth character that is a digit keeps five characters ("COM12"),
                // otherwise four ("COM3"). Other names (Linux "/dev/ttyS0") are kept whole.
                if (ports[i].Length > 4 && ports[i].StartsWith("COM"))
                {
                    if ('0' <= ports[i][4] && ports[i][4] <= '9')
                    {
                        this.cmbPortName.Items.Add(ports[i].Substring(0, 5));
                    }
                    else
                    {
                        this.cmbPortName.Items.Add(ports[i].Substring(0, 4));
                    }
                }
                else
                {
                    this.cmbPortName.Items.Add(ports[i]);
                }
            }
            // With no serial ports the combo stays empty, and btnOpen_Click then refuses to open
            // because the port text is empty.
            if (this.cmbPortName.Items.Count > 0)
            {
                this.cmbPortName.SelectedIndex = 0;
            }
            
            // Defaults by list position: index 3 is 9600 baud, parity index 0 is None, data-bits
            // index 1 is 8 and stop-bits index 1 is 1. btnOpen_Click casts the parity and stop-bit
            // indexes straight to the enum values.
            this.cmbBaudRate.SelectedIndex = 3;
            this.cmbParity.SelectedIndex = 0;
            this.cmbDataBits.SelectedIndex = 1;
            this.cmbStopBits.SelectedIndex = 1;


            // 设备地址
            // 最大为247 
            // 0为广播地址 248～255保留

            for (int i = 1; i<255; i++)
            {
                // Adds the entries "1" to "254". Combo index + 1 is the device address, an offset
                // relied on by btnOpen_Click, SaveFile and LoadFile.
                tscDeviceAddr.Items.Add(i.ToString());
            }

            // Index 0 selects address 1.
            tscDeviceAddr.SelectedIndex = 0;

            // cmbDataArea indexes are ModbusArea values minus 2 (see btnAdd_Click and
            // lvItem_MouseClick), so index 1 selects the holding-register area.
            cmbDataArea.SelectedIndex = 1;
            // Changing the selection raises cmbDataType_SelectedIndexChanged, which fills
            // cmbByteOrder. This must happen before any code reads or sets a byte-order index.
            cmbDataType.SelectedIndex = 0; 

            // Starts the once-per-second rescan of serial ports.
            tmrPortScan.Enabled = true;
            tscCRCByteOrder.SelectedIndex = 0;
            cmbChangeType.SelectedIndex = 0;
            cmbScanTime.SelectedIndex = 2;


            // 初始化数据项
            SimulatorConfig.ValueItem data = new SimulatorConfig.ValueItem(
                "T", "温度", 18, -20, 80, 
                0, SimulatorConfig.ModbusType.Int16, 
                SimulatorConfig.ModbusArea.V, 
                SimulatorConfig.ModbusByteOrder.B2143, 
                0, 2, "0.1", 1, 10, true);
            // AddItem's default IsAdd appends each sample item to SimConfig.Items as well as to
            // lvItem, keeping the two lists aligned.
            AddItem(data); // 添加数据项
            SimulatorConfig.ValueItem data1 = new SimulatorConfig.ValueItem(
                "H", "湿度", 30, 0, 100,
                1, SimulatorConfig.ModbusType.Int16, 
                SimulatorConfig.ModbusArea.V, 
                SimulatorConfig.ModbusByteOrder.B2143,
                0, 2, "0.1", 1, 10, true);
            AddItem(data1); // 添加数据项
            // Selecting row 0 before the synthetic click lets the editor fields and trackbar load
            // from the first item.
            this.lvItem.Items[0].Selected = true;

            // A null sender takes the handler's branch that loads row 0 even when nothing is
            // selected.
            lvItem_MouseClick(null, null);
            // Set after the editor was filled, so the parser combo shows index 1 regardless of
            // what row 0 holds.
            cmbDataParser.SelectedIndex = 1;

            
            // 打开
            modbus = new JaldeDor.Protocol.Modbus_Slave_RTU(0x01);
            // DataEvent serves the master's reads and writes from the buffers. FrameEvent hands
            // each raw frame to ShowData for the log. The address passed to the constructor is
            // replaced in btnOpen_Click before the port opens.
            modbus.DataEvent += new JaldeDor.Protocol.Modbus_Slave_RTU.DataEventHandler(modbus_DataEvent);
            modbus.FrameEvent += new JaldeDor.Protocol.Modbus_Slave_RTU.FrameEventHandler(ShowData);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Fills the recent-file entries of the File menu from the saved history.
            LoadHistoryFile();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the scan loop first. DoEvents pumps pending messages so that a scan pass
            // blocked in Invoke on this thread can finish.
            RunState = false;
            // Without pumping, a scan thread waiting in lvItem.Invoke could not complete its
            // current call.
            Application.DoEvents();
            // The save prompt appears only for a configuration that already has a file name; an
            // unnamed new configuration is discarded silently.
            if (IsSimulatorConfigaChange && AppFileName.Length > 0)
            {
                if (MessageBox.Show("配置已改变，是否保存?",
                    this.Text,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.tsmSave_Click(null, null);
                }
            }

            try
            {
                // A green flag means the port is open; calling the toggle handler closes it. Any
                // failure is ignored because the form is closing anyway.
                if (this.picFlag.BackColor == Color.LightGreen)
                {
                    this.btnOpen_Click(null, null);
                }
            }
            catch
            {
            }
            // Ends the message loop for the whole application, not only this form.
            Application.Exit();
        }

        private void lvItem_SizeChanged(object sender, EventArgs e)
        {
            // 根据界面实际大小调整换行宽度
            clhChangeValue.Width = lvItem.Width - 700;
            // Sizes come from the ListView width by integer arithmetic. For example, width 800
            // gives the change-value column 100 and the raw column 60 + (100 − 50) / 20 = 62.
            clhRowValue.Width = 60 + (clhChangeValue.Width - 50) / 20 ;
        }

        // 新建
        private void tsmNew_Click(object sender, EventArgs e)
        {
            // 检查是否保存
            if (IsSimulatorConfigaChange && 
                MessageBox.Show("数据项已改变，是否保存?", 
                AppName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.tsmSave_Click(null, null);
            }

            // Both lists are cleared together so that row and item indexes stay aligned.
            SimConfig.Items.Clear();
            lvItem.Items.Clear();
            AppFileName = "";
            this.Text = AppName;
        }

        // 打开
        private void tsmOpen_Click(object sender, EventArgs e)
        {
            // 检查是否保存
            if (IsSimulatorConfigaChange &&
                MessageBox.Show("数据项已改变，是否保存?",
                AppName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.tsmSave_Click(null, null);
            }

            // Loading replaces SimConfig and rebuilds lvItem; cancelling the dialog leaves the
            // current configuration untouched.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Simulator Config（*.xml)|*.xml";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadFile(dlg.FileName);
            }
        }

        // 保存
        private void tsmSave_Click(object sender, EventArgs e)
        {
            // Without a current file name the user is asked for one; cancelling returns without
            // saving and leaves IsSimulatorConfigaChange set.
            if (AppFileName.Length == 0)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Simulator Config（*.xml)|*.xml";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    AppFileName = dlg.FileName;
                }
                else
                {
                    return;
                }
            }
            // SaveFile also copies the serial settings from the controls into SimConfig before
            // writing.
            SaveFile(AppFileName);
        }

        // 另存为
        private void tsmSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Simulator Config（*.xml)|*.xml";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // SaveFile makes the chosen name the current file, so later plain saves go to it.
                SaveFile(dlg.FileName);
            }
        }

        // 官网
        private void tsmJaldeDor_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.devsim.example/");
        }

        private void tsmAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show("星河设备模拟器(Modbus Slave)\r\n" + Application.ProductVersion.ToString() + "\r\n",
                "关于");
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {
            // Close raises frmMain_FormClosed, which offers to save and shuts the port before
            // exiting.
            Close();
            Application.Exit();
        }

        private void tsmJaldeDorIoT_Click(object sender, EventArgs e)
        {
            new frmWXGZH().ShowDialog();
        }

        private void tsmJalteza_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://blog.devsim.example/");
        }

        private void tsmWXGZH_Click(object sender, EventArgs e)
        {
            new frmWXGZH().ShowDialog();
        }

        #region 设备操作
        private void tmrPortScan_Tick(object sender, EventArgs e)
        {
            // Compares port counts with the combo's entries; the list is rebuilt, and its first
            // entry reselected, only when the counts differ.
            string[] portNames = SerialPort.GetPortNames();
            if (null == portNames)
            {
                this.cmbPortName.Items.Clear();
                return;
            }

            // Uses the same name trimming as the constructor: "COM" plus one or two digits for
            // longer Windows names, other names whole.
            if (portNames.Length != this.cmbPortName.Items.Count)
            {
                this.cmbPortName.Items.Clear();
                for (int i = 0; i < portNames.Length; i++)
                {
                    if (portNames[i].Length > 4 && portNames[i].StartsWith("COM"))
                    {
                        if ('0' <= portNames[i][4] && portNames[i][4] <= '9')
                        {
                            this.cmbPortName.Items.Add(portNames[i].Substring(0, 5));
                        }
                        else
                        {
                            this.cmbPortName.Items.Add(portNames[i].Substring(0, 4));
                        }
                    }
                    else
                    {
                        this.cmbPortName.Items.Add(portNames[i]);
                    }
                }
                if (this.cmbPortName.Items.Count > 0)
                {
                    this.cmbPortName.SelectedIndex = 0;
                }
            }
        }


        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Disabled for the duration of the toggle so that a second click cannot start a second
            // open or close; it is re-enabled at the end.
            this.btnOpen.Enabled = false;
            // The button text doubles as the state: "打开" means closed, so this branch opens the
            // port.
            if (this.btnOpen.Text == "打开")
            {
                // 设备端口
                // 设置串口及打开串口
                string portName = this.cmbPortName.Text;
                // An empty port name, for example when no ports exist, only paints the flag red.
                if (portName != null && portName.Length > 0)
                {
                    int baudRate = int.Parse(this.cmbBaudRate.Text);
                    // The Parity enum runs None, Odd, Even, Mark, Space in the same order as the
                    // combo items, so the index casts directly.
                    Parity parityIndex = (Parity)this.cmbParity.SelectedIndex;
                    int dataBits = int.Parse(this.cmbDataBits.Text);
                    // StopBits values None, One, Two, OnePointFive follow the combo's "0", "1",
                    // "2", "1.5", so the index casts directly.
                    StopBits stopBits = (StopBits)this.cmbStopBits.SelectedIndex;
                    // Taking the modbus lock serializes this with the edit handlers, which take
                    // the same lock while changing SimConfig.
                    lock (modbus)
                    {
                        // Index + 1 is the slave address; index 0 is address 1.
                        modbus.ModbusAddr = (byte)(this.tscDeviceAddr.SelectedIndex+1);
                        modbus.CRCByteOrder = this.tscCRCByteOrder.SelectedIndex;
                        // Start reports success as a bool. Only then is the flag turned green, the
                        // button relabelled and the scan thread started.
                        if (this.modbus.Start(portName, baudRate, parityIndex, dataBits, stopBits))
                        {
                            this.picFlag.BackColor = Color.LightGreen;
                            this.btnOpen.Text = "关闭";
                            this.RunState = true;

                            // 数据更新
                            this.thScanData = new Thread(new ThreadStart(ScanData));
                            // As a background thread it does not keep the process alive after the
                            // main form closes.
                            this.thScanData.IsBackground = true;
                            this.thScanData.Start();

                            // 禁止编辑
                            fsmFile.Enabled = false;
                            // The File menu and toolbar are locked while running so that no load
                            // or new can replace SimConfig.Items under the scan thread.
                            tsButton.Enabled = false;
                        }
                        else
                        {
                            this.picFlag.BackColor = Color.Red;
                        }
                    }
                }
                else
                {
                    this.picFlag.BackColor = Color.Red;
                }
            }
            else
            {
                // RunState is cleared first so that the scan loop stops scheduling work before the
                // port is stopped and the thread ends.
                this.RunState = false;
                this.picFlag.BackColor = Color.Red;
                this.btnOpen.Text = "打开";

                lock (modbus)
                {
                    // Stopping under the modbus lock keeps edit handlers that take the same lock
                    // from running in between.
                    this.modbus.Stop();

                    // 关闭数据更新
                    this.thScanData.Abort();
                    // Gives the aborted scan thread a short pause before its reference is dropped.
                    Thread.Sleep(100);
                    this.thScanData = null;
                }

                // 允许编辑
                fsmFile.Enabled = true;
                tsButton.Enabled = true;
            }

            // 设备端口
            this.cmbPortName.Enabled = (this.picFlag.BackColor == Color.Red);
            this.cmbBaudRate.Enabled = this.cmbPortName.Enabled;
            this.cmbParity.Enabled = this.cmbPortName.Enabled;
            this.cmbDataBits.Enabled = this.cmbPortName.Enabled;
            this.cmbStopBits.Enabled = this.cmbPortName.Enabled;

            // 编辑
            btnAdd.Enabled = this.cmbPortName.Enabled;
            btnDel.Enabled = this.cmbPortName.Enabled;
            btnUpdate.Enabled = this.cmbPortName.Enabled;
            btnUP.Enabled = this.cmbPortName.Enabled;
            btnDown.Enabled = this.cmbPortName.Enabled;
            tscDeviceAddr.Enabled = this.cmbPortName.Enabled;
            tscCRCByteOrder.Enabled = this.cmbPortName.Enabled;

            // Derived from the same flag, so RunState ends false after a failed open and true only
            // when the port opened.
            RunState = !this.cmbPortName.Enabled;
            // Re-enables the toggle that was disabled at entry, on every path.
            this.btnOpen.Enabled = true;
        }
        #endregion

        #region 操作
        /// <summary>
        /// 读取配置文件
        /// </summary>
        private void LoadFile(string filename)
        {
            // A null result means the file could not be read or parsed; the current configuration
            // then stays in place.
            SimulatorConfig config = SimulatorConfig.Load(filename);
            if (null == config)
            {
                MessageBox.Show("配置文件打开失败（文件内容有可能被破坏）", 
                    AppName, 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }
            // The loaded object replaces SimConfig outright, and lvItem is rebuilt from its Items
            // below.
            SimConfig = config;

            // add items
            lvItem.Items.Clear();

            // 设置参数
            this.tscDeviceAddr.SelectedIndex = SimConfig.DeviceAddr - 1;
            this.tscCRCByteOrder.SelectedIndex = SimConfig.CRCByteOrder;
            this.cmbBaudRate.SelectedIndex = SimConfig.BaudRate;
            this.cmbParity.SelectedIndex = SimConfig.Parity;
            this.cmbDataBits.SelectedIndex = SimConfig.DataBits;
            this.cmbStopBits.SelectedIndex = SimConfig.StopBits;

            for (int i=0; i<SimConfig.Items.Count; i++)
            {
                // IsAdd false: the items already belong to SimConfig, so only ListView rows are
                // created, appended in list order.
                AddItem(SimConfig.Items[i], false);
            }

            // Moves the file to the top of the recent list and rewrites the history file.
            AddHistoryFile(filename);
            AppFileName = filename;
            this.Text = AppName + " - " + AppFileName;
        }

        /// <summary>
        /// 写入配置文件
        /// </summary>
        /// <param name="filename"></param>
        private void SaveFile(string filename)
        {
            // Mirror of LoadFile: address stored as index + 1, the other serial settings as raw
            // combo indexes.
            SimConfig.DeviceAddr = this.tscDeviceAddr.SelectedIndex+1;
            SimConfig.CRCByteOrder = this.tscCRCByteOrder.SelectedIndex;
            SimConfig.BaudRate = this.cmbBaudRate.SelectedIndex;
            SimConfig.Parity = this.cmbParity.SelectedIndex;
            SimConfig.DataBits = this.cmbDataBits.SelectedIndex;
            SimConfig.StopBits = this.cmbStopBits.SelectedIndex;

            // The saved name becomes the current file, which also serves Save As.
            AppFileName = filename;
            SimConfig.Save(AppFileName);

            this.Text = AppName + " - " + AppFileName;
            AddHistoryFile(AppFileName);
            // Cleared only after a save, so new, open and close stop prompting.
            IsSimulatorConfigaChange = false;
        }
        #endregion

        #region 数据展示
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Invoke from the UI thread runs the delegate at once, so the log is empty when the
            // click returns.
            txtInfo.Invoke(new MethodInvoker(delegate()
            {
                txtInfo.Text = "";
            }));

        }

        /// <summary>
        /// 添加数据项
        /// </summary>
        /// <param name="data"></param>
        /// <param name="IsAdd">为真时添加至ListView首部，否则更新ListView中指定项</param>
        private void AddItem(SimulatorConfig.ValueItem data, bool IsAdd = true, int index = -1)
        {
            // IsAdd false is used when the item already sits in SimConfig.Items: on load, and on
            // update through index.
            if (IsAdd)
            {
                SimConfig.Items.Add(data);
            }

            ListViewItem item = null;
            // With an index, a detached row is built and later replaces row index. Otherwise the
            // row is appended at the end of lvItem, matching the position the item took in
            // SimConfig.Items.
            if (index >= 0)
            {
                item = new ListViewItem(data.Identifier);
            }
            else
            {
                // Items.Add returns the new row, so the subitems below land on it.
                item = lvItem.Items.Add(data.Identifier);
            }

            item.SubItems.Add(data.Name);
            // Column 2 holds the engineering value and is named "value"; lvItem_DoubleClick uses
            // the name to find the one editable cell. Column 10, added below, holds the raw hex
            // bytes.
            item.SubItems.Add(data.InitValue.ToString()).Name="value";
            item.SubItems.Add(data.MinValue.ToString());
            item.SubItems.Add(data.MaxValue.ToString());
            // ChangeType and ScanTime are stored as combo indexes, so their text is looked up in
            // the combos.
            item.SubItems.Add(cmbChangeType.Items[data.ChangeType].ToString());
            item.SubItems.Add(cmbScanTime.Items[data.ScanTime].ToString());
            item.SubItems.Add(data.ChangeValue);

            // Displayed address = area base + DataAddr, five digits. For example, a holding
            // register at DataAddr 0 shows "40001", and an input register at DataAddr 5 shows
            // "30006".
            int iArea = data.DataArea == SimulatorConfig.ModbusArea.A ? 30001 : 40001;
            item.SubItems.Add((iArea+data.DataAddr).ToString("D5"));
            item.SubItems.Add(cmbDataType.Items[(int)data.DataType].ToString());
            string enStr="";
            // The label in the last column: 16-bit types show "12" for B1234 and "21" otherwise;
            // 32-bit types show the four-digit order.
            switch(data.DataType)
            {
                case SimulatorConfig.ModbusType.Int16:
                case SimulatorConfig.ModbusType.UInt16:
                    {
                        if(data.ByteOrder==SimulatorConfig.ModbusByteOrder.B1234)
                            enStr="12";
                        else
                            enStr="21";
                    }
                    break;
                case SimulatorConfig.ModbusType.Int32:
                case SimulatorConfig.ModbusType.UInt32:
                case SimulatorConfig.ModbusType.Float:
                    {
                        if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B1234)
                            enStr = "1234";
                        else if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B2143)
                            enStr = "2143";
                        else if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B3412)
                            enStr = "3412";
                        else
                            enStr = "4321";
                    }
                    break;
            }

            // The raw column starts from InitValue rendered with the item's scaling, type and byte
            // order.
            string rowValue = GetRowValue(data, data.InitValue);
            item.SubItems.Add(rowValue);
            item.SubItems.Add(enStr);

            if (index >= 0)
            {
                lvItem.Items[index] = item;
            }
            // New and replaced rows always start checked, so the scan thread updates them.
            item.Checked = true;
        }

        private void lvItem_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that leaves nothing selected, for example on empty space, selects row 0 so
            // that the editor always shows some item.
            if (lvItem.Items.Count > 0 && lvItem.SelectedItems.Count == 0)
            {
                lvItem.Items[0].Selected = true;
                lvItem.Focus();
            }

            // sender is null only for the call from the constructor.
            if (lvItem.SelectedItems.Count > 0 || sender == null)
            {
                int i = 0;
                if (lvItem.SelectedItems.Count > 0)
                {
                    i = lvItem.SelectedItems[0].Index;
                    lvItemChecked = lvItem.SelectedItems[0].Checked;
                }
                else
                {
                    lvItemChecked = true;
                }

                // i is the selected row, or 0 for the constructor's call; it indexes
                // SimConfig.Items directly because the two lists are aligned.
                txtIdentifier.Text = SimConfig.Items[i].Identifier;
                txtName.Text = SimConfig.Items[i].Name;
                cmbDataParser.SelectedIndex = SimConfig.Items[i].DataParser;
                cmbMDValue.Text = SimConfig.Items[i].MDValue.ToString();
                txtDataAddr.Text = SimConfig.Items[i].DataAddr.ToString();
                // DataArea values sit 2 above the combo indexes, the inverse of the +2 in
                // btnAdd_Click.
                cmbDataArea.SelectedIndex = (int)SimConfig.Items[i].DataArea-2;
                cmbDataType.SelectedIndex = (int)SimConfig.Items[i].DataType;
                // Set after cmbDataType, whose change handler refills cmbByteOrder; list position
                // i stands for ModbusByteOrder value i, as btnAdd_Click casts it.
                cmbByteOrder.SelectedIndex = (int)SimConfig.Items[i].ByteOrder;
                cmbChangeType.SelectedIndex = SimConfig.Items[i].ChangeType;
                cmbScanTime.SelectedIndex = SimConfig.Items[i].ScanTime;
                txtChangeValue.Text = SimConfig.Items[i].ChangeValue;
                txtMin.Text = SimConfig.Items[i].MinValue.ToString();
                txtMax.Text = SimConfig.Items[i].MaxValue.ToString();
                // The trackbar range takes the item's limits truncated to integers.
                tbTrack.Minimum = (int)SimConfig.Items[i].MinValue;
                tbTrack.Maximum = (int)SimConfig.Items[i].MaxValue;
                chkFloat.Checked = SimConfig.Items[i].ValueType;

                try
                {
                    if (lvItem.SelectedItems.Count > 0)
                    {
                        // The value cell is parsed and truncated. A value outside the trackbar
                        // range makes the setter throw, and the catch puts the message in the
                        // status bar.
                        tbTrack.Value = (int)Single.Parse(lvItem.SelectedItems[0].SubItems[2].Text);
                    }
                    else
                    {
                        tbTrack.Value = (int)Single.Parse(lvItem.Items[0].SubItems[2].Text);
                    }
                    tssInfo.Text = "就绪.";
                }
                catch (Exception ex)
                {
                    tssInfo.Text = "[ERROR]" + ex.Message.ToString();
                }
            }

        }

        private void lvItem_DoubleClick(object sender, EventArgs e)
        {
            //获取鼠标当前坐标
            System.Drawing.Point pSub = lvItem.PointToClient(Cursor.Position);
            //根据鼠标当前坐标获取子坐标
            ListViewItem.ListViewSubItem SubItem = lvItem.HitTest(pSub).SubItem;

            //根据鼠标当前坐标获取项目坐标
            ListViewItem item = lvItem.HitTest(pSub).Item;
            // A double click outside any row does nothing.
            if (item == null)
            {
                return;
            }

            // Recorded before the column check, so WriteIndex follows the last double-clicked row.
            WriteIndex = item.Index;

            // Only the named value cell opens the inline editor.
            if (SubItem != null && SubItem.Name == "value")
            {
                txtInput.Text = SubItem.Text;

                //显示文本框
                txtInput.Bounds = new System.Drawing.Rectangle(
                    SubItem.Bounds.X + lvItem.Bounds.X,
                    SubItem.Bounds.Y + lvItem.Bounds.Y,
                    SubItem.Bounds.Width,
                    SubItem.Bounds.Height);
                //选中子项
                txtInput.Visible = true;
                // Focus matters because txtInput_Leave hides the box when focus moves away, and
                // ScanData pauses while it is visible.
                txtInput.Focus();
                // The row is kept in the Tag so that the Enter handler updates the row that was
                // clicked.
                txtInput.Tag = item;
                // Puts back the checked state recorded by the preceding click.
                item.Checked = lvItemChecked;
            }
        }

        private void txtInput_Leave(object sender, EventArgs e)
        {
            // 文本框隐藏
            txtInput.Visible = false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The pattern accepts an optional sign, digits and one dot, and also an empty
                // string. Text that is not an integer makes TryParse below set DataAddr to 0.
                if (!System.Text.RegularExpressions.Regex.IsMatch(this.txtDataAddr.Text, 
                    "^[+-]?\\d*[.]?\\d*$"))
                {
                    MessageBox.Show("数据地址只能为数字！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtDataAddr.Focus();
                    return;
                }
                // The exact text "0" is refused because GetRowValue and the write path divide by
                // MDValue.
                if (!System.Text.RegularExpressions.Regex.IsMatch(this.cmbMDValue.Text, "^[+-]?\\d*[.]?\\d*$")
                    || cmbMDValue.Text == "0")
                {
                    MessageBox.Show("乘数/除数只能为非0数字！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.cmbMDValue.Focus();
                    return;
                }

                // The lock keeps the edit from interleaving with btnOpen_Click and the other
                // editors that take the same lock.
                lock (modbus)
                {
                    SimulatorConfig.ValueItem data = new SimulatorConfig.ValueItem();
                    data.Identifier = txtIdentifier.Text;
                    data.Name = txtName.Text;
                    data.DataParser = cmbDataParser.SelectedIndex;
                    data.MDValue = Double.Parse(cmbMDValue.Text);
                    data.ValueType = chkFloat.Checked;
                    Int32.TryParse(txtDataAddr.Text, out data.DataAddr);
                    // Combo index + 2 is the ModbusArea value: index 0 is the input-register area
                    // and index 1 the V area.
                    data.DataArea = (SimulatorConfig.ModbusArea)(cmbDataArea.SelectedIndex+2) ;
                    data.DataType = (SimulatorConfig.ModbusType)cmbDataType.SelectedIndex;
                    data.ByteOrder = (SimulatorConfig.ModbusByteOrder)cmbByteOrder.SelectedIndex;
                    data.ChangeType = cmbChangeType.SelectedIndex;
                    data.ScanTime = cmbScanTime.SelectedIndex;
                    data.ChangeValue = txtChangeValue.Text;
                    data.MinValue = Double.Parse(txtMin.Text);
                    data.MaxValue = Double.Parse(txtMax.Text);

                    // An item that counts up starts at MinValue and one that counts down at
                    // MaxValue. A data-list item (type 2) keeps whatever InitValue the new
                    // ValueItem holds.
                    if (data.ChangeType == 0)
                    {
                        data.InitValue = data.MinValue;
                    }
                    else if (data.ChangeType == 1)
                    {
                        data.InitValue = data.MaxValue;
                    }

                    // IsAdd true appends to SimConfig.Items and to lvItem at the end. A Parse
                    // failure above reaches the catch first, so nothing is added.
                    AddItem(data, true);

                    IsSimulatorConfigaChange = true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppName, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Stop);
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (null != lvItem.SelectedItems && lvItem.SelectedItems.Count > 0)
            {
                // The top visible row is recorded so that the list does not jump after the
                // removal.
                int topInex = lvItem.TopItem.Index;// 显示顶部偏移量

                int index = lvItem.SelectedItems[0].Index;  // 获取可编辑文本的索引
                lock (modbus)
                {
                    // Removed from both lists at the same index to keep them aligned.
                    lvItem.Items.RemoveAt(index);
                    SimConfig.Items.RemoveAt(index);
                }

                IsSimulatorConfigaChange = true;
                if (topInex < lvItem.Items.Count)
                {
                    lvItem.TopItem = lvItem.Items[topInex];
                }

                // Selects the row that moved into the deleted position, or the new last row when
                // the last one was deleted.
                if (index > -1)
                {
                    if (index < lvItem.Items.Count)
                    {
                        lvItem.Items[index].Selected = true;
                    }
                    else
                    {
                        if (index - 1 >= 0)
                            lvItem.Items[index-1].Selected = true;
                    }
                }
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (null != lvItem.SelectedItems && lvItem.SelectedItems.Count > 0)
            {
                try
                {
                    // Only an empty address is refused here; non-numeric text becomes address 0
                    // through TryParse.
                    if (txtDataAddr.TextLength == 0)
                    {
                        MessageBox.Show("数据地址不能为空！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtDataAddr.Focus();
                        return;
                    }

                    lock (modbus)
                    {
                        int index = lvItem.SelectedItems[0].Index;  // 获取选中数据项
                        // The item is changed in place, so SimConfig keeps the same object;
                        // AddItem then rebuilds the row at index, resetting its value cell to
                        // InitValue.
                        SimulatorConfig.ValueItem data = SimConfig.Items[index];
                        data.Identifier = txtIdentifier.Text;
                        data.Name = txtName.Text;
                        data.DataParser = cmbDataParser.SelectedIndex;
                        data.MDValue = Double.Parse(cmbMDValue.Text);
                        data.ValueType = chkFloat.Checked;
                        Int32.TryParse(txtDataAddr.Text, out data.DataAddr);
                        data.DataArea = (SimulatorConfig.ModbusArea)(cmbDataArea.SelectedIndex + 2);
                        data.DataType = (SimulatorConfig.ModbusType)cmbDataType.SelectedIndex;
                        data.ByteOrder = (SimulatorConfig.ModbusByteOrder)cmbByteOrder.SelectedIndex;
                        data.ChangeType = cmbChangeType.SelectedIndex;
                        data.ScanTime = cmbScanTime.SelectedIndex;
                        data.ChangeValue = txtChangeValue.Text;
                        data.MinValue = Double.Parse(txtMin.Text);
                        data.MaxValue = Double.Parse(txtMax.Text);
                        if (data.ChangeType == 0)
                        {
                            data.InitValue = data.MinValue;
                        }
                        else if (data.ChangeType == 1)
                        {
                            data.InitValue = data.MaxValue;
                        }
                        // IsAdd false with an index replaces the ListView row without adding a
                        // second SimConfig entry.
                        AddItem(data, false, index);

                        IsSimulatorConfigaChange = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                }
            }
        }

        // 上移
        private void btnUP_Click(object sender, EventArgs e)
        {
            if (null != lvItem.SelectedItems && lvItem.SelectedItems.Count > 0)
            {
                int index = lvItem.SelectedItems[0].Index;  // 获取可编辑文本的索引
                if (index == 0)
                {
                    return;
                }

                lock (modbus)
                {
                    // The same ListViewItem object is removed and reinserted one place up, and the
                    // SimConfig entry moves the same way, so the lists stay aligned.
                    ListViewItem curItem = lvItem.SelectedItems[0];
                    lvItem.Items.RemoveAt(index);
                    lvItem.Items.Insert(index - 1, curItem);

                    // The index was read before the ListView move, so it still names the item's
                    // old SimConfig position.
                    SimulatorConfig.ValueItem tmpItem = SimConfig.Items[index];
                    SimConfig.Items.RemoveAt(index);
                    SimConfig.Items.Insert(index - 1, tmpItem);
                }

                IsSimulatorConfigaChange = true;
            }
        }

        // 下移
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (null != lvItem.SelectedItems && lvItem.SelectedItems.Count > 0)
            {
                int index = lvItem.SelectedItems[0].Index;  // 获取可编辑文本的索引
                // The last row cannot move down, just as row 0 cannot move up.
                if (index == lvItem.Items.Count -1)
                {
                    return;
                }

                lock (modbus)
                {
                    ListViewItem curItem = lvItem.SelectedItems[0];
                    lvItem.Items.RemoveAt(index);
                    lvItem.Items.Insert(index + 1, curItem);

                    SimulatorConfig.ValueItem tmpItem = SimConfig.Items[index];
                    SimConfig.Items.RemoveAt(index);
                    SimConfig.Items.Insert(index + 1, tmpItem);
                }
                IsSimulatorConfigaChange = true;
            }
        }

        private void txtDataAddr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is Backspace; everything else except digits is dropped.
            if (e.KeyChar != 8 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private int GetByteCount(SimulatorConfig.ModbusType mt)
        {
            // Returns registers, not bytes: 1 for 16-bit types and 2 for 32-bit types. Callers
            // multiply by 2 for byte counts.
            int len = 1;
            switch(mt)
            {
                case SimulatorConfig.ModbusType.Int16:
                case SimulatorConfig.ModbusType.UInt16:
                    len=1;
                    break;
                case SimulatorConfig.ModbusType.Int32:
                case SimulatorConfig.ModbusType.UInt32:
                case SimulatorConfig.ModbusType.Float:
                    len = 2;
                    break;
            }
            return len;
        }

        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the byte-order list for the chosen width; the selection resets to the
            // default each time the type changes.
            switch (cmbDataType.SelectedIndex)
            {
                case 0:
                case 1:
                case 5:
                case 6:
                    {
                        cmbByteOrder.Items.Clear();
                        cmbByteOrder.Items.Add("12");
                        cmbByteOrder.Items.Add("21");

                        // 16-bit types default to "21", the high byte first.
                        cmbByteOrder.SelectedIndex = 1;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                    {
                        cmbByteOrder.Items.Clear();
                        cmbByteOrder.Items.Add("1234");
                        cmbByteOrder.Items.Add("2143");
                        cmbByteOrder.Items.Add("4321");
                        cmbByteOrder.Items.Add("3412");            
                        // 32-bit types default to index 2, "4321".
                        cmbByteOrder.SelectedIndex = 2;
                    }
                    break;
            }
        }

        private void tscCRCByteOrder_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 开关量输入切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picIBit_Click(object sender, EventArgs e)
        {
            // The indicator's colour is the bit's state: red is off and light green is on.
            PictureBox pb = (PictureBox)sender;
            if (pb.BackColor == Color.Red)
            {
                pb.BackColor = Color.LightGreen;
            }
            else
            {
                pb.BackColor = Color.Red;
            }

            // Rebuilds both bytes from all sixteen colours. For example, inputs 1 and 10 on give
            // DI_Buffer[0] = 0x01 and DI_Buffer[1] = 0x02.
            int i16 = 0;
            int i32 = 0;
            for (int i = 0; i < 8; i++)
            {
                if (picIBit[i].BackColor == Color.LightGreen)
                {
                    i16 |= (1 << i);
                }

                if (picIBit[i + 8].BackColor == Color.LightGreen)
                {
                    i32 |= (1 << i);
                }
            }

            // 加互斥锁
            lock (rwLock)
            {
                // Written under rwLock because modbus_DataEvent reads DI_Buffer on its own call
                // path.
                DI_Buffer[0] = (byte)i16;
                DI_Buffer[1] = (byte)i32;
            }

        }

        private void txtInput_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Only Enter commits; leaving the box discards the text.
                txtInput.Visible = false;
                string rowValue = txtInput.Text;
                // WriteIndex was set by the double click that opened this editor.
                SimulatorConfig.ValueItem data = SimConfig.Items[WriteIndex];
                byte[] buffer = null;
                string str = "";

                if (rowValue.Length > 0)
                {
                    // Text that does not parse leaves 0 in the value. The item's scaling applies
                    // as in GetRowValue.
                    double dv = 0;
                    Double.TryParse(rowValue, out dv);
                    if (data.DataParser == 1)
                        dv = dv * data.MDValue;
                    else if (data.DataParser == 2 && data.MDValue != 0)
                        dv = dv / data.MDValue;
                    switch (data.DataType)
                    {
                        case SimulatorConfig.ModbusType.Int16:
                            {
                                Int16 value = (Int16)dv;
                                // BitConverter gives the low byte first on little-endian hosts.
                                // For example, 18 with a multiplier of 10 becomes Int16 180 and
                                // the bytes B4 00.
                                buffer = BitConverter.GetBytes(value);
                            }
                            break;
                        case SimulatorConfig.ModbusType.UInt16:
                            {
                                UInt16 value = (UInt16)dv;
                                buffer = BitConverter.GetBytes(value);
                            }
                            break;
                        case SimulatorConfig.ModbusType.Int32:
                            {
                                Int32 value = (Int32)dv;
                                buffer = BitConverter.GetBytes(value);
                            }
                            break;
                        case SimulatorConfig.ModbusType.UInt32:
                            {
                                UInt32 value = (UInt32)dv;
                                buffer = BitConverter.GetBytes(value);
                            }
                            break;
                        case SimulatorConfig.ModbusType.Float:
                            {
                                Single value = (Single)dv;
                                buffer = BitConverter.GetBytes(value);
                            }
                            break;
                    }

                    // buffer is null only when the text was empty, which the enclosing if already
                    // excludes.
                    if (buffer != null)
                    {
                        switch (data.DataType)
                        {
                            case SimulatorConfig.ModbusType.Int16:
                            case SimulatorConfig.ModbusType.UInt16:
                                {
                                    
                                    // The rendering matches GetRowValue: B1234 keeps BitConverter
                                    // order, and any other order swaps the pair, so 180 becomes
                                    // "00 B4".
                                    if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B1234)
                                    {
                                        str = buffer[0].ToString("X2") + " " +
                                            buffer[1].ToString("X2");
                                    }
                                    else
                                    {
                                        str = buffer[1].ToString("X2") + " " +
                                            buffer[0].ToString("X2");
                                    }
                                }
                                break;
                            case SimulatorConfig.ModbusType.Int32:
                            case SimulatorConfig.ModbusType.UInt32:
                            case SimulatorConfig.ModbusType.Float:
                                {
                                    // Four-byte orders: B1234 keeps BitConverter order, B2143
                                    // swaps within each pair, B3412 swaps the pairs, and the rest
                                    // reverse all four bytes.
                                    if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B1234)
                                    {
                                        str = buffer[0].ToString("X2") + " " +
                                            buffer[1].ToString("X2") + " " +
                                            buffer[2].ToString("X2") + " " +
                                            buffer[3].ToString("X2");
                                    }
                                    else if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B2143)
                                    {
                                        str = buffer[1].ToString("X2") + " " +
                                            buffer[0].ToString("X2") + " " +
                                            buffer[3].ToString("X2") + " " +
                                            buffer[2].ToString("X2");
                                    }
                                    else if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B3412)
                                    {
                                        str = buffer[2].ToString("X2") + " " +
                                            buffer[3].ToString("X2") + " " +
                                            buffer[0].ToString("X2") + " " +
                                            buffer[1].ToString("X2");
                                    }
                                    else
                                    {
                                        str = buffer[3].ToString("X2") + " " +
                                            buffer[2].ToString("X2") + " " +
                                            buffer[1].ToString("X2") + " " +
                                            buffer[0].ToString("X2");
                                    }
                                }
                                break;
                        }

                        // The range check uses the typed value before scaling. Out-of-range input
                        // returns here with both cells unchanged.
                        Double d = Double.Parse(rowValue);
                        if (d < SimConfig.Items[WriteIndex].MinValue ||
                            d > SimConfig.Items[WriteIndex].MaxValue)
                        {
                            MessageBox.Show("输入数字超过范围，输入无效!",
                              this.AppName,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // The value and raw cells are updated; the scan thread takes the raw cell into
                    // the register buffer on its next pass and the value cell as its new base.
                    ListViewItem item = (ListViewItem)txtInput.Tag;
                    item.SubItems[2].Text = rowValue;
                    item.SubItems[10].Text = str;

                    if (lvItem.SelectedItems.Count > 0)
                    {
                        int index = lvItem.SelectedItems[0].Index;
                        // Keeps the trackbar on the typed value, truncated.
                        tbTrack.Value = (int)Single.Parse(txtInput.Text);
                    }
                }
            }
        }

        private static bool IsInt(string value)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?\d*$");
        }

        private void ScanData()
        {
            // ItemChecked is filled by the Invoke below, which runs on the UI thread, before each
            // use.
            bool ItemChecked = false;
            long counter = 0;

            // 初始化数据
            for (int i = 0; i < SimConfig.Items.Count; i++)
            {
                // Data-list items (type 2) parse ChangeValue once per run into ChangeValues and
                // restart at index 0.
                if (SimConfig.Items[i].ChangeType == 2)
                {
                    // Space-separated tokens. When every token has two characters, all are read as
                    // hex, otherwise all as decimal. For example, "0A 14 1E" gives 10, 20, 30;
                    // "0.5 1.5" gives 0.5, 1.5; and "10 20" gives 16, 32.
                    string[] ss = SimConfig.Items[i].ChangeValue.Split(new char[] { ' ' });
                    bool IsHex = true;
                    for (int j = 0; j < ss.Length; j++)
                    {
                        if (ss[j].Length != 2) IsHex = false;
                    }
                    // A token that fails to parse throws here, outside the loop's try, which ends
                    // the thread.
                    SimConfig.Items[i].ChangeValues = new double[ss.Length];
                    for (int j = 0; j < ss.Length; j++)
                    {
                        if (IsHex)
                            SimConfig.Items[i].ChangeValues[j] = Int32.Parse(ss[j],
                                System.Globalization.NumberStyles.HexNumber);
                        else
                            SimConfig.Items[i].ChangeValues[j] = Double.Parse(ss[j]);
                    }
                    SimConfig.Items[i].ChangeValueIndex = 0;
                }
            }

            // Each pass of the loop takes about 200 ms, and the counter below counts passes.
            DateTime start = DateTime.Now; 
            while (RunState)
            {
                start = DateTime.Now;
                try
                {
                    // counter starts at 1 on the first pass and grows by one per pass.
                    counter++;
                    for (int i = 0; i < SimConfig.Items.Count; i++)
                    {
                        // While the inline editor is open, each item is skipped with a 200 ms
                        // sleep, so the cell being edited is not overwritten.
                        if (txtInput.Visible)
                        {
                            System.Threading.Thread.Sleep(200);
                            continue;
                        }

                        if (!RunState)
                        {
                            break;
                        }

                        // Invoke blocks until the UI thread has run the delegate, so ItemChecked
                        // and the captured i are current when read below.
                        lvItem.Invoke(new MethodInvoker(delegate()
                        {
                            ItemChecked = lvItem.Items[i].Checked;
                        }));


                        // item is the same object as SimConfig.Items[i] for the rest of this
                        // iteration.
                        SimulatorConfig.ValueItem item = SimConfig.Items[i];
                        // ScanTimes counts 200 ms passes for each cmbScanTime entry. For example,
                        // index 2 ("1秒") is 5 passes, or 1 s, and index 0 is 1, every pass.
                        int ScanInex = ScanTimes[item.ScanTime];
                        // An unchecked row is not advanced, but its raw cell is still copied into
                        // the buffer below.
                        if (ItemChecked && counter%ScanInex == 0)
                        {
                            lvItem.Invoke(new MethodInvoker(delegate()
                            {
                                // The base value is read back from the value cell, so typed
                                // values, trackbar moves and master writes all become the starting
                                // point of the next step.
                                SimConfig.Items[i].Value = double.Parse(lvItem.Items[i].SubItems[2].Text);
                            }));

                            // Counting up stops at MaxValue. For example, 79.95 + 0.1 with a
                            // maximum of 80 gives 80, and the value then stays there.
                            if (item.ChangeType == 0)
                            {
                                SimConfig.Items[i].Value += double.Parse(SimConfig.Items[i].ChangeValue);
                                if (SimConfig.Items[i].Value > SimConfig.Items[i].MaxValue)
                                {
                                    SimConfig.Items[i].Value = SimConfig.Items[i].MaxValue;
                                }
                            }
                            else if (item.ChangeType == 1)
                            {
                                // Counting down stops at MinValue in the same way.
                                SimConfig.Items[i].Value -= double.Parse(SimConfig.Items[i].ChangeValue);
                                if (SimConfig.Items[i].Value < SimConfig.Items[i].MinValue)
                                {
                                    SimConfig.Items[i].Value= SimConfig.Items[i].MinValue;
                                }
                            }
                            else
                            {
                                // The data list wraps, so its values cycle in order for as long as
                                // the port is open.
                                if (SimConfig.Items[i].ChangeValueIndex >= SimConfig.Items[i].ChangeValues.Length)
                                {
                                    SimConfig.Items[i].ChangeValueIndex = 0;
                                }
                                SimConfig.Items[i].Value = SimConfig.Items[i].ChangeValues[SimConfig.Items[i].ChangeValueIndex++];
                            }


                            // An exception inside an Invoke delegate, such as a value outside the
                            // trackbar range, is rethrown on this thread. It ends the current pass
                            // through the catch below.
                            lvItem.Invoke(new MethodInvoker(delegate()
                            {
                                 lvItem.Items[i].SubItems[2].Text = SimConfig.Items[i].Value.ToString();
                                 lvItem.Items[i].SubItems[10].Text = GetRowValue(item, SimConfig.Items[i].Value);

                                 if (lvItem.SelectedItems.Count > 0 && lvItem.SelectedItems[0].Index == i)
                                 {
                                     // Truncated to an integer for the trackbar.
                                     tbTrack.Value = (int)SimConfig.Items[i].Value;
                                 }
                            }));

                        }

                        // The cell is read before the lock: picIBit_Click takes rwLock on the
                        // UI thread, so no Invoke may wait while holding it.
                        int written = writeCount;
                        string rawData = "";
                        lvItem.Invoke(new MethodInvoker(delegate()
                        {
                            rawData = lvItem.Items[i].SubItems[10].Text;
                        }));

                        // 加互斥锁
                        lock (rwLock)
                        {
                            // A master write after the cell was read stays in the buffer;
                            // the cell it refreshes is copied on the next pass.
                            if (written != writeCount) continue;

                            // The raw cell's hex tokens are stored from byte DataAddr*2 onward.
                            // For example, DataAddr 1 with "00 B4" sets V_Buffer[2] = 0x00 and
                            // V_Buffer[3] = 0xB4.
                            string[] ss = rawData.Trim().Split(new char[] { ' ' });

                            // V items go to the holding-register buffer and all other items to the
                            // input-register buffer.
                            if (item.DataArea == SimulatorConfig.ModbusArea.V)
                            {
                                for (int j = 0; j < ss.Length; j++)
                                {
                                    V_Buffer[item.DataAddr*2 + j] = byte.Parse(ss[j], 
                                        System.Globalization.NumberStyles.HexNumber);
                                }
                            }
                            else
                            {
                                for (int j = 0; j < ss.Length; j++)
                                {
                                    AI_Buffer[item.DataAddr*2 + j] = byte.Parse(ss[j], 
                                        System.Globalization.NumberStyles.HexNumber);
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Logged to txtInfo; the loop carries on with a new pass.
                    ShowInfo("[ERR]" + ex.Message, true);
                }

                // Each pass aims at 200 ms. A faster pass sleeps the remainder; a slower one
                // reports its duration in the status bar and sleeps only 20 ms.
                TimeSpan ts = DateTime.Now - start;
                if (ts.TotalMilliseconds > 200)
                {
                    statusStrip.BeginInvoke(new MethodInvoker(delegate()
                    {
                        tssInfo.Text = "循环超过200ms，当前循环时间" + ts.Milliseconds + "毫秒";
                    }));
                    Thread.Sleep(20);
                }
                else
                {
                    // For example, a pass of 35 ms is followed by a sleep of 165 ms.
                    Thread.Sleep(200 - (int)ts.TotalMilliseconds);
                }
            }
        }

        /// <summary>
        /// Modbus request callback. addr is the first coil or register, size the number requested,
        /// buffer the request or reply data and count its byte count. count is set to 0 when the
        /// request falls outside these buffers.
        /// </summary>
        private void modbus_DataEvent(JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode code, 
            int addr, int size, ref byte[] buffer, ref int count)
        {
            int pos, offset;
            int posOut, offsetOut;

            // 加互斥锁
            lock(rwLock)
            {
                // The whole dispatch runs under rwLock, so it never overlaps a scan thread's copy
                // or a DI update.
                switch (code)
                {
                    // Coils are packed from bit 0 of buffer[0]. For example, addr 3 and size 4
                    // copy bits 3–6 of DO_Buffer[0] into bits 0–3 of buffer[0].
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.ReadQ:
                        {
                            if (addr + size < DO_Buffer.Length*8)
                            {
                                for (int i = addr; i < addr + size; i++)
                                {
                                    pos = i / 8; offset = i % 8;
                                    posOut = (i - addr)/8; offsetOut= (i - addr)% 8;
                                    if ((DO_Buffer[pos] & (1 << offset)) > 0)
                                    {
                                        buffer[posOut] |= (byte)(1 << offsetOut);
                                    }
                                    else
                                    {
                                        buffer[posOut] &= (byte)~(1 << offsetOut);
                                    }
                                }
                            }
                            else
                            {
                                count = 0;
                            }
                        }
                        break;
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.ReadI:
                        {
                            // Same packing as ReadQ, from DI_Buffer; the range check is strict, so
                            // addr + size must stay below 128.
                            if (addr + size < DI_Buffer.Length*8 )
                            {
                                for (int i = addr; i < addr + size; i++)
                                {
                                    pos = i / 8; offset = i % 8;
                                    posOut = (i - addr) / 8; offsetOut = (i - addr) % 8;
                                    if ((DI_Buffer[pos] & (1 << offset)) > 0)
                                    {
                                        buffer[posOut] |= (byte)(1 << offsetOut);
                                    }
                                    else
                                    {
                                        buffer[posOut] &= (byte)~(1 << offsetOut);
                                    }
                                }
                            }
                            else
                            {
                                count = 0;
                            }
                        }
                        break;
                    // The limit is counted in registers: size must be less than 2048 − addr.
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.ReadVW:
                        {
                            if (addr >= 0 && size < V_Buffer.Length/2 - addr)
                            {
                                // count bytes are copied from byte addr*2. For example, addr 0
                                // with count 4 returns V_Buffer[0..3], registers 0 and 1.
                                Array.Copy(V_Buffer, addr*2, buffer, 0, count);
                            }
                            else
                            {
                                count = 0;
                            }
                        }
                        break;
                    // The input registers follow the same rule with AI_Buffer's 256 registers.
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.ReadAIW:
                        {
                            if (addr >= 0 && size < AI_Buffer.Length/2 - addr)
                            {
                                Array.Copy(AI_Buffer, addr*2, buffer, 0, count);
                            }
                            else
                            {
                                count = 0;
                            }
                        }
                        break;
                    // A single coil beyond the 128 bits is refused with count 0.
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.WriteQ:
                        {
                            if (addr >= DO_Buffer.Length * 8)
                            {
                                count = 0;
                                break;
                            }
                            pos = addr / 8; offset = addr % 8;
                            // The coil is set only when the first data byte is 0xFF; any other
                            // value clears it.
                            Boolean bSwitch = (buffer[0] == 0xFF);
                            if (bSwitch)
                            {
                                DO_Buffer[pos] |= (byte)(1 << offset);
                            }
                            else
                            {
                                DO_Buffer[pos] &= (byte)~(1 << offset);
                            }

                            // Only coils 0–15 have indicators. BeginInvoke does not wait: this
                            // thread holds rwLock, and the UI thread can be waiting for rwLock in
                            // picIBit_Click.
                            if (addr >= 0 && addr < 16)
                            {
                                picOBit[addr].BeginInvoke(new MethodInvoker(delegate()
                                {
                                    picOBit[addr].BackColor = bSwitch ? Color.LightGreen : Color.Red;
                                }));
                            }
                        }
                        break;
                    // 写单个数据
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.WriteVW:
                    // Unlike the read check, this one allows size up to 2048 − addr registers.
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.WriteMVW:
                        {
                            if (addr >= 0 && size <= V_Buffer.Length/2 - addr)
                            {
                                // The written bytes go straight into V_Buffer in the order they
                                // arrived.
                                Array.Copy(buffer, 0, V_Buffer, addr*2, count);

                                // 数值刷新
                                int beginAddr = addr;
                                int endAddr = beginAddr + size - 1;
                                // Queued without waiting, for the same lock reason as the coil
                                // indicators.
                                lvItem.BeginInvoke(new MethodInvoker(delegate()
                                {
                                    for (int i = 0; i < SimConfig.Items.Count; i++)
                                    {
                                        // A holding-register item is refreshed when the written
                                        // registers overlap its own one or two.
                                        if (SimConfig.Items[i].DataArea == SimulatorConfig.ModbusArea.V &&
                                            beginAddr < SimConfig.Items[i].DataAddr + GetByteCount(SimConfig.Items[i].DataType) &&
                                            endAddr >= SimConfig.Items[i].DataAddr)
                                        {
                                            double fValue = 0;
                                            double iValue = 0;
                                            byte[] outData;
                                            // LBHandover puts the register bytes into BitConverter
                                            // order for the item's byte order, and the matching
                                            // To* call decodes them.
                                            switch (SimConfig.Items[i].DataType)
                                            {
                                                case SimulatorConfig.ModbusType.Int16:
                                                    {
                                                        LBHandover(V_Buffer, SimConfig.Items[i].DataAddr*2, 2, out outData,
                                                            SimConfig.Items[i].ByteOrder);

                                                        iValue = BitConverter.ToInt16(outData, 0);
                                                    }
                                                    break;
                                                case SimulatorConfig.ModbusType.UInt16:
                                                    {
                                                        LBHandover(V_Buffer, SimConfig.Items[i].DataAddr*2, 2, out outData,
                                                            SimConfig.Items[i].ByteOrder);

                                                        iValue = BitConverter.ToUInt16(outData, 0);
                                                    }
                                                    break;
                                                case SimulatorConfig.ModbusType.Int32:
                                                    {
                                                        LBHandover(V_Buffer, SimConfig.Items[i].DataAddr*2, 4, out outData,
                                                            SimConfig.Items[i].ByteOrder);
                                                        iValue = BitConverter.ToInt32(outData, 0);
                                                    }
                                                    break;
                                                case SimulatorConfig.ModbusType.UInt32:
                                                    {
                                                        LBHandover(V_Buffer, SimConfig.Items[i].DataAddr*2, 4, out outData,
                                                            SimConfig.Items[i].ByteOrder);
                                                        iValue = BitConverter.ToUInt32(outData, 0);
                                                    }
                                                    break;
                                                case SimulatorConfig.ModbusType.Float:
                                                    {
                                                        LBHandover(V_Buffer, SimConfig.Items[i].DataAddr*2, 4, out outData,
                                                            SimConfig.Items[i].ByteOrder);
                                                        iValue = BitConverter.ToSingle(outData, 0);
                                                    }
                                                    break;
                                            }
                                            // Scaling is inverted from GetRowValue: an item that
                                            // multiplies on output divides here. For example, a
                                            // raw 180 with multiplier 10 shows 18.
                                            fValue = iValue;

                                            // Parser 1 is multiply, 2 is divide, and 0 leaves the
                                            // value as decoded.
                                            if (SimConfig.Items[i].DataParser == 1)
                                            {
                                                fValue = iValue / SimConfig.Items[i].MDValue;
                                            }
                                            else if (SimConfig.Items[i].DataParser == 2)
                                            {
                                                fValue = iValue * SimConfig.Items[i].MDValue;
                                            }
                                            // The next scan pass reads the value cell back, so the
                                            // written value becomes the item's new base; the raw
                                            // cell takes the written bytes, which the scan pass
                                            // copies into the buffer.
                                            lvItem.Items[i].SubItems[2].Text = fValue.ToString();
                                            string raw = "";
                                            // The raw cell is rebuilt from 2 or 4 buffer bytes in
                                            // buffer order, each followed by a space.
                                            for (int j = 0; j < GetByteCount(SimConfig.Items[i].DataType) * 2; j++)
                                                raw += V_Buffer[SimConfig.Items[i].DataAddr * 2 + j].ToString("X2") + " ";
                                            lvItem.Items[i].SubItems[10].Text = raw;
                                        }
                                    }
                                }));
                                // Counted once the refresh is queued, ahead of any later read of the cell.
                                writeCount++;
                            }
                            else
                            {
                                count = 0;
                            }
                        }
                        break;
                    // Multiple coils follow the same strict range check as the coil reads.
                    case JaldeDor.Protocol.Modbus_Slave_RTU.FunctionCode.WriteMQ:
                        {
                            if (addr + size < DO_Buffer.Length*8)
                            {
                                // Bits are taken from the request buffer in packed order, starting
                                // at bit 0 of byte 0 for coil addr; size is the coil count.
                                for (int i = addr; i < addr + size; i++)
                                {
                                    pos = i / 8; offset = i % 8;
                                    posOut = (i - addr) / 8; offsetOut = (i - addr) % 8;
                                    if ((buffer[posOut] & (1 << offsetOut)) > 0)
                                    {
                                        DO_Buffer[pos] |= (byte)(1 << offset);
                                    }
                                    else
                                    {
                                        DO_Buffer[pos] &= (byte)~(1 << offset);
                                    }
                                }

                                // Any control's BeginInvoke reaches the UI thread; all sixteen
                                // output indicators are repainted from the first two DO_Buffer
                                // bytes.
                                picIBit[0].BeginInvoke(new MethodInvoker(delegate()
                                {
                                    for (int i = 0; i < 8; i++)
                                    {
                                        picOBit[i].BackColor = ((DO_Buffer[0] & (1 << i)) > 0) ? Color.LightGreen : Color.Red;
                                        picOBit[i + 8].BackColor = ((DO_Buffer[1] & (1 << i)) > 0) ? Color.LightGreen : Color.Red;
                                    }
                                }));

                            }
                            else
                            {
                                count = 0;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 进位处理
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <param name="outBuffer"></param>
        private void LBHandover(byte[] inBuffer, int offset, int count, out byte[] outBuffer, SimulatorConfig.ModbusByteOrder dbo = SimulatorConfig.ModbusByteOrder.B1234)
        {
            // Reorders count bytes read at offset into outBuffer. 16-bit example: B2143 with
            // register bytes 00 B4 gives B4 00, which ToInt16 reads as 180.
            outBuffer = new byte[count];

            // The default reverses all four bytes and stands for any order not matched below.
            int[] idx = new int[4] { 3, 2, 1, 0 };

            // It undoes GetRowValue: for example, with B4321 the register bytes 12 34 56 78 come
            // out as 78 56 34 12, which ToInt32 reads as 0x12345678. Any other count uses only
            // idx[0] and idx[1], which makes it the 16-bit case.
            if (count == 4)
            {
                switch (dbo)
                {
                    case SimulatorConfig.ModbusByteOrder.B1234: { idx[0] = 0; idx[1] = 1; idx[2] = 2; idx[3] = 3; }; break;
                    case SimulatorConfig.ModbusByteOrder.B2143: { idx[0] = 1; idx[1] = 0; idx[2] = 3; idx[3] = 2; }; break;
                    case SimulatorConfig.ModbusByteOrder.B4321: { idx[0] = 3; idx[1] = 2; idx[2] = 1; idx[3] = 0; }; break;
                    case SimulatorConfig.ModbusByteOrder.B3412: { idx[0] = 2; idx[1] = 3; idx[2] = 0; idx[3] = 1; }; break;
                }
            }
            else
            {
                // For two bytes, B1234 and B4321 keep the order and B2143 and B3412 swap it,
                // mirroring the two 16-bit renderings in GetRowValue.
                switch (dbo)
                {
                    case SimulatorConfig.ModbusByteOrder.B1234: { idx[0] = 0; idx[1] = 1; }; break;
                    case SimulatorConfig.ModbusByteOrder.B2143: { idx[0] = 1; idx[1] = 0; }; break;
                    case SimulatorConfig.ModbusByteOrder.B4321: { idx[0] = 0; idx[1] = 1; }; break;
                    case SimulatorConfig.ModbusByteOrder.B3412: { idx[0] = 1; idx[1] = 0; }; break;
                }
            }

            // Reads only inBuffer[offset] to inBuffer[offset + count − 1].
            for (int i = 0; i < count; i++)
            {
                outBuffer[i] = inBuffer[offset + idx[i]];
            }
        }

        /// <summary>
        /// 滑动条值修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTrack_Scroll(object sender, EventArgs e)
        {
            // The slider edits the selected row only; with no selection it does nothing.
            if (null != lvItem.SelectedItems && lvItem.SelectedItems.Count > 0)
            {
                lock (modbus)
                {
                    int index = lvItem.SelectedItems[0].Index;  // 获取可编辑文本的索引
                    SimulatorConfig.ValueItem data = SimConfig.Items[index];
                    // The new position goes into the value cell, so the next scan step starts from
                    // it, and into the raw cell, which the scan copies into the buffer.
                    lvItem.SelectedItems[0].SubItems[2].Text = tbTrack.Value.ToString();
                    lvItem.SelectedItems[0].SubItems[10].Text = GetRowValue(data, tbTrack.Value);

                    // data.Value is also set, although ScanData reads its base from the value
                    // cell.
                    data.Value = tbTrack.Value;
                }
            }
        }

        /// <summary>
        /// Scales Value by the item's parser, converts it to the item's type and returns the bytes
        /// as space-separated hex in the item's byte order.
        /// </summary>
        private string GetRowValue(SimulatorConfig.ValueItem data, double Value)
        {
            string value = "";
            // Parser 1 multiplies and 2 divides by MDValue; a zero MDValue skips the division.
            if (data.DataParser > 0)
            {
                if (data.DataParser == 1)
                {
                    Value = Value * data.MDValue;
                }
                else
                {
                    if (data.MDValue != 0)
                    { 
                        Value = Value / data.MDValue;
                    }
                }
            }

            // Integer casts truncate toward zero. For example, 18.05 × 10 = 180.5 becomes Int16
            // 180, bytes B4 00.
            byte[] buffer = null;
            switch (data.DataType)
            {
                case SimulatorConfig.ModbusType.Int16:
                    {
                        buffer = BitConverter.GetBytes((Int16)Value);
                    }
                    break;
                case SimulatorConfig.ModbusType.UInt16:
                    {
                        buffer = BitConverter.GetBytes((UInt16)Value);
                    }
                    break;
                case SimulatorConfig.ModbusType.Int32:
                    {
                        buffer = BitConverter.GetBytes((Int32)Value);
                    }
                    break;
                case SimulatorConfig.ModbusType.UInt32:
                    {
                        buffer = BitConverter.GetBytes((UInt32)Value);
                    }
                    break;
                case SimulatorConfig.ModbusType.Float:
                    {
                        buffer = BitConverter.GetBytes((Single)Value);
                    }
                    break;
            }

            // B1234 keeps BitConverter order. For example, Int32 0x12345678 gives "78 56 34 12 ".
            if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B1234)
            {
                for (int i=0; i<buffer.Length; i++)
                {
                    value += buffer[i].ToString("X2") + " ";
                }
            }
            else if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B2143)
            {
                // B2143 swaps within each pair, so the Int32 above gives "56 78 12 34" and Int16
                // 180 gives "00 B4 ".
                for (int i = 0; i < 2; i++)
                {
                    value += buffer[1 - i].ToString("X2") + " ";
                }

                if (buffer.Length > 2)
                {
                    value += buffer[3].ToString("X2") + " " +
                        buffer[2].ToString("X2");
                }
            }
            else if (data.ByteOrder == SimulatorConfig.ModbusByteOrder.B3412)
            {
                // B3412 swaps the two pairs: "34 12 78 56" for the same Int32. This branch adds no
                // trailing space, and ScanData trims either form.
                value = buffer[2].ToString("X2") + " " +
                    buffer[3].ToString("X2") + " " +
                    buffer[0].ToString("X2") + " " +
                    buffer[1].ToString("X2");
            }
            else
            {
                // Any other order reverses every byte: "12 34 56 78 " for the same Int32.
                for (int i = 0; i < buffer.Length; i++)
                {
                    value += buffer[buffer.Length - i - 1].ToString("X2") + " ";
                }
            }
            return value;
        }

        private void tsmFile_Click(object sender, EventArgs e)
        {
            // Works for the four history entries, whose names end in the digits 1–4.
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            // The last character of the name is the slot number. For example, "tsmFile03" gives 3
            // and index 2 in lstHistoryFile, the entry that slot displays.
            int fileIndex = Int32.Parse(tsmi.Name.Substring(tsmi.Name.Length - 1, 1)) - 1;

            LoadFile(lstHistoryFile[fileIndex]);
        }

        private String GetOmitFileName(String file)
        {
            // Null or empty input gives an empty string.
            if (null == file || file.Length == 0)
            {
                return "";
            }

            FileInfo fi = new FileInfo(file);
            string info = "";
            int maxlength = 32;
            // Paths over 32 characters keep their first 8, then "...", then the last 32
            // characters, or the whole file name if that is longer.
            if (file.Length > maxlength)
            {
                int len = fi.Name.Length > maxlength ? fi.Name.Length : maxlength;
                info = file.Substring(0, 8) + "..." + file.Substring(file.Length - len, len);
            }
            else
            {
                info = file;
            }
            return info;
        }

        private void LoadHistoryFile()
        {
            // The history lives in a fixed subfolder of the local application-data folder. A
            // missing or unreadable file throws into the empty catch and leaves the recent entries
            // hidden.
            string filepath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + 
                "\\DravaTix\\HistoryFile.txt";
            try
            {
                StreamReader sr = new StreamReader(filepath);
                string all = sr.ReadToEnd();
                sr.Close();

                lstHistoryFile.Clear();
                // Lines are normalised to CR and split. Empty lines and paths that no longer exist
                // are skipped, and a line at position 4 or later ends the scan.
                all = all.Replace("\r\n", "\r");
                if (all.Length > 0)
                {
                    tssFile.Visible = true;
                    string[] files = all.Split(new char[] { '\r' });
                    ToolStripMenuItem[] tsmis = new ToolStripMenuItem[4];
                    tsmis[0] = this.tsmFile01;
                    tsmis[1] = this.tsmFile02;
                    tsmis[2] = this.tsmFile03;
                    tsmis[3] = this.tsmFile04;
                    // The separator is shown once the file has any content, even if no line
                    // survives the checks.
                    for (int i=0; i<files.Length; i++)
                    {
                        if (files[i].Length > 0 && 
                            File.Exists(files[i]))
                        {
                            if (i < tsmis.Length)
                            {
                                lstHistoryFile.Add(files[i]);
                                tsmis[i].Text = GetOmitFileName(files[i]);
                                tsmis[i].Visible = true;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // 文件不存在
            }
        }

        private void AddHistoryFile(string file)
        {
            // An existing entry is moved to the front rather than duplicated; the comparison is
            // exact and case-sensitive.
            if (lstHistoryFile.Contains(file))
            {
                // 移至顶部
                lstHistoryFile.Remove(file);
                lstHistoryFile.Insert(0, file);
            }
            else
            {
                // 插入到头部
                lstHistoryFile.Insert(0, file);
            }

            tssFile.Visible = true;

            ToolStripMenuItem[] tsmis = new ToolStripMenuItem[4];
            tsmis[0] = this.tsmFile01;
            tsmis[1] = this.tsmFile02;
            tsmis[2] = this.tsmFile03;
            tsmis[3] = this.tsmFile04;
            // Only the first four entries get menu slots, but the list itself keeps growing.
            for (int i = 0; i < lstHistoryFile.Count; i++)
            {
                if (i < tsmis.Length)
                {
                    tsmis[i].Text = GetOmitFileName(lstHistoryFile[i]);
                    tsmis[i].Visible = true;
                }
                else
                {
                    break;
                }
            }

            // The history is written on every add, so it survives a crash.
            SaveHistoryFile();
        }

        private void SaveHistoryFile()
        {
            // The folder is created when missing, because StreamWriter does not create
            // directories.
            string dir = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                "\\DravaTix";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            string filepath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                "\\DravaTix\\HistoryFile.txt";
            string strAll = "";
            // Writes at most four entries, each ending in CRLF.
            for (int i=0; i<lstHistoryFile.Count; i++)
            {
                if (i > 3)
                    break;
                strAll = strAll + lstHistoryFile[i] + "\r\n";
            }

            // An empty list writes nothing, and write failures are ignored.
            if (strAll.Length > 0)
            {
                try
                {
                    StreamWriter sw = new StreamWriter(filepath);
                    sw.Write(strAll);
                    sw.Close();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region 工具函数
        // F5
        private string GetFloat(double value)
        {
            string str = value.ToString("F5");
            int len = str.Length - 1;
            for (int i = 0; i < 3; i++)
            {
                if (str[len - i] != '0' && str[len - i] != '9')
                {
                    str = value.ToString("F" + (5 - i));
                    return str;
                }
            }

            for (int i=3; i<5; i++)
            {
                if (str[len - i] != '0')
                {
                    str = value.ToString("F" + (5 - i));
                    return str;
                }
            }

            return value.ToString("F0");
        }

        private void ShowInfo(string info, bool IsNewLine = false)
        {
            // Invoke makes this callable from the scan thread and from Modbus callbacks; it waits
            // until the text has been updated.
            txtInfo.Invoke(new MethodInvoker(delegate()
            {
                // Past 65536 characters the log is emptied before appending, so it cannot grow
                // without limit.
                if (txtInfo.Text.Length > 65536)
                {
                    txtInfo.Text = "";
                }

                // Moving the caret to the end and scrolling to it keeps the newest line visible.
                txtInfo.Text = (txtInfo.Text + info) + (IsNewLine ? "\r\n" : "");
                //光标定位到文本最后
                this.txtInfo.Select(this.txtInfo.TextLength, 0);
                //滚动到控件光标处
                this.txtInfo.ScrollToCaret();
            }));
        }

        /// <summary>
        /// Logs a frame as hex bytes, prefixed "&gt;&gt;&gt; " when sent and "&lt;&lt;&lt; "
        /// otherwise; any exception during formatting is swallowed.
        /// </summary>
        private void ShowData(byte[] buffer, int count, bool IsSend = false)
        {
            try
            {
                string sRawInfo = "";
                // A zero count is logged as a no-response line.
                if (count > 0)
                {
                    string str = "";
                    for (int i = 0; i < count; i++)
                    {
                        str = str + buffer[i].ToString("X2") + " ";
                    }

                    if (IsSend)
                    {
                        sRawInfo = ">>> " + str + "\r\n";
                    }
                    else
                    {
                        sRawInfo = "<<< " + str + "\r\n";
                    }

                }
                else
                {
                    // Logged with the received-direction marker whatever IsSend is.
                    sRawInfo = "<<< 无响应\r\n";
                }
            
                ShowInfo(sRawInfo);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Double类型输入过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtOnlyNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets digits, Backspace (8), '.' and '-' through in any position; whole-value checks
            // happen later in the regex tests and Parse calls.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.' &&
                e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
