namespace JaldeDor
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.Label lblFlag;
        private System.Windows.Forms.PictureBox picFlag;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Timer tmrPortScan;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gpBox;
        private System.Windows.Forms.ComboBox cmbDataType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbDataArea;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.ListView lvItem;
        private System.Windows.Forms.ColumnHeader clhAddr;
        private System.Windows.Forms.ColumnHeader clhValue;
        private System.Windows.Forms.ColumnHeader clhType;
        private System.Windows.Forms.ColumnHeader clhName;
        private System.Windows.Forms.TextBox txtDataAddr;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel tssInfo;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmSave;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmAbout;
        private System.Windows.Forms.ToolStrip tsButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscDeviceAddr;
        private System.Windows.Forms.ComboBox cmbByteOrder;
        private System.Windows.Forms.ColumnHeader clhByteOrder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUP;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmNew;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripMenuItem tsmSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmJaldeDor;
        private System.Windows.Forms.ToolStripMenuItem tsmJaldeDorIoT;
        private System.Windows.Forms.ToolStripMenuItem tsmJalteza;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox picIBit16;
        private System.Windows.Forms.PictureBox picIBit15;
        private System.Windows.Forms.PictureBox picIBit14;
        private System.Windows.Forms.PictureBox picIBit13;
        private System.Windows.Forms.PictureBox picIBit12;
        private System.Windows.Forms.PictureBox picIBit11;
        private System.Windows.Forms.PictureBox picIBit10;
        private System.Windows.Forms.PictureBox picIBit09;
        private System.Windows.Forms.PictureBox picIBit08;
        private System.Windows.Forms.PictureBox picIBit07;
        private System.Windows.Forms.PictureBox picIBit06;
        private System.Windows.Forms.PictureBox picIBit05;
        private System.Windows.Forms.PictureBox picIBit04;
        private System.Windows.Forms.PictureBox picIBit03;
        private System.Windows.Forms.PictureBox picIBit02;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox picIBit01;
        private System.Windows.Forms.PictureBox picOBit16;
        private System.Windows.Forms.PictureBox picOBit15;
        private System.Windows.Forms.PictureBox picOBit14;
        private System.Windows.Forms.PictureBox picOBit13;
        private System.Windows.Forms.PictureBox picOBit12;
        private System.Windows.Forms.PictureBox picOBit11;
        private System.Windows.Forms.PictureBox picOBit10;
        private System.Windows.Forms.PictureBox picOBit09;
        private System.Windows.Forms.PictureBox picOBit08;
        private System.Windows.Forms.PictureBox picOBit07;
        private System.Windows.Forms.PictureBox picOBit06;
        private System.Windows.Forms.PictureBox picOBit05;
        private System.Windows.Forms.PictureBox picOBit04;
        private System.Windows.Forms.PictureBox picOBit03;
        private System.Windows.Forms.PictureBox picOBit02;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox picOBit01;
        private System.Windows.Forms.ToolStripMenuItem tsmFile01;
        private System.Windows.Forms.ToolStripMenuItem tsmFile02;
        private System.Windows.Forms.ToolStripMenuItem tsmFile03;
        private System.Windows.Forms.ToolStripMenuItem tsmFile04;
        private System.Windows.Forms.ToolStripSeparator tssFile;
        private System.Windows.Forms.ToolStripComboBox tscCRCByteOrder;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbDataParser;
        private System.Windows.Forms.TrackBar tbTrack;
        private System.Windows.Forms.TextBox txtChangeValue;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbChangeType;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ColumnHeader clhRowValue;
        private System.Windows.Forms.ColumnHeader clhChangeType;
        private System.Windows.Forms.ColumnHeader clhChangeValue;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.ColumnHeader clhMin;
        private System.Windows.Forms.ColumnHeader clhMax;
        private System.Windows.Forms.TextBox txtIdentifier;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ColumnHeader clhIdentifier;
        private System.Windows.Forms.ComboBox cmbScanTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ColumnHeader clhScanTime;
        private System.Windows.Forms.CheckBox chkFloat;
        private System.Windows.Forms.ToolStripButton tsmWXGZH;
        private System.Windows.Forms.ComboBox cmbMDValue;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.lblFlag = new System.Windows.Forms.Label();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.tmrPortScan = new System.Windows.Forms.Timer(this.components);
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gpBox = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbMDValue = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.chkFloat = new System.Windows.Forms.CheckBox();
            this.cmbScanTime = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtIdentifier = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.txtChangeValue = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbChangeType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.picIBit16 = new System.Windows.Forms.PictureBox();
            this.picIBit15 = new System.Windows.Forms.PictureBox();
            this.picIBit14 = new System.Windows.Forms.PictureBox();
            this.picIBit13 = new System.Windows.Forms.PictureBox();
            this.picIBit12 = new System.Windows.Forms.PictureBox();
            this.picIBit11 = new System.Windows.Forms.PictureBox();
            this.picIBit10 = new System.Windows.Forms.PictureBox();
            this.picIBit09 = new System.Windows.Forms.PictureBox();
            this.picIBit08 = new System.Windows.Forms.PictureBox();
            this.picIBit07 = new System.Windows.Forms.PictureBox();
            this.picIBit06 = new System.Windows.Forms.PictureBox();
            this.picIBit05 = new System.Windows.Forms.PictureBox();
            this.picIBit04 = new System.Windows.Forms.PictureBox();
            this.picIBit03 = new System.Windows.Forms.PictureBox();
            this.picIBit02 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.picIBit01 = new System.Windows.Forms.PictureBox();
            this.picOBit16 = new System.Windows.Forms.PictureBox();
            this.picOBit15 = new System.Windows.Forms.PictureBox();
            this.picOBit14 = new System.Windows.Forms.PictureBox();
            this.picOBit13 = new System.Windows.Forms.PictureBox();
            this.picOBit12 = new System.Windows.Forms.PictureBox();
            this.picOBit11 = new System.Windows.Forms.PictureBox();
            this.picOBit10 = new System.Windows.Forms.PictureBox();
            this.picOBit09 = new System.Windows.Forms.PictureBox();
            this.picOBit08 = new System.Windows.Forms.PictureBox();
            this.picOBit07 = new System.Windows.Forms.PictureBox();
            this.picOBit06 = new System.Windows.Forms.PictureBox();
            this.picOBit05 = new System.Windows.Forms.PictureBox();
            this.picOBit04 = new System.Windows.Forms.PictureBox();
            this.picOBit03 = new System.Windows.Forms.PictureBox();
            this.picOBit02 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.picOBit01 = new System.Windows.Forms.PictureBox();
            this.cmbDataParser = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUP = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbByteOrder = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDataAddr = new System.Windows.Forms.TextBox();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDataArea = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lvItem = new System.Windows.Forms.ListView();
            this.clhIdentifier = new System.Windows.Forms.ColumnHeader();
            this.clhName = new System.Windows.Forms.ColumnHeader();
            this.clhValue = new System.Windows.Forms.ColumnHeader();
            this.clhMin = new System.Windows.Forms.ColumnHeader();
            this.clhMax = new System.Windows.Forms.ColumnHeader();
            this.clhChangeType = new System.Windows.Forms.ColumnHeader();
            this.clhScanTime = new System.Windows.Forms.ColumnHeader();
            this.clhChangeValue = new System.Windows.Forms.ColumnHeader();
            this.clhAddr = new System.Windows.Forms.ColumnHeader();
            this.clhType = new System.Windows.Forms.ColumnHeader();
            this.clhRowValue = new System.Windows.Forms.ColumnHeader();
            this.clhByteOrder = new System.Windows.Forms.ColumnHeader();
            this.tbTrack = new System.Windows.Forms.TrackBar();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tssInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFile01 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFile02 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFile03 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFile04 = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFile = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmJaldeDor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsButton = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscDeviceAddr = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tscCRCByteOrder = new System.Windows.Forms.ToolStripComboBox();
            this.tsmJaldeDorIoT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmJalteza = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWXGZH = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrack)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tsButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbPortName
            // 
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Location = new System.Drawing.Point(69, 22);
            this.cmbPortName.Name = "cmbPortName";
            this.cmbPortName.Size = new System.Drawing.Size(104, 20);
            this.cmbPortName.TabIndex = 6;
            // 
            // lblFlag
            // 
            this.lblFlag.AutoSize = true;
            this.lblFlag.Location = new System.Drawing.Point(15, 26);
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Size = new System.Drawing.Size(53, 12);
            this.lblFlag.TabIndex = 7;
            this.lblFlag.Text = "设备端口";
            // 
            // picFlag
            // 
            this.picFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picFlag.BackColor = System.Drawing.Color.Red;
            this.picFlag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFlag.Location = new System.Drawing.Point(732, 24);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(11, 9);
            this.picFlag.TabIndex = 9;
            this.picFlag.TabStop = false;
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Location = new System.Drawing.Point(671, 19);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(78, 27);
            this.btnOpen.TabIndex = 8;
            this.btnOpen.Text = "打开";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // tmrPortScan
            // 
            this.tmrPortScan.Interval = 1000;
            this.tmrPortScan.Tick += new System.EventHandler(this.tmrPortScan_Tick);
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaudRate.Location = new System.Drawing.Point(238, 22);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(68, 20);
            this.cmbBaudRate.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(178, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "波特率";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "1.5"});
            this.cmbStopBits.Location = new System.Drawing.Point(570, 22);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(56, 20);
            this.cmbStopBits.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(525, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "停止位";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Items.AddRange(new object[] {
            "7",
            "8"});
            this.cmbDataBits.Location = new System.Drawing.Point(465, 22);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(53, 20);
            this.cmbDataBits.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(422, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "数据位";
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.cmbParity.Location = new System.Drawing.Point(355, 22);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(60, 20);
            this.cmbParity.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(310, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "校验位";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblFlag);
            this.groupBox1.Controls.Add(this.cmbParity);
            this.groupBox1.Controls.Add(this.cmbPortName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbDataBits);
            this.groupBox1.Controls.Add(this.picFlag);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbStopBits);
            this.groupBox1.Controls.Add(this.cmbBaudRate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnOpen);
            this.groupBox1.Location = new System.Drawing.Point(3, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(765, 57);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // gpBox
            // 
            this.gpBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpBox.Controls.Add(this.label20);
            this.gpBox.Controls.Add(this.cmbMDValue);
            this.gpBox.Controls.Add(this.label19);
            this.gpBox.Controls.Add(this.chkFloat);
            this.gpBox.Controls.Add(this.cmbScanTime);
            this.gpBox.Controls.Add(this.label8);
            this.gpBox.Controls.Add(this.txtIdentifier);
            this.gpBox.Controls.Add(this.label18);
            this.gpBox.Controls.Add(this.txtMax);
            this.gpBox.Controls.Add(this.txtMin);
            this.gpBox.Controls.Add(this.txtChangeValue);
            this.gpBox.Controls.Add(this.label17);
            this.gpBox.Controls.Add(this.cmbChangeType);
            this.gpBox.Controls.Add(this.label15);
            this.gpBox.Controls.Add(this.label13);
            this.gpBox.Controls.Add(this.label14);
            this.gpBox.Controls.Add(this.picIBit16);
            this.gpBox.Controls.Add(this.picIBit15);
            this.gpBox.Controls.Add(this.picIBit14);
            this.gpBox.Controls.Add(this.picIBit13);
            this.gpBox.Controls.Add(this.picIBit12);
            this.gpBox.Controls.Add(this.picIBit11);
            this.gpBox.Controls.Add(this.picIBit10);
            this.gpBox.Controls.Add(this.picIBit09);
            this.gpBox.Controls.Add(this.picIBit08);
            this.gpBox.Controls.Add(this.picIBit07);
            this.gpBox.Controls.Add(this.picIBit06);
            this.gpBox.Controls.Add(this.picIBit05);
            this.gpBox.Controls.Add(this.picIBit04);
            this.gpBox.Controls.Add(this.picIBit03);
            this.gpBox.Controls.Add(this.picIBit02);
            this.gpBox.Controls.Add(this.label12);
            this.gpBox.Controls.Add(this.picIBit01);
            this.gpBox.Controls.Add(this.picOBit16);
            this.gpBox.Controls.Add(this.picOBit15);
            this.gpBox.Controls.Add(this.picOBit14);
            this.gpBox.Controls.Add(this.picOBit13);
            this.gpBox.Controls.Add(this.picOBit12);
            this.gpBox.Controls.Add(this.picOBit11);
            this.gpBox.Controls.Add(this.picOBit10);
            this.gpBox.Controls.Add(this.picOBit09);
            this.gpBox.Controls.Add(this.picOBit08);
            this.gpBox.Controls.Add(this.picOBit07);
            this.gpBox.Controls.Add(this.picOBit06);
            this.gpBox.Controls.Add(this.picOBit05);
            this.gpBox.Controls.Add(this.picOBit04);
            this.gpBox.Controls.Add(this.picOBit03);
            this.gpBox.Controls.Add(this.picOBit02);
            this.gpBox.Controls.Add(this.label11);
            this.gpBox.Controls.Add(this.picOBit01);
            this.gpBox.Controls.Add(this.cmbDataParser);
            this.gpBox.Controls.Add(this.label10);
            this.gpBox.Controls.Add(this.btnUpdate);
            this.gpBox.Controls.Add(this.txtName);
            this.gpBox.Controls.Add(this.label9);
            this.gpBox.Controls.Add(this.btnClear);
            this.gpBox.Controls.Add(this.txtInfo);
            this.gpBox.Controls.Add(this.txtInput);
            this.gpBox.Controls.Add(this.btnDown);
            this.gpBox.Controls.Add(this.btnUP);
            this.gpBox.Controls.Add(this.btnDel);
            this.gpBox.Controls.Add(this.btnAdd);
            this.gpBox.Controls.Add(this.cmbByteOrder);
            this.gpBox.Controls.Add(this.label7);
            this.gpBox.Controls.Add(this.txtDataAddr);
            this.gpBox.Controls.Add(this.cmbDataType);
            this.gpBox.Controls.Add(this.label6);
            this.gpBox.Controls.Add(this.label5);
            this.gpBox.Controls.Add(this.cmbDataArea);
            this.gpBox.Controls.Add(this.label16);
            this.gpBox.Controls.Add(this.lvItem);
            this.gpBox.Controls.Add(this.tbTrack);
            this.gpBox.Location = new System.Drawing.Point(3, 101);
            this.gpBox.Name = "gpBox";
            this.gpBox.Size = new System.Drawing.Size(765, 435);
            this.gpBox.TabIndex = 19;
            this.gpBox.TabStop = false;
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.BackColor = System.Drawing.Color.Silver;
            this.label20.Location = new System.Drawing.Point(15, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(730, 1);
            this.label20.TabIndex = 118;
            // 
            // cmbMDValue
            // 
            this.cmbMDValue.FormattingEnabled = true;
            this.cmbMDValue.Items.AddRange(new object[] {
            "10",
            "100",
            "1000"});
            this.cmbMDValue.Location = new System.Drawing.Point(633, 53);
            this.cmbMDValue.Name = "cmbMDValue";
            this.cmbMDValue.Size = new System.Drawing.Size(110, 20);
            this.cmbMDValue.TabIndex = 117;
            this.cmbMDValue.Text = "10";
            this.cmbMDValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnlyNum_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(567, 57);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 12);
            this.label19.TabIndex = 116;
            this.label19.Text = "乘数/除数";
            // 
            // chkFloat
            // 
            this.chkFloat.AutoSize = true;
            this.chkFloat.Checked = true;
            this.chkFloat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFloat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkFloat.Location = new System.Drawing.Point(690, 310);
            this.chkFloat.Name = "chkFloat";
            this.chkFloat.Size = new System.Drawing.Size(60, 16);
            this.chkFloat.TabIndex = 115;
            this.chkFloat.Text = "浮点型";
            this.chkFloat.UseVisualStyleBackColor = true;
            this.chkFloat.Visible = false;
            // 
            // cmbScanTime
            // 
            this.cmbScanTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScanTime.FormattingEnabled = true;
            this.cmbScanTime.Items.AddRange(new object[] {
            "200毫秒",
            "600毫秒",
            "1秒",
            "3秒",
            "5秒",
            "10秒",
            "15秒",
            "30秒",
            "1分",
            "3分",
            "5分",
            "10分",
            "15分",
            "30分",
            "1小时",
            "2小时"});
            this.cmbScanTime.Location = new System.Drawing.Point(236, 81);
            this.cmbScanTime.Name = "cmbScanTime";
            this.cmbScanTime.Size = new System.Drawing.Size(126, 20);
            this.cmbScanTime.TabIndex = 114;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(178, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 113;
            this.label8.Text = "变化间隔";
            // 
            // txtIdentifier
            // 
            this.txtIdentifier.Location = new System.Drawing.Point(68, 54);
            this.txtIdentifier.MaxLength = 32;
            this.txtIdentifier.Name = "txtIdentifier";
            this.txtIdentifier.Size = new System.Drawing.Size(105, 21);
            this.txtIdentifier.TabIndex = 112;
            this.txtIdentifier.Text = "T";
            this.txtIdentifier.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(14, 58);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 111;
            this.label18.Text = "变量标识";
            // 
            // txtMax
            // 
            this.txtMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMax.Location = new System.Drawing.Point(682, 109);
            this.txtMax.MaxLength = 32;
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(63, 21);
            this.txtMax.TabIndex = 110;
            this.txtMax.Text = "100";
            this.txtMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnlyNum_KeyPress);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(13, 109);
            this.txtMin.MaxLength = 32;
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(61, 21);
            this.txtMin.TabIndex = 109;
            this.txtMin.Text = "0";
            this.txtMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOnlyNum_KeyPress);
            // 
            // txtChangeValue
            // 
            this.txtChangeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChangeValue.Location = new System.Drawing.Point(429, 81);
            this.txtChangeValue.MaxLength = 32768;
            this.txtChangeValue.Name = "txtChangeValue";
            this.txtChangeValue.Size = new System.Drawing.Size(314, 21);
            this.txtChangeValue.TabIndex = 108;
            this.txtChangeValue.Text = "0.1";
            this.txtChangeValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(370, 85);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 107;
            this.label17.Text = "变化值";
            // 
            // cmbChangeType
            // 
            this.cmbChangeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChangeType.FormattingEnabled = true;
            this.cmbChangeType.Items.AddRange(new object[] {
            "加(+)",
            "减(-)",
            "数据"});
            this.cmbChangeType.Location = new System.Drawing.Point(68, 81);
            this.cmbChangeType.Name = "cmbChangeType";
            this.cmbChangeType.Size = new System.Drawing.Size(105, 20);
            this.cmbChangeType.TabIndex = 105;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 104;
            this.label15.Text = "变化类型";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(442, 333);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 99;
            this.label13.Text = "开关量输入";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(442, 309);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 98;
            this.label14.Text = "开关量输出";
            // 
            // picIBit16
            // 
            this.picIBit16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit16.BackColor = System.Drawing.Color.Red;
            this.picIBit16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit16.Location = new System.Drawing.Point(413, 331);
            this.picIBit16.Name = "picIBit16";
            this.picIBit16.Size = new System.Drawing.Size(18, 18);
            this.picIBit16.TabIndex = 97;
            this.picIBit16.TabStop = false;
            // 
            // picIBit15
            // 
            this.picIBit15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit15.BackColor = System.Drawing.Color.Red;
            this.picIBit15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit15.Location = new System.Drawing.Point(393, 331);
            this.picIBit15.Name = "picIBit15";
            this.picIBit15.Size = new System.Drawing.Size(18, 18);
            this.picIBit15.TabIndex = 96;
            this.picIBit15.TabStop = false;
            // 
            // picIBit14
            // 
            this.picIBit14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit14.BackColor = System.Drawing.Color.Red;
            this.picIBit14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit14.Location = new System.Drawing.Point(373, 331);
            this.picIBit14.Name = "picIBit14";
            this.picIBit14.Size = new System.Drawing.Size(18, 18);
            this.picIBit14.TabIndex = 95;
            this.picIBit14.TabStop = false;
            // 
            // picIBit13
            // 
            this.picIBit13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit13.BackColor = System.Drawing.Color.Red;
            this.picIBit13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit13.Location = new System.Drawing.Point(353, 331);
            this.picIBit13.Name = "picIBit13";
            this.picIBit13.Size = new System.Drawing.Size(18, 18);
            this.picIBit13.TabIndex = 94;
            this.picIBit13.TabStop = false;
            // 
            // picIBit12
            // 
            this.picIBit12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit12.BackColor = System.Drawing.Color.Red;
            this.picIBit12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit12.Location = new System.Drawing.Point(313, 331);
            this.picIBit12.Name = "picIBit12";
            this.picIBit12.Size = new System.Drawing.Size(18, 18);
            this.picIBit12.TabIndex = 93;
            this.picIBit12.TabStop = false;
            // 
            // picIBit11
            // 
            this.picIBit11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit11.BackColor = System.Drawing.Color.Red;
            this.picIBit11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit11.Location = new System.Drawing.Point(293, 331);
            this.picIBit11.Name = "picIBit11";
            this.picIBit11.Size = new System.Drawing.Size(18, 18);
            this.picIBit11.TabIndex = 92;
            this.picIBit11.TabStop = false;
            // 
            // picIBit10
            // 
            this.picIBit10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit10.BackColor = System.Drawing.Color.Red;
            this.picIBit10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit10.Location = new System.Drawing.Point(273, 331);
            this.picIBit10.Name = "picIBit10";
            this.picIBit10.Size = new System.Drawing.Size(18, 18);
            this.picIBit10.TabIndex = 91;
            this.picIBit10.TabStop = false;
            // 
            // picIBit09
            // 
            this.picIBit09.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit09.BackColor = System.Drawing.Color.Red;
            this.picIBit09.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit09.Location = new System.Drawing.Point(253, 331);
            this.picIBit09.Name = "picIBit09";
            this.picIBit09.Size = new System.Drawing.Size(18, 18);
            this.picIBit09.TabIndex = 90;
            this.picIBit09.TabStop = false;
            // 
            // picIBit08
            // 
            this.picIBit08.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit08.BackColor = System.Drawing.Color.Red;
            this.picIBit08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit08.Location = new System.Drawing.Point(215, 331);
            this.picIBit08.Name = "picIBit08";
            this.picIBit08.Size = new System.Drawing.Size(18, 18);
            this.picIBit08.TabIndex = 89;
            this.picIBit08.TabStop = false;
            // 
            // picIBit07
            // 
            this.picIBit07.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit07.BackColor = System.Drawing.Color.Red;
            this.picIBit07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit07.Location = new System.Drawing.Point(195, 331);
            this.picIBit07.Name = "picIBit07";
            this.picIBit07.Size = new System.Drawing.Size(18, 18);
            this.picIBit07.TabIndex = 88;
            this.picIBit07.TabStop = false;
            // 
            // picIBit06
            // 
            this.picIBit06.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit06.BackColor = System.Drawing.Color.Red;
            this.picIBit06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit06.Location = new System.Drawing.Point(175, 331);
            this.picIBit06.Name = "picIBit06";
            this.picIBit06.Size = new System.Drawing.Size(18, 18);
            this.picIBit06.TabIndex = 87;
            this.picIBit06.TabStop = false;
            // 
            // picIBit05
            // 
            this.picIBit05.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit05.BackColor = System.Drawing.Color.Red;
            this.picIBit05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit05.Location = new System.Drawing.Point(155, 331);
            this.picIBit05.Name = "picIBit05";
            this.picIBit05.Size = new System.Drawing.Size(18, 18);
            this.picIBit05.TabIndex = 86;
            this.picIBit05.TabStop = false;
            // 
            // picIBit04
            // 
            this.picIBit04.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit04.BackColor = System.Drawing.Color.Red;
            this.picIBit04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit04.Location = new System.Drawing.Point(115, 331);
            this.picIBit04.Name = "picIBit04";
            this.picIBit04.Size = new System.Drawing.Size(18, 18);
            this.picIBit04.TabIndex = 85;
            this.picIBit04.TabStop = false;
            // 
            // picIBit03
            // 
            this.picIBit03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit03.BackColor = System.Drawing.Color.Red;
            this.picIBit03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit03.Location = new System.Drawing.Point(95, 331);
            this.picIBit03.Name = "picIBit03";
            this.picIBit03.Size = new System.Drawing.Size(18, 18);
            this.picIBit03.TabIndex = 84;
            this.picIBit03.TabStop = false;
            // 
            // picIBit02
            // 
            this.picIBit02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit02.BackColor = System.Drawing.Color.Red;
            this.picIBit02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit02.Location = new System.Drawing.Point(75, 331);
            this.picIBit02.Name = "picIBit02";
            this.picIBit02.Size = new System.Drawing.Size(18, 18);
            this.picIBit02.TabIndex = 83;
            this.picIBit02.TabStop = false;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 334);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 82;
            this.label12.Text = "10000";
            // 
            // picIBit01
            // 
            this.picIBit01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picIBit01.BackColor = System.Drawing.Color.Red;
            this.picIBit01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIBit01.Location = new System.Drawing.Point(55, 331);
            this.picIBit01.Name = "picIBit01";
            this.picIBit01.Size = new System.Drawing.Size(18, 18);
            this.picIBit01.TabIndex = 81;
            this.picIBit01.TabStop = false;
            this.picIBit01.Tag = "";
            // 
            // picOBit16
            // 
            this.picOBit16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit16.BackColor = System.Drawing.Color.Red;
            this.picOBit16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit16.Location = new System.Drawing.Point(413, 307);
            this.picOBit16.Name = "picOBit16";
            this.picOBit16.Size = new System.Drawing.Size(18, 18);
            this.picOBit16.TabIndex = 80;
            this.picOBit16.TabStop = false;
            // 
            // picOBit15
            // 
            this.picOBit15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit15.BackColor = System.Drawing.Color.Red;
            this.picOBit15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit15.Location = new System.Drawing.Point(393, 307);
            this.picOBit15.Name = "picOBit15";
            this.picOBit15.Size = new System.Drawing.Size(18, 18);
            this.picOBit15.TabIndex = 79;
            this.picOBit15.TabStop = false;
            // 
            // picOBit14
            // 
            this.picOBit14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit14.BackColor = System.Drawing.Color.Red;
            this.picOBit14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit14.Location = new System.Drawing.Point(373, 307);
            this.picOBit14.Name = "picOBit14";
            this.picOBit14.Size = new System.Drawing.Size(18, 18);
            this.picOBit14.TabIndex = 78;
            this.picOBit14.TabStop = false;
            // 
            // picOBit13
            // 
            this.picOBit13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit13.BackColor = System.Drawing.Color.Red;
            this.picOBit13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit13.Location = new System.Drawing.Point(353, 307);
            this.picOBit13.Name = "picOBit13";
            this.picOBit13.Size = new System.Drawing.Size(18, 18);
            this.picOBit13.TabIndex = 77;
            this.picOBit13.TabStop = false;
            // 
            // picOBit12
            // 
            this.picOBit12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit12.BackColor = System.Drawing.Color.Red;
            this.picOBit12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit12.Location = new System.Drawing.Point(313, 307);
            this.picOBit12.Name = "picOBit12";
            this.picOBit12.Size = new System.Drawing.Size(18, 18);
            this.picOBit12.TabIndex = 76;
            this.picOBit12.TabStop = false;
            // 
            // picOBit11
            // 
            this.picOBit11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit11.BackColor = System.Drawing.Color.Red;
            this.picOBit11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit11.Location = new System.Drawing.Point(293, 307);
            this.picOBit11.Name = "picOBit11";
            this.picOBit11.Size = new System.Drawing.Size(18, 18);
            this.picOBit11.TabIndex = 75;
            this.picOBit11.TabStop = false;
            // 
            // picOBit10
            // 
            this.picOBit10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit10.BackColor = System.Drawing.Color.Red;
            this.picOBit10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit10.Location = new System.Drawing.Point(273, 307);
            this.picOBit10.Name = "picOBit10";
            this.picOBit10.Size = new System.Drawing.Size(18, 18);
            this.picOBit10.TabIndex = 74;
            this.picOBit10.TabStop = false;
            // 
            // picOBit09
            // 
            this.picOBit09.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit09.BackColor = System.Drawing.Color.Red;
            this.picOBit09.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit09.Location = new System.Drawing.Point(253, 307);
            this.picOBit09.Name = "picOBit09";
            this.picOBit09.Size = new System.Drawing.Size(18, 18);
            this.picOBit09.TabIndex = 73;
            this.picOBit09.TabStop = false;
            // 
            // picOBit08
            // 
            this.picOBit08.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit08.BackColor = System.Drawing.Color.Red;
            this.picOBit08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit08.Location = new System.Drawing.Point(215, 307);
            this.picOBit08.Name = "picOBit08";
            this.picOBit08.Size = new System.Drawing.Size(18, 18);
            this.picOBit08.TabIndex = 72;
            this.picOBit08.TabStop = false;
            // 
            // picOBit07
            // 
            this.picOBit07.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit07.BackColor = System.Drawing.Color.Red;
            this.picOBit07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit07.Location = new System.Drawing.Point(195, 307);
            this.picOBit07.Name = "picOBit07";
            this.picOBit07.Size = new System.Drawing.Size(18, 18);
            this.picOBit07.TabIndex = 71;
            this.picOBit07.TabStop = false;
            // 
            // picOBit06
            // 
            this.picOBit06.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit06.BackColor = System.Drawing.Color.Red;
            this.picOBit06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit06.Location = new System.Drawing.Point(175, 307);
            this.picOBit06.Name = "picOBit06";
            this.picOBit06.Size = new System.Drawing.Size(18, 18);
            this.picOBit06.TabIndex = 70;
            this.picOBit06.TabStop = false;
            // 
            // picOBit05
            // 
            this.picOBit05.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit05.BackColor = System.Drawing.Color.Red;
            this.picOBit05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit05.Location = new System.Drawing.Point(155, 307);
            this.picOBit05.Name = "picOBit05";
            this.picOBit05.Size = new System.Drawing.Size(18, 18);
            this.picOBit05.TabIndex = 69;
            this.picOBit05.TabStop = false;
            // 
            // picOBit04
            // 
            this.picOBit04.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit04.BackColor = System.Drawing.Color.Red;
            this.picOBit04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit04.Location = new System.Drawing.Point(115, 307);
            this.picOBit04.Name = "picOBit04";
            this.picOBit04.Size = new System.Drawing.Size(18, 18);
            this.picOBit04.TabIndex = 68;
            this.picOBit04.TabStop = false;
            // 
            // picOBit03
            // 
            this.picOBit03.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit03.BackColor = System.Drawing.Color.Red;
            this.picOBit03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit03.Location = new System.Drawing.Point(95, 307);
            this.picOBit03.Name = "picOBit03";
            this.picOBit03.Size = new System.Drawing.Size(18, 18);
            this.picOBit03.TabIndex = 67;
            this.picOBit03.TabStop = false;
            // 
            // picOBit02
            // 
            this.picOBit02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit02.BackColor = System.Drawing.Color.Red;
            this.picOBit02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit02.Location = new System.Drawing.Point(75, 307);
            this.picOBit02.Name = "picOBit02";
            this.picOBit02.Size = new System.Drawing.Size(18, 18);
            this.picOBit02.TabIndex = 66;
            this.picOBit02.TabStop = false;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 310);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 65;
            this.label11.Text = "00000";
            // 
            // picOBit01
            // 
            this.picOBit01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picOBit01.BackColor = System.Drawing.Color.Red;
            this.picOBit01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOBit01.Location = new System.Drawing.Point(55, 307);
            this.picOBit01.Name = "picOBit01";
            this.picOBit01.Size = new System.Drawing.Size(18, 18);
            this.picOBit01.TabIndex = 64;
            this.picOBit01.TabStop = false;
            // 
            // cmbDataParser
            // 
            this.cmbDataParser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataParser.FormattingEnabled = true;
            this.cmbDataParser.Items.AddRange(new object[] {
            "[None]",
            "乘(×)",
            "除(÷)"});
            this.cmbDataParser.Location = new System.Drawing.Point(429, 53);
            this.cmbDataParser.Name = "cmbDataParser";
            this.cmbDataParser.Size = new System.Drawing.Size(132, 20);
            this.cmbDataParser.TabIndex = 62;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(369, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 61;
            this.label10.Text = "变量处理";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(697, 206);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(53, 27);
            this.btnUpdate.TabIndex = 60;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(236, 53);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(126, 21);
            this.txtName.TabIndex = 59;
            this.txtName.Text = "温度";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(179, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 58;
            this.label9.Text = "变量名称";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(696, 396);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(53, 27);
            this.btnClear.TabIndex = 57;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.txtInfo.Location = new System.Drawing.Point(13, 357);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(674, 66);
            this.txtInfo.TabIndex = 0;
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(364, 206);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(100, 21);
            this.txtInput.TabIndex = 54;
            this.txtInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtInput.Visible = false;
            this.txtInput.Leave += new System.EventHandler(this.txtInput_Leave);
            this.txtInput.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtInput_PreviewKeyDown);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(697, 272);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(53, 27);
            this.btnDown.TabIndex = 52;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUP
            // 
            this.btnUP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUP.Location = new System.Drawing.Point(697, 239);
            this.btnUP.Name = "btnUP";
            this.btnUP.Size = new System.Drawing.Size(53, 27);
            this.btnUP.TabIndex = 51;
            this.btnUP.Text = "上移";
            this.btnUP.UseVisualStyleBackColor = true;
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Location = new System.Drawing.Point(697, 173);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(53, 27);
            this.btnDel.TabIndex = 50;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(697, 140);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(53, 27);
            this.btnAdd.TabIndex = 49;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cmbByteOrder
            // 
            this.cmbByteOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbByteOrder.FormattingEnabled = true;
            this.cmbByteOrder.Location = new System.Drawing.Point(633, 15);
            this.cmbByteOrder.Name = "cmbByteOrder";
            this.cmbByteOrder.Size = new System.Drawing.Size(111, 20);
            this.cmbByteOrder.TabIndex = 43;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(574, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 42;
            this.label7.Text = "字节顺序";
            // 
            // txtDataAddr
            // 
            this.txtDataAddr.Location = new System.Drawing.Point(68, 15);
            this.txtDataAddr.MaxLength = 32;
            this.txtDataAddr.Name = "txtDataAddr";
            this.txtDataAddr.Size = new System.Drawing.Size(105, 21);
            this.txtDataAddr.TabIndex = 40;
            this.txtDataAddr.Text = "0";
            this.txtDataAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDataAddr_KeyPress);
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            "Int16",
            "UInt16",
            "Int32",
            "UInt32",
            "Float"});
            this.cmbDataType.Location = new System.Drawing.Point(429, 15);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(132, 20);
            this.cmbDataType.TabIndex = 39;
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(369, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 38;
            this.label6.Text = "数据类型";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 37;
            this.label5.Text = "数据地址";
            // 
            // cmbDataArea
            // 
            this.cmbDataArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataArea.FormattingEnabled = true;
            this.cmbDataArea.Items.AddRange(new object[] {
            "模拟量输入(30000)",
            "保持寄存器(40000)"});
            this.cmbDataArea.Location = new System.Drawing.Point(236, 15);
            this.cmbDataArea.Name = "cmbDataArea";
            this.cmbDataArea.Size = new System.Drawing.Size(126, 20);
            this.cmbDataArea.TabIndex = 36;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(179, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 34;
            this.label16.Text = "数据区域";
            // 
            // lvItem
            // 
            this.lvItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvItem.CheckBoxes = true;
            this.lvItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhIdentifier,
            this.clhName,
            this.clhValue,
            this.clhMin,
            this.clhMax,
            this.clhChangeType,
            this.clhScanTime,
            this.clhChangeValue,
            this.clhAddr,
            this.clhType,
            this.clhRowValue,
            this.clhByteOrder});
            this.lvItem.FullRowSelect = true;
            this.lvItem.HideSelection = false;
            this.lvItem.Location = new System.Drawing.Point(13, 141);
            this.lvItem.MultiSelect = false;
            this.lvItem.Name = "lvItem";
            this.lvItem.Size = new System.Drawing.Size(674, 157);
            this.lvItem.TabIndex = 53;
            this.lvItem.UseCompatibleStateImageBehavior = false;
            this.lvItem.View = System.Windows.Forms.View.Details;
            this.lvItem.SizeChanged += new System.EventHandler(this.lvItem_SizeChanged);
            this.lvItem.DoubleClick += new System.EventHandler(this.lvItem_DoubleClick);
            this.lvItem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvItem_MouseClick);
            // 
            // clhIdentifier
            // 
            this.clhIdentifier.Text = "数据标识";
            // 
            // clhName
            // 
            this.clhName.Text = "数据名称";
            this.clhName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // clhValue
            // 
            this.clhValue.Text = "数据值";
            this.clhValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.clhValue.Width = 80;
            // 
            // clhMin
            // 
            this.clhMin.Text = "最小值";
            this.clhMin.Width = 50;
            // 
            // clhMax
            // 
            this.clhMax.Text = "最大值";
            this.clhMax.Width = 50;
            // 
            // clhChangeType
            // 
            this.clhChangeType.Text = "变化类型";
            // 
            // clhScanTime
            // 
            this.clhScanTime.Text = "间隔";
            this.clhScanTime.Width = 40;
            // 
            // clhChangeValue
            // 
            this.clhChangeValue.Text = "变化值";
            this.clhChangeValue.Width = 50;
            // 
            // clhAddr
            // 
            this.clhAddr.Text = "数据地址";
            // 
            // clhType
            // 
            this.clhType.Text = "类型";
            this.clhType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.clhType.Width = 50;
            // 
            // clhRowValue
            // 
            this.clhRowValue.Text = "原始数据";
            // 
            // clhByteOrder
            // 
            this.clhByteOrder.Text = "字节序";
            this.clhByteOrder.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.clhByteOrder.Width = 48;
            // 
            // tbTrack
            // 
            this.tbTrack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTrack.Location = new System.Drawing.Point(75, 107);
            this.tbTrack.Maximum = 100;
            this.tbTrack.Name = "tbTrack";
            this.tbTrack.Size = new System.Drawing.Size(606, 45);
            this.tbTrack.TabIndex = 100;
            this.tbTrack.Scroll += new System.EventHandler(this.tbTrack_Scroll);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssInfo});
            this.statusStrip.Location = new System.Drawing.Point(0, 539);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(784, 22);
            this.statusStrip.TabIndex = 20;
            this.statusStrip.Text = "statusStrip1";
            // 
            // tssInfo
            // 
            this.tssInfo.Name = "tssInfo";
            this.tssInfo.Size = new System.Drawing.Size(35, 17);
            this.tssInfo.Text = "就绪.";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fsmFile,
            this.帮助HToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 25);
            this.menuStrip1.TabIndex = 21;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fsmFile
            // 
            this.fsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmNew,
            this.tsmOpen,
            this.tsmSave,
            this.tsmSaveAs,
            this.toolStripMenuItem1,
            this.tsmFile01,
            this.tsmFile02,
            this.tsmFile03,
            this.tsmFile04,
            this.tssFile,
            this.tsmExit});
            this.fsmFile.Name = "fsmFile";
            this.fsmFile.Size = new System.Drawing.Size(58, 21);
            this.fsmFile.Text = "文件(&F)";
            // 
            // tsmNew
            // 
            this.tsmNew.Name = "tsmNew";
            this.tsmNew.Size = new System.Drawing.Size(118, 22);
            this.tsmNew.Text = "新建(&N)";
            this.tsmNew.Click += new System.EventHandler(this.tsmNew_Click);
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            this.tsmOpen.Size = new System.Drawing.Size(118, 22);
            this.tsmOpen.Text = "打开(&O)";
            this.tsmOpen.Click += new System.EventHandler(this.tsmOpen_Click);
            // 
            // tsmSave
            // 
            this.tsmSave.Name = "tsmSave";
            this.tsmSave.Size = new System.Drawing.Size(118, 22);
            this.tsmSave.Text = "保存(&S)";
            this.tsmSave.Click += new System.EventHandler(this.tsmSave_Click);
            // 
            // tsmSaveAs
            // 
            this.tsmSaveAs.Name = "tsmSaveAs";
            this.tsmSaveAs.Size = new System.Drawing.Size(118, 22);
            this.tsmSaveAs.Text = "另存为";
            this.tsmSaveAs.Click += new System.EventHandler(this.tsmSaveAs_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(115, 6);
            // 
            // tsmFile01
            // 
            this.tsmFile01.Name = "tsmFile01";
            this.tsmFile01.Size = new System.Drawing.Size(118, 22);
            this.tsmFile01.Text = "File01";
            this.tsmFile01.Visible = false;
            this.tsmFile01.Click += new System.EventHandler(this.tsmFile_Click);
            // 
            // tsmFile02
            // 
            this.tsmFile02.Name = "tsmFile02";
            this.tsmFile02.Size = new System.Drawing.Size(118, 22);
            this.tsmFile02.Text = "File02";
            this.tsmFile02.Visible = false;
            this.tsmFile02.Click += new System.EventHandler(this.tsmFile_Click);
            // 
            // tsmFile03
            // 
            this.tsmFile03.Name = "tsmFile03";
            this.tsmFile03.Size = new System.Drawing.Size(118, 22);
            this.tsmFile03.Text = "File03";
            this.tsmFile03.Visible = false;
            this.tsmFile03.Click += new System.EventHandler(this.tsmFile_Click);
            // 
            // tsmFile04
            // 
            this.tsmFile04.Name = "tsmFile04";
            this.tsmFile04.Size = new System.Drawing.Size(118, 22);
            this.tsmFile04.Text = "File04";
            this.tsmFile04.Visible = false;
            this.tsmFile04.Click += new System.EventHandler(this.tsmFile_Click);
            // 
            // tssFile
            // 
            this.tssFile.Name = "tssFile";
            this.tssFile.Size = new System.Drawing.Size(115, 6);
            this.tssFile.Visible = false;
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(118, 22);
            this.tsmExit.Text = "退出(&X)";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmJaldeDorIoT,
            this.tsmJaldeDor,
            this.tsmJalteza,
            this.toolStripSeparator2,
            this.tsmAbout});
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // tsmJaldeDor
            // 
            this.tsmJaldeDor.Name = "tsmJaldeDor";
            this.tsmJaldeDor.Size = new System.Drawing.Size(160, 22);
            this.tsmJaldeDor.Text = "星河科技官网";
            this.tsmJaldeDor.Click += new System.EventHandler(this.tsmJaldeDor_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // tsmAbout
            // 
            this.tsmAbout.Name = "tsmAbout";
            this.tsmAbout.Size = new System.Drawing.Size(160, 22);
            this.tsmAbout.Text = "关于(&A)";
            this.tsmAbout.Click += new System.EventHandler(this.tsmAbout_Click);
            // 
            // tsButton
            // 
            this.tsButton.Dock = System.Windows.Forms.DockStyle.None;
            this.tsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.tscDeviceAddr,
            this.toolStripLabel2,
            this.tscCRCByteOrder,
            this.tsmWXGZH});
            this.tsButton.Location = new System.Drawing.Point(9, 25);
            this.tsButton.Name = "tsButton";
            this.tsButton.Size = new System.Drawing.Size(662, 25);
            this.tsButton.TabIndex = 22;
            this.tsButton.Text = "toolStrip1";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "新建";
            this.tsbNew.Click += new System.EventHandler(this.tsmNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Text = "打开项目";
            this.tsbOpen.Click += new System.EventHandler(this.tsmOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "保存项目";
            this.tsbSave.Click += new System.EventHandler(this.tsmSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel1.Text = "设备地址";
            // 
            // tscDeviceAddr
            // 
            this.tscDeviceAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscDeviceAddr.Name = "tscDeviceAddr";
            this.tscDeviceAddr.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(68, 22);
            this.toolStripLabel2.Text = "CRC字节序";
            // 
            // tscCRCByteOrder
            // 
            this.tscCRCByteOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscCRCByteOrder.Items.AddRange(new object[] {
            "小端模式(LH)",
            "大端模式(HL)"});
            this.tscCRCByteOrder.Name = "tscCRCByteOrder";
            this.tscCRCByteOrder.Size = new System.Drawing.Size(120, 25);
            this.tscCRCByteOrder.SelectedIndexChanged += new System.EventHandler(this.tscCRCByteOrder_SelectedIndexChanged);
            // 
            // tsmJaldeDorIoT
            // 
            this.tsmJaldeDorIoT.Name = "tsmJaldeDorIoT";
            this.tsmJaldeDorIoT.Size = new System.Drawing.Size(160, 22);
            this.tsmJaldeDorIoT.Text = "星河科技公众号";
            this.tsmJaldeDorIoT.Click += new System.EventHandler(this.tsmJaldeDorIoT_Click);
            // 
            // tsmJalteza
            // 
            this.tsmJalteza.Name = "tsmJalteza";
            this.tsmJalteza.Size = new System.Drawing.Size(160, 22);
            this.tsmJalteza.Text = "星河工作室";
            this.tsmJalteza.Click += new System.EventHandler(this.tsmJalteza_Click);
            // 
            // tsmWXGZH
            // 
            this.tsmWXGZH.BackColor = System.Drawing.Color.Ivory;
            this.tsmWXGZH.Checked = true;
            this.tsmWXGZH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmWXGZH.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmWXGZH.ForeColor = System.Drawing.Color.SteelBlue;
            this.tsmWXGZH.Image = ((System.Drawing.Image)(resources.GetObject("tsmWXGZH.Image")));
            this.tsmWXGZH.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmWXGZH.Name = "tsmWXGZH";
            this.tsmWXGZH.Size = new System.Drawing.Size(252, 22);
            this.tsmWXGZH.Text = "关注星河科技公众号，了解组态式物联网接入";
            this.tsmWXGZH.ToolTipText = "关注星河科技公众号，了解组态式物联网接入";
            this.tsmWXGZH.Click += new System.EventHandler(this.tsmWXGZH_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gpBox);
            this.Controls.Add(this.tsButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmMain";
            this.Text = "星河设备模拟器(Modbus Slave)";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpBox.ResumeLayout(false);
            this.gpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIBit01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOBit01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrack)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tsButton.ResumeLayout(false);
            this.tsButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
