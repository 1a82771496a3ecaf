namespace JaldeDor
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.serPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxTransport = new System.Windows.Forms.ComboBox();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPing = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssConfig = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrScan = new System.Windows.Forms.Timer(this.components);
            this.tcBar = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblAdName = new System.Windows.Forms.Label();
            this.txtADB = new System.Windows.Forms.TextBox();
            this.txtADValue = new System.Windows.Forms.TextBox();
            this.txtADA = new System.Windows.Forms.TextBox();
            this.txtADX2 = new System.Windows.Forms.TextBox();
            this.txtADRaw = new System.Windows.Forms.TextBox();
            this.cmbADChannel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtADX1 = new System.Windows.Forms.TextBox();
            this.btnADSave = new System.Windows.Forms.Button();
            this.btnADLoad = new System.Windows.Forms.Button();
            this.btnADCalculation = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnADX2 = new System.Windows.Forms.Button();
            this.lblMaxValue = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnADX1 = new System.Windows.Forms.Button();
            this.lblMinValue = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.txtMeterRaw = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.btnMeterSave = new System.Windows.Forms.Button();
            this.btnMeterLoad = new System.Windows.Forms.Button();
            this.txtMeterValue = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtMeterMaxValue = new System.Windows.Forms.TextBox();
            this.lblMaxRange = new System.Windows.Forms.Label();
            this.txtMeterMinValue = new System.Windows.Forms.TextBox();
            this.lblMinRange = new System.Windows.Forms.Label();
            this.cmbMeterChannel = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnParamEffect = new System.Windows.Forms.Button();
            this.richTextBoxOutput = new System.Windows.Forms.RichTextBox();
            this.gbBar = new System.Windows.Forms.GroupBox();
            this.lblMeterDeviceName = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblAdDeviceName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rb10V = new System.Windows.Forms.RadioButton();
            this.rb5V = new System.Windows.Forms.RadioButton();
            this.rb20mA = new System.Windows.Forms.RadioButton();
            this.btnParamRestore = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.tcBar.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.gbBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serPortToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(66, 21);
            this.toolStripMenuItem1.Text = "&Options";
            // 
            // serPortToolStripMenuItem
            // 
            this.serPortToolStripMenuItem.Name = "serPortToolStripMenuItem";
            this.serPortToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.serPortToolStripMenuItem.Text = "Serial Port";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(47, 21);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // comboBoxTransport
            // 
            this.comboBoxTransport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransport.FormattingEnabled = true;
            this.comboBoxTransport.Items.AddRange(new object[] {
            "Serial",
            "USB",
            "TCP/IP"});
            this.comboBoxTransport.Location = new System.Drawing.Point(48, 10);
            this.comboBoxTransport.Name = "comboBoxTransport";
            this.comboBoxTransport.Size = new System.Drawing.Size(85, 20);
            this.comboBoxTransport.TabIndex = 7;
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.FormattingEnabled = true;
            this.comboBoxDevice.Location = new System.Drawing.Point(139, 10);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(152, 20);
            this.comboBoxDevice.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "端口:";
            // 
            // btnPing
            // 
            this.btnPing.Location = new System.Drawing.Point(296, 8);
            this.btnPing.Name = "btnPing";
            this.btnPing.Size = new System.Drawing.Size(53, 23);
            this.btnPing.TabIndex = 10;
            this.btnPing.Text = "连接";
            this.btnPing.UseVisualStyleBackColor = true;
            this.btnPing.Click += new System.EventHandler(this.btnPing_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssInfo,
            this.tssConfig});
            this.statusStrip1.Location = new System.Drawing.Point(0, 493);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(617, 26);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssInfo
            // 
            this.tssInfo.Name = "tssInfo";
            this.tssInfo.Size = new System.Drawing.Size(542, 21);
            this.tssInfo.Spring = true;
            this.tssInfo.Text = "就绪.";
            this.tssInfo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tssConfig
            // 
            this.tssConfig.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tssConfig.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tssConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.tssConfig.Name = "tssConfig";
            this.tssConfig.Size = new System.Drawing.Size(60, 21);
            this.tssConfig.Text = "正常模式";
            // 
            // tmrScan
            // 
            this.tmrScan.Interval = 800;
            this.tmrScan.Tick += new System.EventHandler(this.tmrScan_Tick);
            // 
            // tcBar
            // 
            this.tcBar.Alignment = System.Windows.Forms.TabAlignment.Right;
            this.tcBar.Controls.Add(this.tabPage3);
            this.tcBar.Controls.Add(this.tabPage5);
            this.tcBar.Enabled = false;
            this.tcBar.Location = new System.Drawing.Point(14, 73);
            this.tcBar.Multiline = true;
            this.tcBar.Name = "tcBar";
            this.tcBar.SelectedIndex = 0;
            this.tcBar.Size = new System.Drawing.Size(589, 283);
            this.tcBar.TabIndex = 17;
            this.tcBar.SelectedIndexChanged += new System.EventHandler(this.tabBar_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.lblAdName);
            this.tabPage3.Controls.Add(this.txtADB);
            this.tabPage3.Controls.Add(this.txtADValue);
            this.tabPage3.Controls.Add(this.txtADA);
            this.tabPage3.Controls.Add(this.txtADX2);
            this.tabPage3.Controls.Add(this.txtADRaw);
            this.tabPage3.Controls.Add(this.cmbADChannel);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.txtADX1);
            this.tabPage3.Controls.Add(this.btnADSave);
            this.tabPage3.Controls.Add(this.btnADLoad);
            this.tabPage3.Controls.Add(this.btnADCalculation);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.btnADX2);
            this.tabPage3.Controls.Add(this.lblMaxValue);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.btnADX1);
            this.tabPage3.Controls.Add(this.lblMinValue);
            this.tabPage3.Location = new System.Drawing.Point(4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(563, 275);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "硬件校准";
            // 
            // lblAdName
            // 
            this.lblAdName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblAdName.AutoSize = true;
            this.lblAdName.ForeColor = System.Drawing.Color.Teal;
            this.lblAdName.Location = new System.Drawing.Point(189, 66);
            this.lblAdName.Name = "lblAdName";
            this.lblAdName.Size = new System.Drawing.Size(29, 12);
            this.lblAdName.TabIndex = 42;
            this.lblAdName.Text = "[空]";
            // 
            // txtADB
            // 
            this.txtADB.BackColor = System.Drawing.SystemColors.MenuBar;
            this.txtADB.Location = new System.Drawing.Point(343, 178);
            this.txtADB.Name = "txtADB";
            this.txtADB.ReadOnly = true;
            this.txtADB.Size = new System.Drawing.Size(79, 21);
            this.txtADB.TabIndex = 41;
            this.txtADB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtADValue
            // 
            this.txtADValue.BackColor = System.Drawing.SystemColors.Menu;
            this.txtADValue.Location = new System.Drawing.Point(110, 178);
            this.txtADValue.Name = "txtADValue";
            this.txtADValue.ReadOnly = true;
            this.txtADValue.Size = new System.Drawing.Size(69, 21);
            this.txtADValue.TabIndex = 36;
            this.txtADValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtADA
            // 
            this.txtADA.BackColor = System.Drawing.SystemColors.MenuBar;
            this.txtADA.Location = new System.Drawing.Point(221, 179);
            this.txtADA.Name = "txtADA";
            this.txtADA.ReadOnly = true;
            this.txtADA.Size = new System.Drawing.Size(79, 21);
            this.txtADA.TabIndex = 34;
            this.txtADA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtADX2
            // 
            this.txtADX2.BackColor = System.Drawing.SystemColors.MenuBar;
            this.txtADX2.Location = new System.Drawing.Point(110, 137);
            this.txtADX2.Name = "txtADX2";
            this.txtADX2.ReadOnly = true;
            this.txtADX2.Size = new System.Drawing.Size(69, 21);
            this.txtADX2.TabIndex = 31;
            this.txtADX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtADRaw
            // 
            this.txtADRaw.BackColor = System.Drawing.SystemColors.Menu;
            this.txtADRaw.Location = new System.Drawing.Point(110, 61);
            this.txtADRaw.Name = "txtADRaw";
            this.txtADRaw.ReadOnly = true;
            this.txtADRaw.Size = new System.Drawing.Size(69, 21);
            this.txtADRaw.TabIndex = 29;
            this.txtADRaw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmbADChannel
            // 
            this.cmbADChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbADChannel.FormattingEnabled = true;
            this.cmbADChannel.Location = new System.Drawing.Point(110, 23);
            this.cmbADChannel.Name = "cmbADChannel";
            this.cmbADChannel.Size = new System.Drawing.Size(156, 20);
            this.cmbADChannel.TabIndex = 24;
            this.cmbADChannel.SelectedIndexChanged += new System.EventHandler(this.cmbADIOName_SelectedIndexChanged);
            this.cmbADChannel.SelectedIndexChanged += new System.EventHandler(this.cmbADChannel_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "模拟量通道";
            // 
            // txtADX1
            // 
            this.txtADX1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.txtADX1.Location = new System.Drawing.Point(110, 99);
            this.txtADX1.Name = "txtADX1";
            this.txtADX1.ReadOnly = true;
            this.txtADX1.Size = new System.Drawing.Size(69, 21);
            this.txtADX1.TabIndex = 26;
            this.txtADX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnADSave
            // 
            this.btnADSave.Location = new System.Drawing.Point(449, 222);
            this.btnADSave.Name = "btnADSave";
            this.btnADSave.Size = new System.Drawing.Size(79, 31);
            this.btnADSave.TabIndex = 40;
            this.btnADSave.Text = "保存";
            this.btnADSave.UseVisualStyleBackColor = true;
            this.btnADSave.Click += new System.EventHandler(this.btnADSave_Click);
            // 
            // btnADLoad
            // 
            this.btnADLoad.Location = new System.Drawing.Point(352, 222);
            this.btnADLoad.Name = "btnADLoad";
            this.btnADLoad.Size = new System.Drawing.Size(79, 31);
            this.btnADLoad.TabIndex = 39;
            this.btnADLoad.Text = "读取";
            this.btnADLoad.UseVisualStyleBackColor = true;
            this.btnADLoad.Click += new System.EventHandler(this.btnADLoad_Click);
            // 
            // btnADCalculation
            // 
            this.btnADCalculation.Location = new System.Drawing.Point(255, 222);
            this.btnADCalculation.Name = "btnADCalculation";
            this.btnADCalculation.Size = new System.Drawing.Size(79, 31);
            this.btnADCalculation.TabIndex = 38;
            this.btnADCalculation.Text = "校准";
            this.btnADCalculation.UseVisualStyleBackColor = true;
            this.btnADCalculation.Click += new System.EventHandler(this.btnADCalculation_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(313, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 37;
            this.label9.Text = "b值";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 182);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 35;
            this.label8.Text = "模拟量校准值";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(191, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 12);
            this.label7.TabIndex = 33;
            this.label7.Text = "a值";
            // 
            // btnADX2
            // 
            this.btnADX2.Location = new System.Drawing.Point(191, 136);
            this.btnADX2.Name = "btnADX2";
            this.btnADX2.Size = new System.Drawing.Size(75, 23);
            this.btnADX2.TabIndex = 32;
            this.btnADX2.Text = "选取";
            this.btnADX2.UseVisualStyleBackColor = true;
            this.btnADX2.Click += new System.EventHandler(this.btnADX2_Click);
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.AutoSize = true;
            this.lblMaxValue.Location = new System.Drawing.Point(27, 141);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Size = new System.Drawing.Size(65, 12);
            this.lblMaxValue.TabIndex = 30;
            this.lblMaxValue.Text = "20mA对应值";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 28;
            this.label5.Text = "模拟量原始值";
            // 
            // btnADX1
            // 
            this.btnADX1.Location = new System.Drawing.Point(191, 98);
            this.btnADX1.Name = "btnADX1";
            this.btnADX1.Size = new System.Drawing.Size(75, 23);
            this.btnADX1.TabIndex = 27;
            this.btnADX1.Text = "选取";
            this.btnADX1.UseVisualStyleBackColor = true;
            this.btnADX1.Click += new System.EventHandler(this.btnADX1_Click);
            // 
            // lblMinValue
            // 
            this.lblMinValue.AutoSize = true;
            this.lblMinValue.Location = new System.Drawing.Point(27, 103);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Size = new System.Drawing.Size(59, 12);
            this.lblMinValue.TabIndex = 25;
            this.lblMinValue.Text = "4mA对应值";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPage5.Controls.Add(this.txtMeterRaw);
            this.tabPage5.Controls.Add(this.label44);
            this.tabPage5.Controls.Add(this.btnMeterSave);
            this.tabPage5.Controls.Add(this.btnMeterLoad);
            this.tabPage5.Controls.Add(this.txtMeterValue);
            this.tabPage5.Controls.Add(this.label26);
            this.tabPage5.Controls.Add(this.txtMeterMaxValue);
            this.tabPage5.Controls.Add(this.lblMaxRange);
            this.tabPage5.Controls.Add(this.txtMeterMinValue);
            this.tabPage5.Controls.Add(this.lblMinRange);
            this.tabPage5.Controls.Add(this.cmbMeterChannel);
            this.tabPage5.Controls.Add(this.label31);
            this.tabPage5.Location = new System.Drawing.Point(4, 4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(563, 275);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "仪表校准";
            // 
            // txtMeterRaw
            // 
            this.txtMeterRaw.BackColor = System.Drawing.SystemColors.Menu;
            this.txtMeterRaw.Location = new System.Drawing.Point(120, 67);
            this.txtMeterRaw.Name = "txtMeterRaw";
            this.txtMeterRaw.ReadOnly = true;
            this.txtMeterRaw.Size = new System.Drawing.Size(69, 21);
            this.txtMeterRaw.TabIndex = 35;
            this.txtMeterRaw.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(37, 71);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(77, 12);
            this.label44.TabIndex = 34;
            this.label44.Text = "模拟量校准值";
            // 
            // btnMeterSave
            // 
            this.btnMeterSave.Location = new System.Drawing.Point(434, 218);
            this.btnMeterSave.Name = "btnMeterSave";
            this.btnMeterSave.Size = new System.Drawing.Size(79, 31);
            this.btnMeterSave.TabIndex = 33;
            this.btnMeterSave.Text = "保存";
            this.btnMeterSave.UseVisualStyleBackColor = true;
            this.btnMeterSave.Click += new System.EventHandler(this.btnMeterSave_Click);
            // 
            // btnMeterLoad
            // 
            this.btnMeterLoad.Location = new System.Drawing.Point(329, 218);
            this.btnMeterLoad.Name = "btnMeterLoad";
            this.btnMeterLoad.Size = new System.Drawing.Size(79, 31);
            this.btnMeterLoad.TabIndex = 32;
            this.btnMeterLoad.Text = "读取";
            this.btnMeterLoad.UseVisualStyleBackColor = true;
            this.btnMeterLoad.Click += new System.EventHandler(this.btnMeterLoad_Click);
            // 
            // txtMeterValue
            // 
            this.txtMeterValue.BackColor = System.Drawing.SystemColors.Menu;
            this.txtMeterValue.Location = new System.Drawing.Point(120, 180);
            this.txtMeterValue.Name = "txtMeterValue";
            this.txtMeterValue.ReadOnly = true;
            this.txtMeterValue.Size = new System.Drawing.Size(69, 21);
            this.txtMeterValue.TabIndex = 31;
            this.txtMeterValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(37, 184);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 30;
            this.label26.Text = "仪表校准值";
            // 
            // txtMeterMaxValue
            // 
            this.txtMeterMaxValue.BackColor = System.Drawing.Color.White;
            this.txtMeterMaxValue.Location = new System.Drawing.Point(120, 142);
            this.txtMeterMaxValue.Name = "txtMeterMaxValue";
            this.txtMeterMaxValue.Size = new System.Drawing.Size(69, 21);
            this.txtMeterMaxValue.TabIndex = 29;
            this.txtMeterMaxValue.Text = "100";
            this.txtMeterMaxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMaxRange
            // 
            this.lblMaxRange.AutoSize = true;
            this.lblMaxRange.Location = new System.Drawing.Point(37, 146);
            this.lblMaxRange.Name = "lblMaxRange";
            this.lblMaxRange.Size = new System.Drawing.Size(65, 12);
            this.lblMaxRange.TabIndex = 28;
            this.lblMaxRange.Text = "20mA对应值";
            // 
            // txtMeterMinValue
            // 
            this.txtMeterMinValue.BackColor = System.Drawing.Color.White;
            this.txtMeterMinValue.Location = new System.Drawing.Point(120, 104);
            this.txtMeterMinValue.Name = "txtMeterMinValue";
            this.txtMeterMinValue.Size = new System.Drawing.Size(69, 21);
            this.txtMeterMinValue.TabIndex = 27;
            this.txtMeterMinValue.Text = "0";
            this.txtMeterMinValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblMinRange
            // 
            this.lblMinRange.AutoSize = true;
            this.lblMinRange.Location = new System.Drawing.Point(37, 108);
            this.lblMinRange.Name = "lblMinRange";
            this.lblMinRange.Size = new System.Drawing.Size(59, 12);
            this.lblMinRange.TabIndex = 26;
            this.lblMinRange.Text = "4mA对应值";
            // 
            // cmbMeterChannel
            // 
            this.cmbMeterChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeterChannel.FormattingEnabled = true;
            this.cmbMeterChannel.Location = new System.Drawing.Point(120, 32);
            this.cmbMeterChannel.Name = "cmbMeterChannel";
            this.cmbMeterChannel.Size = new System.Drawing.Size(156, 20);
            this.cmbMeterChannel.TabIndex = 25;
            this.cmbMeterChannel.SelectedIndexChanged += new System.EventHandler(this.cmbMeterChannel_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(37, 35);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(77, 12);
            this.label31.TabIndex = 24;
            this.label31.Text = "仪表输入通道";
            // 
            // btnParamEffect
            // 
            this.btnParamEffect.Enabled = false;
            this.btnParamEffect.Location = new System.Drawing.Point(353, 8);
            this.btnParamEffect.Name = "btnParamEffect";
            this.btnParamEffect.Size = new System.Drawing.Size(65, 23);
            this.btnParamEffect.TabIndex = 18;
            this.btnParamEffect.Text = "立即生效";
            this.btnParamEffect.UseVisualStyleBackColor = true;
            this.btnParamEffect.Click += new System.EventHandler(this.btnParamEffect_Click);
            // 
            // richTextBoxOutput
            // 
            this.richTextBoxOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxOutput.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxOutput.Location = new System.Drawing.Point(14, 360);
            this.richTextBoxOutput.Name = "richTextBoxOutput";
            this.richTextBoxOutput.ReadOnly = true;
            this.richTextBoxOutput.Size = new System.Drawing.Size(589, 127);
            this.richTextBoxOutput.TabIndex = 19;
            this.richTextBoxOutput.Text = "";
            this.richTextBoxOutput.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.richTextBoxOutput_MouseDoubleClick);
            // 
            // gbBar
            // 
            this.gbBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbBar.Controls.Add(this.lblMeterDeviceName);
            this.gbBar.Controls.Add(this.label6);
            this.gbBar.Controls.Add(this.lblAdDeviceName);
            this.gbBar.Controls.Add(this.label3);
            this.gbBar.Controls.Add(this.rb10V);
            this.gbBar.Controls.Add(this.rb5V);
            this.gbBar.Controls.Add(this.rb20mA);
            this.gbBar.Enabled = false;
            this.gbBar.Location = new System.Drawing.Point(14, 30);
            this.gbBar.Name = "gbBar";
            this.gbBar.Size = new System.Drawing.Size(589, 40);
            this.gbBar.TabIndex = 24;
            this.gbBar.TabStop = false;
            // 
            // lblMeterDeviceName
            // 
            this.lblMeterDeviceName.AutoSize = true;
            this.lblMeterDeviceName.ForeColor = System.Drawing.Color.Blue;
            this.lblMeterDeviceName.Location = new System.Drawing.Point(279, 18);
            this.lblMeterDeviceName.Name = "lblMeterDeviceName";
            this.lblMeterDeviceName.Size = new System.Drawing.Size(29, 12);
            this.lblMeterDeviceName.TabIndex = 32;
            this.lblMeterDeviceName.Text = "[空]";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(200, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 31;
            this.label6.Text = "仪表设备名称：";
            // 
            // lblAdDeviceName
            // 
            this.lblAdDeviceName.AutoSize = true;
            this.lblAdDeviceName.ForeColor = System.Drawing.Color.Blue;
            this.lblAdDeviceName.Location = new System.Drawing.Point(83, 18);
            this.lblAdDeviceName.Name = "lblAdDeviceName";
            this.lblAdDeviceName.Size = new System.Drawing.Size(29, 12);
            this.lblAdDeviceName.TabIndex = 30;
            this.lblAdDeviceName.Text = "[空]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "AD设备名称：";
            // 
            // rb10V
            // 
            this.rb10V.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb10V.AutoSize = true;
            this.rb10V.Location = new System.Drawing.Point(526, 16);
            this.rb10V.Name = "rb10V";
            this.rb10V.Size = new System.Drawing.Size(53, 16);
            this.rb10V.TabIndex = 28;
            this.rb10V.Text = "0-10V";
            this.rb10V.UseVisualStyleBackColor = true;
            this.rb10V.CheckedChanged += new System.EventHandler(this.rb10V_CheckedChanged);
            // 
            // rb5V
            // 
            this.rb5V.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb5V.AutoSize = true;
            this.rb5V.Location = new System.Drawing.Point(469, 16);
            this.rb5V.Name = "rb5V";
            this.rb5V.Size = new System.Drawing.Size(47, 16);
            this.rb5V.TabIndex = 27;
            this.rb5V.Text = "0-5V";
            this.rb5V.UseVisualStyleBackColor = true;
            this.rb5V.CheckedChanged += new System.EventHandler(this.rb5V_CheckedChanged);
            // 
            // rb20mA
            // 
            this.rb20mA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb20mA.AutoSize = true;
            this.rb20mA.Checked = true;
            this.rb20mA.Location = new System.Drawing.Point(404, 16);
            this.rb20mA.Name = "rb20mA";
            this.rb20mA.Size = new System.Drawing.Size(59, 16);
            this.rb20mA.TabIndex = 26;
            this.rb20mA.TabStop = true;
            this.rb20mA.Text = "4-20mA";
            this.rb20mA.UseVisualStyleBackColor = true;
            this.rb20mA.CheckedChanged += new System.EventHandler(this.rb20mA_CheckedChanged);
            // 
            // btnParamRestore
            // 
            this.btnParamRestore.Enabled = false;
            this.btnParamRestore.Location = new System.Drawing.Point(424, 8);
            this.btnParamRestore.Name = "btnParamRestore";
            this.btnParamRestore.Size = new System.Drawing.Size(79, 23);
            this.btnParamRestore.TabIndex = 25;
            this.btnParamRestore.Text = "恢复默认值";
            this.btnParamRestore.UseVisualStyleBackColor = true;
            this.btnParamRestore.Click += new System.EventHandler(this.btnParamRestore_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 519);
            this.Controls.Add(this.btnParamRestore);
            this.Controls.Add(this.gbBar);
            this.Controls.Add(this.richTextBoxOutput);
            this.Controls.Add(this.btnParamEffect);
            this.Controls.Add(this.tcBar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnPing);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDevice);
            this.Controls.Add(this.comboBoxTransport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "YFIOs-硬件校准";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tcBar.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.gbBar.ResumeLayout(false);
            this.gbBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxTransport;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPing;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssInfo;
        private System.Windows.Forms.Timer tmrScan;
        private System.Windows.Forms.ToolStripStatusLabel tssConfig;
        private System.Windows.Forms.TabControl tcBar;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button btnParamEffect;
        private System.Windows.Forms.RichTextBox richTextBoxOutput;
        private System.Windows.Forms.GroupBox gbBar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rb10V;
        private System.Windows.Forms.RadioButton rb5V;
        private System.Windows.Forms.RadioButton rb20mA;
        private System.Windows.Forms.TextBox txtADB;
        private System.Windows.Forms.TextBox txtADValue;
        private System.Windows.Forms.TextBox txtADA;
        private System.Windows.Forms.TextBox txtADX2;
        private System.Windows.Forms.TextBox txtADRaw;
        private System.Windows.Forms.TextBox txtADX1;
        private System.Windows.Forms.Button btnADSave;
        private System.Windows.Forms.Button btnADLoad;
        private System.Windows.Forms.Button btnADCalculation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnADX2;
        private System.Windows.Forms.Label lblMaxValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnADX1;
        private System.Windows.Forms.Label lblMinValue;
        private System.Windows.Forms.ComboBox cmbADChannel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMeterRaw;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Button btnMeterSave;
        private System.Windows.Forms.Button btnMeterLoad;
        private System.Windows.Forms.TextBox txtMeterValue;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtMeterMaxValue;
        private System.Windows.Forms.Label lblMaxRange;
        private System.Windows.Forms.TextBox txtMeterMinValue;
        private System.Windows.Forms.Label lblMinRange;
        private System.Windows.Forms.ComboBox cmbMeterChannel;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnParamRestore;
        private System.Windows.Forms.Label lblAdDeviceName;
        private System.Windows.Forms.Label lblMeterDeviceName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblAdName;
    }
}
