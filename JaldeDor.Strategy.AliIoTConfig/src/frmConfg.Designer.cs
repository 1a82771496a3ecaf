namespace JaldeDor
{
    partial class frmConfg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.btnPasteTriad = new System.Windows.Forms.Button();
            this.chkSystemReset = new System.Windows.Forms.CheckBox();
            this.btnArea = new System.Windows.Forms.Button();
            this.chkForceEthernet = new System.Windows.Forms.CheckBox();
            this.cmbAlinkEmailSize = new System.Windows.Forms.ComboBox();
            this.txtAlinkEvent = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtAlinkEmail = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkChangeUpload = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtScanTime = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbDataFormat = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbConnType = new System.Windows.Forms.ComboBox();
            this.txtDeviceSecret = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNtpServer = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtProductKey = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tsmPriority3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority0 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsPriority = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmPriority7 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigPanelEx2 = new System.Windows.Forms.Panel();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnUpdateIO = new System.Windows.Forms.Button();
            this.txtIOName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.lstSysIO = new System.Windows.Forms.CheckedListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbTopicRoute = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ConfigPanelEx1 = new System.Windows.Forms.Panel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSubPaste = new System.Windows.Forms.Button();
            this.btnSubSave = new System.Windows.Forms.Button();
            this.btnSubLoad = new System.Windows.Forms.Button();
            this.txtIODeviceName = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnSubUpdate = new System.Windows.Forms.Button();
            this.txtSubDeviceKey = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lstSubDevice = new System.Windows.Forms.ListBox();
            this.txtSubDeviceSecret = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSubDeviceName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnSubDel = new System.Windows.Forms.Button();
            this.btnSubAdd = new System.Windows.Forms.Button();
            this.cmsAreaList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ConfigPanelEx3 = new System.Windows.Forms.Panel();
            this.chkAutoFlag = new System.Windows.Forms.CheckBox();
            this.btnDelRouteIO = new System.Windows.Forms.Button();
            this.btnClearRouteIO = new System.Windows.Forms.Button();
            this.lstRouteIO = new System.Windows.Forms.ListBox();
            this.btnImportRouteIO = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtIotInstanceId = new System.Windows.Forms.TextBox();
            this.ConfigPanel.SuspendLayout();
            this.cmsPriority.SuspendLayout();
            this.ConfigPanelEx2.SuspendLayout();
            this.ConfigPanelEx1.SuspendLayout();
            this.ConfigPanelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.txtIotInstanceId);
            this.ConfigPanel.Controls.Add(this.label19);
            this.ConfigPanel.Controls.Add(this.btnPasteTriad);
            this.ConfigPanel.Controls.Add(this.chkSystemReset);
            this.ConfigPanel.Controls.Add(this.btnArea);
            this.ConfigPanel.Controls.Add(this.chkForceEthernet);
            this.ConfigPanel.Controls.Add(this.cmbAlinkEmailSize);
            this.ConfigPanel.Controls.Add(this.txtAlinkEvent);
            this.ConfigPanel.Controls.Add(this.label22);
            this.ConfigPanel.Controls.Add(this.txtAlinkEmail);
            this.ConfigPanel.Controls.Add(this.label18);
            this.ConfigPanel.Controls.Add(this.chkChangeUpload);
            this.ConfigPanel.Controls.Add(this.label14);
            this.ConfigPanel.Controls.Add(this.txtScanTime);
            this.ConfigPanel.Controls.Add(this.label13);
            this.ConfigPanel.Controls.Add(this.cmbDataFormat);
            this.ConfigPanel.Controls.Add(this.label11);
            this.ConfigPanel.Controls.Add(this.label1);
            this.ConfigPanel.Controls.Add(this.cmbConnType);
            this.ConfigPanel.Controls.Add(this.txtDeviceSecret);
            this.ConfigPanel.Controls.Add(this.label10);
            this.ConfigPanel.Controls.Add(this.txtPort);
            this.ConfigPanel.Controls.Add(this.label9);
            this.ConfigPanel.Controls.Add(this.txtNtpServer);
            this.ConfigPanel.Controls.Add(this.label8);
            this.ConfigPanel.Controls.Add(this.label7);
            this.ConfigPanel.Controls.Add(this.label3);
            this.ConfigPanel.Controls.Add(this.txtDeviceName);
            this.ConfigPanel.Controls.Add(this.label6);
            this.ConfigPanel.Controls.Add(this.txtProductKey);
            this.ConfigPanel.Controls.Add(this.label4);
            this.ConfigPanel.Controls.Add(this.txtHostName);
            this.ConfigPanel.Controls.Add(this.label2);
            this.ConfigPanel.Location = new System.Drawing.Point(14, 12);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 202);
            this.ConfigPanel.TabIndex = 3;
            this.ConfigPanel.Tag = "云配置";
            // 
            // btnPasteTriad
            // 
            this.btnPasteTriad.Location = new System.Drawing.Point(229, 9);
            this.btnPasteTriad.Name = "btnPasteTriad";
            this.btnPasteTriad.Size = new System.Drawing.Size(81, 20);
            this.btnPasteTriad.TabIndex = 66;
            this.btnPasteTriad.Text = "粘贴三元组";
            this.btnPasteTriad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPasteTriad.UseVisualStyleBackColor = true;
            this.btnPasteTriad.Click += new System.EventHandler(this.btnPasteTriad_Click);
            // 
            // chkSystemReset
            // 
            this.chkSystemReset.AutoSize = true;
            this.chkSystemReset.Checked = true;
            this.chkSystemReset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSystemReset.Location = new System.Drawing.Point(235, 120);
            this.chkSystemReset.Name = "chkSystemReset";
            this.chkSystemReset.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSystemReset.Size = new System.Drawing.Size(72, 16);
            this.chkSystemReset.TabIndex = 62;
            this.chkSystemReset.Text = "系统复位";
            this.chkSystemReset.UseVisualStyleBackColor = true;
            // 
            // btnArea
            // 
            this.btnArea.Location = new System.Drawing.Point(238, 161);
            this.btnArea.Name = "btnArea";
            this.btnArea.Size = new System.Drawing.Size(81, 20);
            this.btnArea.TabIndex = 61;
            this.btnArea.Text = "华东2(上海)";
            this.btnArea.UseVisualStyleBackColor = true;
            this.btnArea.Visible = false;
            this.btnArea.Click += new System.EventHandler(this.btnArea_Click);
            // 
            // chkForceEthernet
            // 
            this.chkForceEthernet.AutoSize = true;
            this.chkForceEthernet.Location = new System.Drawing.Point(199, 142);
            this.chkForceEthernet.Name = "chkForceEthernet";
            this.chkForceEthernet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkForceEthernet.Size = new System.Drawing.Size(108, 16);
            this.chkForceEthernet.TabIndex = 60;
            this.chkForceEthernet.Text = "强制以太网通道";
            this.chkForceEthernet.UseVisualStyleBackColor = true;
            // 
            // cmbAlinkEmailSize
            // 
            this.cmbAlinkEmailSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlinkEmailSize.FormattingEnabled = true;
            this.cmbAlinkEmailSize.Items.AddRange(new object[] {
            "0-禁用",
            "1-16",
            "2-32",
            "3-64",
            "4-128",
            "5-256",
            "6-512",
            "7-1024",
            "8-2048",
            "9-4096",
            "10-8192"});
            this.cmbAlinkEmailSize.Location = new System.Drawing.Point(117, 173);
            this.cmbAlinkEmailSize.Name = "cmbAlinkEmailSize";
            this.cmbAlinkEmailSize.Size = new System.Drawing.Size(52, 20);
            this.cmbAlinkEmailSize.TabIndex = 59;
            // 
            // txtAlinkEvent
            // 
            this.txtAlinkEvent.Location = new System.Drawing.Point(229, 173);
            this.txtAlinkEvent.Name = "txtAlinkEvent";
            this.txtAlinkEvent.Size = new System.Drawing.Size(78, 21);
            this.txtAlinkEvent.TabIndex = 56;
            this.txtAlinkEvent.Text = "AlinkEvent";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(172, 177);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 12);
            this.label22.TabIndex = 55;
            this.label22.Text = "目标邮箱:";
            // 
            // txtAlinkEmail
            // 
            this.txtAlinkEmail.Location = new System.Drawing.Point(42, 173);
            this.txtAlinkEmail.Name = "txtAlinkEmail";
            this.txtAlinkEmail.Size = new System.Drawing.Size(72, 21);
            this.txtAlinkEmail.TabIndex = 51;
            this.txtAlinkEmail.Text = "AlinkEmail";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 176);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 12);
            this.label18.TabIndex = 50;
            this.label18.Text = "邮箱:";
            // 
            // chkChangeUpload
            // 
            this.chkChangeUpload.AutoSize = true;
            this.chkChangeUpload.Location = new System.Drawing.Point(163, 119);
            this.chkChangeUpload.Name = "chkChangeUpload";
            this.chkChangeUpload.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkChangeUpload.Size = new System.Drawing.Size(72, 16);
            this.chkChangeUpload.TabIndex = 49;
            this.chkChangeUpload.Text = "变化上传";
            this.chkChangeUpload.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(138, 120);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 12);
            this.label14.TabIndex = 41;
            this.label14.Text = "秒";
            // 
            // txtScanTime
            // 
            this.txtScanTime.Location = new System.Drawing.Point(68, 116);
            this.txtScanTime.Multiline = true;
            this.txtScanTime.Name = "txtScanTime";
            this.txtScanTime.Size = new System.Drawing.Size(66, 18);
            this.txtScanTime.TabIndex = 40;
            this.txtScanTime.Text = "30";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(166, 93);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 39;
            this.label13.Text = "数据格式:";
            // 
            // cmbDataFormat
            // 
            this.cmbDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataFormat.FormattingEnabled = true;
            this.cmbDataFormat.Items.AddRange(new object[] {
            "0 - 单网关",
            "1 - 子设备"});
            this.cmbDataFormat.Location = new System.Drawing.Point(226, 89);
            this.cmbDataFormat.Name = "cmbDataFormat";
            this.cmbDataFormat.Size = new System.Drawing.Size(81, 20);
            this.cmbDataFormat.TabIndex = 38;
            this.cmbDataFormat.SelectedIndexChanged += new System.EventHandler(this.cmbDataFormat_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(7, 119);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "扫描间隔:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 93);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 35;
            this.label1.Text = "连接方式:";
            // 
            // cmbConnType
            // 
            this.cmbConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnType.FormattingEnabled = true;
            this.cmbConnType.Items.AddRange(new object[] {
            "0 - 无",
            "1 - 无",
            "2 - TLS直连",
            "3 - TCP直连"});
            this.cmbConnType.Location = new System.Drawing.Point(68, 89);
            this.cmbConnType.Name = "cmbConnType";
            this.cmbConnType.Size = new System.Drawing.Size(93, 20);
            this.cmbConnType.TabIndex = 34;
            this.cmbConnType.SelectedIndexChanged += new System.EventHandler(this.cmbConnType_SelectedIndexChanged);
            // 
            // txtDeviceSecret
            // 
            this.txtDeviceSecret.Location = new System.Drawing.Point(213, 54);
            this.txtDeviceSecret.Multiline = true;
            this.txtDeviceSecret.Name = "txtDeviceSecret";
            this.txtDeviceSecret.Size = new System.Drawing.Size(95, 18);
            this.txtDeviceSecret.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(167, 57);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 32;
            this.label10.Text = "密钥:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(193, 10);
            this.txtPort.Multiline = true;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(33, 18);
            this.txtPort.TabIndex = 31;
            this.txtPort.Text = "1883";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Green;
            this.label9.Location = new System.Drawing.Point(16, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0, 12);
            this.label9.TabIndex = 29;
            // 
            // txtNtpServer
            // 
            this.txtNtpServer.Enabled = false;
            this.txtNtpServer.Location = new System.Drawing.Point(67, 140);
            this.txtNtpServer.Name = "txtNtpServer";
            this.txtNtpServer.Size = new System.Drawing.Size(96, 21);
            this.txtNtpServer.TabIndex = 28;
            this.txtNtpServer.Text = "203.0.113.94";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "校时服务:";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label7.Location = new System.Drawing.Point(9, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(299, 1);
            this.label7.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.label3.Location = new System.Drawing.Point(11, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(299, 1);
            this.label3.TabIndex = 24;
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(68, 54);
            this.txtDeviceName.Multiline = true;
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(95, 18);
            this.txtDeviceName.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(7, 57);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 22;
            this.label6.Text = "网关名称:";
            // 
            // txtProductKey
            // 
            this.txtProductKey.Location = new System.Drawing.Point(68, 32);
            this.txtProductKey.Multiline = true;
            this.txtProductKey.Name = "txtProductKey";
            this.txtProductKey.Size = new System.Drawing.Size(95, 18);
            this.txtProductKey.TabIndex = 21;
            this.txtProductKey.TextChanged += new System.EventHandler(this.txtProductKey_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(7, 35);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "产品密钥:";
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(68, 10);
            this.txtHostName.Multiline = true;
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(124, 18);
            this.txtHostName.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 13);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "服务地址:";
            // 
            // tsmPriority3
            // 
            this.tsmPriority3.Name = "tsmPriority3";
            this.tsmPriority3.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority3.Tag = "3";
            this.tsmPriority3.Text = "优先级组3";
            // 
            // tsmPriority4
            // 
            this.tsmPriority4.Name = "tsmPriority4";
            this.tsmPriority4.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority4.Tag = "4";
            this.tsmPriority4.Text = "优先级组4";
            // 
            // tsmPriority2
            // 
            this.tsmPriority2.Name = "tsmPriority2";
            this.tsmPriority2.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority2.Tag = "2";
            this.tsmPriority2.Text = "优先级组2";
            // 
            // tsmPriority5
            // 
            this.tsmPriority5.Name = "tsmPriority5";
            this.tsmPriority5.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority5.Tag = "5";
            this.tsmPriority5.Text = "优先级组5";
            // 
            // tsmPriority6
            // 
            this.tsmPriority6.Name = "tsmPriority6";
            this.tsmPriority6.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority6.Tag = "6";
            this.tsmPriority6.Text = "优先级组6";
            // 
            // tsmPriority1
            // 
            this.tsmPriority1.Name = "tsmPriority1";
            this.tsmPriority1.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority1.Tag = "1";
            this.tsmPriority1.Text = "优先级组1";
            // 
            // tsmPriority0
            // 
            this.tsmPriority0.Name = "tsmPriority0";
            this.tsmPriority0.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority0.Tag = "0";
            this.tsmPriority0.Text = "优先级组0";
            // 
            // cmsPriority
            // 
            this.cmsPriority.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPriority0,
            this.tsmPriority1,
            this.tsmPriority2,
            this.tsmPriority3,
            this.tsmPriority4,
            this.tsmPriority5,
            this.tsmPriority6,
            this.tsmPriority7});
            this.cmsPriority.Name = "cmsPriority";
            this.cmsPriority.Size = new System.Drawing.Size(132, 180);
            // 
            // tsmPriority7
            // 
            this.tsmPriority7.Name = "tsmPriority7";
            this.tsmPriority7.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority7.Tag = "7";
            this.tsmPriority7.Text = "优先级组7";
            // 
            // ConfigPanelEx2
            // 
            this.ConfigPanelEx2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanelEx2.Controls.Add(this.chkAll);
            this.ConfigPanelEx2.Controls.Add(this.btnUpdateIO);
            this.ConfigPanelEx2.Controls.Add(this.txtIOName);
            this.ConfigPanelEx2.Controls.Add(this.btnSave);
            this.ConfigPanelEx2.Controls.Add(this.btnLoad);
            this.ConfigPanelEx2.Controls.Add(this.lstSysIO);
            this.ConfigPanelEx2.Controls.Add(this.label12);
            this.ConfigPanelEx2.Location = new System.Drawing.Point(664, 11);
            this.ConfigPanelEx2.Name = "ConfigPanelEx2";
            this.ConfigPanelEx2.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanelEx2.TabIndex = 4;
            this.ConfigPanelEx2.Tag = "IO配置";
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(11, 9);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 18;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // btnUpdateIO
            // 
            this.btnUpdateIO.Location = new System.Drawing.Point(233, 5);
            this.btnUpdateIO.Name = "btnUpdateIO";
            this.btnUpdateIO.Size = new System.Drawing.Size(39, 23);
            this.btnUpdateIO.TabIndex = 21;
            this.btnUpdateIO.Text = "设置";
            this.btnUpdateIO.UseVisualStyleBackColor = true;
            this.btnUpdateIO.Click += new System.EventHandler(this.btnUpdateIO_Click);
            // 
            // txtIOName
            // 
            this.txtIOName.Location = new System.Drawing.Point(128, 6);
            this.txtIOName.Name = "txtIOName";
            this.txtIOName.Size = new System.Drawing.Size(104, 21);
            this.txtIOName.TabIndex = 20;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(273, 180);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(46, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "导出";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(272, 5);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(39, 23);
            this.btnLoad.TabIndex = 17;
            this.btnLoad.Text = "导入";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // lstSysIO
            // 
            this.lstSysIO.FormattingEnabled = true;
            this.lstSysIO.Location = new System.Drawing.Point(10, 33);
            this.lstSysIO.Name = "lstSysIO";
            this.lstSysIO.Size = new System.Drawing.Size(300, 164);
            this.lstSysIO.TabIndex = 16;
            this.lstSysIO.SelectedIndexChanged += new System.EventHandler(this.lstSysIO_SelectedIndexChanged);
            this.lstSysIO.Leave += new System.EventHandler(this.lstSysIO_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label12.Location = new System.Drawing.Point(72, 10);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(59, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "云端映射:";
            // 
            // cmbTopicRoute
            // 
            this.cmbTopicRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopicRoute.FormattingEnabled = true;
            this.cmbTopicRoute.Items.AddRange(new object[] {
            "0-禁用",
            "1-从设备",
            "2-主设备"});
            this.cmbTopicRoute.Location = new System.Drawing.Point(69, 8);
            this.cmbTopicRoute.Name = "cmbTopicRoute";
            this.cmbTopicRoute.Size = new System.Drawing.Size(81, 20);
            this.cmbTopicRoute.TabIndex = 71;
            this.cmbTopicRoute.SelectedIndexChanged += new System.EventHandler(this.cmbTopicRoute_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(11, 12);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 72;
            this.label5.Text = "路由类型:";
            // 
            // ConfigPanelEx1
            // 
            this.ConfigPanelEx1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanelEx1.Controls.Add(this.btnClear);
            this.ConfigPanelEx1.Controls.Add(this.btnSubPaste);
            this.ConfigPanelEx1.Controls.Add(this.btnSubSave);
            this.ConfigPanelEx1.Controls.Add(this.btnSubLoad);
            this.ConfigPanelEx1.Controls.Add(this.txtIODeviceName);
            this.ConfigPanelEx1.Controls.Add(this.label27);
            this.ConfigPanelEx1.Controls.Add(this.btnSubUpdate);
            this.ConfigPanelEx1.Controls.Add(this.txtSubDeviceKey);
            this.ConfigPanelEx1.Controls.Add(this.label17);
            this.ConfigPanelEx1.Controls.Add(this.lstSubDevice);
            this.ConfigPanelEx1.Controls.Add(this.txtSubDeviceSecret);
            this.ConfigPanelEx1.Controls.Add(this.label15);
            this.ConfigPanelEx1.Controls.Add(this.txtSubDeviceName);
            this.ConfigPanelEx1.Controls.Add(this.label16);
            this.ConfigPanelEx1.Controls.Add(this.btnSubDel);
            this.ConfigPanelEx1.Controls.Add(this.btnSubAdd);
            this.ConfigPanelEx1.Location = new System.Drawing.Point(339, 11);
            this.ConfigPanelEx1.Name = "ConfigPanelEx1";
            this.ConfigPanelEx1.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanelEx1.TabIndex = 5;
            this.ConfigPanelEx1.Tag = "子设备";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(264, 80);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(46, 24);
            this.btnClear.TabIndex = 66;
            this.btnClear.Text = "清空";
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSubPaste
            // 
            this.btnSubPaste.Location = new System.Drawing.Point(264, 113);
            this.btnSubPaste.Name = "btnSubPaste";
            this.btnSubPaste.Size = new System.Drawing.Size(46, 24);
            this.btnSubPaste.TabIndex = 65;
            this.btnSubPaste.Text = "粘贴";
            this.btnSubPaste.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSubPaste.UseVisualStyleBackColor = true;
            this.btnSubPaste.Click += new System.EventHandler(this.btnSubPaste_Click);
            // 
            // btnSubSave
            // 
            this.btnSubSave.Location = new System.Drawing.Point(265, 162);
            this.btnSubSave.Name = "btnSubSave";
            this.btnSubSave.Size = new System.Drawing.Size(46, 23);
            this.btnSubSave.TabIndex = 64;
            this.btnSubSave.Text = "导出";
            this.btnSubSave.UseVisualStyleBackColor = true;
            this.btnSubSave.Click += new System.EventHandler(this.btnSubSave_Click);
            // 
            // btnSubLoad
            // 
            this.btnSubLoad.Location = new System.Drawing.Point(265, 138);
            this.btnSubLoad.Name = "btnSubLoad";
            this.btnSubLoad.Size = new System.Drawing.Size(46, 23);
            this.btnSubLoad.TabIndex = 63;
            this.btnSubLoad.Text = "导入";
            this.btnSubLoad.UseVisualStyleBackColor = true;
            this.btnSubLoad.Click += new System.EventHandler(this.btnSubLoad_Click);
            // 
            // txtIODeviceName
            // 
            this.txtIODeviceName.Location = new System.Drawing.Point(218, 36);
            this.txtIODeviceName.Name = "txtIODeviceName";
            this.txtIODeviceName.Size = new System.Drawing.Size(40, 21);
            this.txtIODeviceName.TabIndex = 29;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(174, 40);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 12);
            this.label27.TabIndex = 28;
            this.label27.Text = "IO设备:";
            // 
            // btnSubUpdate
            // 
            this.btnSubUpdate.Location = new System.Drawing.Point(265, 56);
            this.btnSubUpdate.Name = "btnSubUpdate";
            this.btnSubUpdate.Size = new System.Drawing.Size(46, 23);
            this.btnSubUpdate.TabIndex = 25;
            this.btnSubUpdate.Text = "更新";
            this.btnSubUpdate.UseVisualStyleBackColor = true;
            this.btnSubUpdate.Click += new System.EventHandler(this.btnSubUpdate_Click);
            // 
            // txtSubDeviceKey
            // 
            this.txtSubDeviceKey.Location = new System.Drawing.Point(77, 9);
            this.txtSubDeviceKey.Name = "txtSubDeviceKey";
            this.txtSubDeviceKey.Size = new System.Drawing.Size(181, 21);
            this.txtSubDeviceKey.TabIndex = 24;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 12);
            this.label17.TabIndex = 23;
            this.label17.Text = "子产品密钥:";
            // 
            // lstSubDevice
            // 
            this.lstSubDevice.FormattingEnabled = true;
            this.lstSubDevice.ItemHeight = 12;
            this.lstSubDevice.Location = new System.Drawing.Point(10, 91);
            this.lstSubDevice.Name = "lstSubDevice";
            this.lstSubDevice.Size = new System.Drawing.Size(248, 100);
            this.lstSubDevice.TabIndex = 22;
            this.lstSubDevice.SelectedIndexChanged += new System.EventHandler(this.lstSubDevice_SelectedIndexChanged);
            // 
            // txtSubDeviceSecret
            // 
            this.txtSubDeviceSecret.Location = new System.Drawing.Point(77, 63);
            this.txtSubDeviceSecret.Name = "txtSubDeviceSecret";
            this.txtSubDeviceSecret.Size = new System.Drawing.Size(181, 21);
            this.txtSubDeviceSecret.TabIndex = 21;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 12);
            this.label15.TabIndex = 20;
            this.label15.Text = "子设备密钥:";
            // 
            // txtSubDeviceName
            // 
            this.txtSubDeviceName.Location = new System.Drawing.Point(77, 36);
            this.txtSubDeviceName.Name = "txtSubDeviceName";
            this.txtSubDeviceName.Size = new System.Drawing.Size(93, 21);
            this.txtSubDeviceName.TabIndex = 19;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 39);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 12);
            this.label16.TabIndex = 18;
            this.label16.Text = "子设备名称:";
            // 
            // btnSubDel
            // 
            this.btnSubDel.Location = new System.Drawing.Point(265, 32);
            this.btnSubDel.Name = "btnSubDel";
            this.btnSubDel.Size = new System.Drawing.Size(46, 23);
            this.btnSubDel.TabIndex = 17;
            this.btnSubDel.Text = "删除";
            this.btnSubDel.UseVisualStyleBackColor = true;
            this.btnSubDel.Click += new System.EventHandler(this.btnSubDel_Click);
            // 
            // btnSubAdd
            // 
            this.btnSubAdd.Location = new System.Drawing.Point(266, 8);
            this.btnSubAdd.Name = "btnSubAdd";
            this.btnSubAdd.Size = new System.Drawing.Size(46, 23);
            this.btnSubAdd.TabIndex = 7;
            this.btnSubAdd.Text = "添加";
            this.btnSubAdd.UseVisualStyleBackColor = true;
            this.btnSubAdd.Click += new System.EventHandler(this.btnSubAdd_Click);
            // 
            // cmsAreaList
            // 
            this.cmsAreaList.Name = "cmsAreaList";
            this.cmsAreaList.Size = new System.Drawing.Size(61, 4);
            // 
            // ConfigPanelEx3
            // 
            this.ConfigPanelEx3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanelEx3.Controls.Add(this.chkAutoFlag);
            this.ConfigPanelEx3.Controls.Add(this.btnDelRouteIO);
            this.ConfigPanelEx3.Controls.Add(this.btnClearRouteIO);
            this.ConfigPanelEx3.Controls.Add(this.lstRouteIO);
            this.ConfigPanelEx3.Controls.Add(this.cmbTopicRoute);
            this.ConfigPanelEx3.Controls.Add(this.label5);
            this.ConfigPanelEx3.Controls.Add(this.btnImportRouteIO);
            this.ConfigPanelEx3.Location = new System.Drawing.Point(989, 11);
            this.ConfigPanelEx3.Name = "ConfigPanelEx3";
            this.ConfigPanelEx3.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanelEx3.TabIndex = 6;
            this.ConfigPanelEx3.Tag = "路由";
            // 
            // chkAutoFlag
            // 
            this.chkAutoFlag.AutoSize = true;
            this.chkAutoFlag.Checked = true;
            this.chkAutoFlag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoFlag.Location = new System.Drawing.Point(11, 178);
            this.chkAutoFlag.Name = "chkAutoFlag";
            this.chkAutoFlag.Size = new System.Drawing.Size(96, 16);
            this.chkAutoFlag.TabIndex = 41;
            this.chkAutoFlag.Text = "变量自动添加";
            this.chkAutoFlag.UseVisualStyleBackColor = true;
            // 
            // btnDelRouteIO
            // 
            this.btnDelRouteIO.Enabled = false;
            this.btnDelRouteIO.Location = new System.Drawing.Point(168, 7);
            this.btnDelRouteIO.Name = "btnDelRouteIO";
            this.btnDelRouteIO.Size = new System.Drawing.Size(46, 23);
            this.btnDelRouteIO.TabIndex = 75;
            this.btnDelRouteIO.Text = "删除";
            this.btnDelRouteIO.UseVisualStyleBackColor = true;
            this.btnDelRouteIO.Click += new System.EventHandler(this.btnDelRouteIO_Click);
            // 
            // btnClearRouteIO
            // 
            this.btnClearRouteIO.Enabled = false;
            this.btnClearRouteIO.Location = new System.Drawing.Point(216, 7);
            this.btnClearRouteIO.Name = "btnClearRouteIO";
            this.btnClearRouteIO.Size = new System.Drawing.Size(46, 23);
            this.btnClearRouteIO.TabIndex = 74;
            this.btnClearRouteIO.Text = "清空";
            this.btnClearRouteIO.UseVisualStyleBackColor = true;
            this.btnClearRouteIO.Click += new System.EventHandler(this.btnClearRouteIO_Click);
            // 
            // lstRouteIO
            // 
            this.lstRouteIO.Enabled = false;
            this.lstRouteIO.FormattingEnabled = true;
            this.lstRouteIO.ItemHeight = 12;
            this.lstRouteIO.Location = new System.Drawing.Point(11, 35);
            this.lstRouteIO.Name = "lstRouteIO";
            this.lstRouteIO.Size = new System.Drawing.Size(299, 136);
            this.lstRouteIO.TabIndex = 73;
            // 
            // btnImportRouteIO
            // 
            this.btnImportRouteIO.Enabled = false;
            this.btnImportRouteIO.Location = new System.Drawing.Point(264, 7);
            this.btnImportRouteIO.Name = "btnImportRouteIO";
            this.btnImportRouteIO.Size = new System.Drawing.Size(46, 23);
            this.btnImportRouteIO.TabIndex = 7;
            this.btnImportRouteIO.Text = "导入";
            this.btnImportRouteIO.UseVisualStyleBackColor = true;
            this.btnImportRouteIO.Click += new System.EventHandler(this.btnImportRouteIO_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(167, 35);
            this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(47, 12);
            this.label19.TabIndex = 67;
            this.label19.Text = "实例ID:";
            // 
            // txtIotInstanceId
            // 
            this.txtIotInstanceId.Location = new System.Drawing.Point(213, 32);
            this.txtIotInstanceId.Multiline = true;
            this.txtIotInstanceId.Name = "txtIotInstanceId";
            this.txtIotInstanceId.Size = new System.Drawing.Size(95, 18);
            this.txtIotInstanceId.TabIndex = 34;
            this.txtIotInstanceId.TextChanged += new System.EventHandler(this.txtIotInstanceId_TextChanged);
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(1323, 240);
            this.Controls.Add(this.ConfigPanelEx3);
            this.Controls.Add(this.ConfigPanelEx1);
            this.Controls.Add(this.ConfigPanelEx2);
            this.Controls.Add(this.ConfigPanel);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ConfigPanel.ResumeLayout(false);
            this.ConfigPanel.PerformLayout();
            this.cmsPriority.ResumeLayout(false);
            this.ConfigPanelEx2.ResumeLayout(false);
            this.ConfigPanelEx2.PerformLayout();
            this.ConfigPanelEx1.ResumeLayout(false);
            this.ConfigPanelEx1.PerformLayout();
            this.ConfigPanelEx3.ResumeLayout(false);
            this.ConfigPanelEx3.PerformLayout();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtNtpServer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtProductKey;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority3;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority4;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority2;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority5;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority6;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority1;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority0;
        private System.Windows.Forms.ContextMenuStrip cmsPriority;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbConnType;
        private System.Windows.Forms.TextBox txtDeviceSecret;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbDataFormat;
        public System.Windows.Forms.Panel ConfigPanelEx2;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.CheckedListBox lstSysIO;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtScanTime;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.Panel ConfigPanelEx1;
        private System.Windows.Forms.Button btnSubDel;
        private System.Windows.Forms.Button btnSubAdd;
        private System.Windows.Forms.ListBox lstSubDevice;
        private System.Windows.Forms.TextBox txtSubDeviceSecret;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSubDeviceName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtSubDeviceKey;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnSubUpdate;
        private System.Windows.Forms.CheckBox chkChangeUpload;
        private System.Windows.Forms.TextBox txtIOName;
        private System.Windows.Forms.Button btnUpdateIO;
        private System.Windows.Forms.TextBox txtIODeviceName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbAlinkEmailSize;
        private System.Windows.Forms.TextBox txtAlinkEvent;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtAlinkEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkForceEthernet;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnArea;
        private System.Windows.Forms.Button btnSubSave;
        private System.Windows.Forms.Button btnSubLoad;
        private System.Windows.Forms.ContextMenuStrip cmsAreaList;
        private System.Windows.Forms.Button btnSubPaste;
        private System.Windows.Forms.CheckBox chkSystemReset;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnPasteTriad;
        private System.Windows.Forms.ComboBox cmbTopicRoute;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.Panel ConfigPanelEx3;
        private System.Windows.Forms.Button btnImportRouteIO;
        private System.Windows.Forms.ListBox lstRouteIO;
        private System.Windows.Forms.Button btnClearRouteIO;
        private System.Windows.Forms.Button btnDelRouteIO;
        private System.Windows.Forms.CheckBox chkAutoFlag;
        private System.Windows.Forms.TextBox txtIotInstanceId;
        private System.Windows.Forms.Label label19;
    }
}
