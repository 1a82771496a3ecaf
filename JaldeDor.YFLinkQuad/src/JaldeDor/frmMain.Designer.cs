namespace JaldeDor
{
    partial class frmMain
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
            this.tssText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspBar = new System.Windows.Forms.ToolStripProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbConnType = new System.Windows.Forms.ComboBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtGwProjectId = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDeviceCopy = new System.Windows.Forms.Button();
            this.btnGatewayCopy = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtIODeviceName = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnSubUpdate = new System.Windows.Forms.Button();
            this.txtSubProductId = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lstSubDevice = new System.Windows.Forms.ListBox();
            this.txtSubDeviceKey = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSubDeviceId = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnSubDel = new System.Windows.Forms.Button();
            this.btnSubAdd = new System.Windows.Forms.Button();
            this.txtGwDeviceKey = new System.Windows.Forms.TextBox();
            this.txtGwDeviceId = new System.Windows.Forms.TextBox();
            this.txtGwProductId = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.comboBoxDevice.Size = new System.Drawing.Size(201, 20);
            this.comboBoxDevice.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "Port:";
            // 
            // btnPing
            // 
            this.btnPing.Location = new System.Drawing.Point(350, 8);
            this.btnPing.Name = "btnPing";
            this.btnPing.Size = new System.Drawing.Size(61, 24);
            this.btnPing.TabIndex = 10;
            this.btnPing.Text = "Ping";
            this.btnPing.UseVisualStyleBackColor = true;
            this.btnPing.Click += new System.EventHandler(this.btnPing_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssText,
            this.tspBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 597);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(418, 22);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssText
            // 
            this.tssText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssText.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.tssText.Name = "tssText";
            this.tssText.Size = new System.Drawing.Size(403, 17);
            this.tssText.Spring = true;
            this.tssText.Text = "Ready.";
            this.tssText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tspBar
            // 
            this.tspBar.Name = "tspBar";
            this.tspBar.Size = new System.Drawing.Size(100, 16);
            this.tspBar.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbConnType);
            this.groupBox1.Controls.Add(this.txtPort);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtGwProjectId);
            this.groupBox1.Controls.Add(this.txtServer);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btnDeviceCopy);
            this.groupBox1.Controls.Add(this.btnGatewayCopy);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.txtIODeviceName);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.btnSubUpdate);
            this.groupBox1.Controls.Add(this.txtSubProductId);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.lstSubDevice);
            this.groupBox1.Controls.Add(this.txtSubDeviceKey);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtSubDeviceId);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.btnSubDel);
            this.groupBox1.Controls.Add(this.btnSubAdd);
            this.groupBox1.Controls.Add(this.txtGwDeviceKey);
            this.groupBox1.Controls.Add(this.txtGwDeviceId);
            this.groupBox1.Controls.Add(this.txtGwProductId);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnLoad);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.btnWrite);
            this.groupBox1.Controls.Add(this.btnRead);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 553);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // cmbConnType
            // 
            this.cmbConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnType.FormattingEnabled = true;
            this.cmbConnType.Items.AddRange(new object[] {
            "0 - TCP",
            "1 - TLS"});
            this.cmbConnType.Location = new System.Drawing.Point(291, 19);
            this.cmbConnType.Name = "cmbConnType";
            this.cmbConnType.Size = new System.Drawing.Size(84, 20);
            this.cmbConnType.TabIndex = 71;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(244, 19);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(39, 21);
            this.txtPort.TabIndex = 70;
            this.txtPort.Text = "1883";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Silver;
            this.pictureBox3.Location = new System.Drawing.Point(14, 49);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(370, 1);
            this.pictureBox3.TabIndex = 70;
            this.pictureBox3.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(208, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 69;
            this.label6.Text = "端口:";
            // 
            // txtGwProjectId
            // 
            this.txtGwProjectId.Location = new System.Drawing.Point(103, 60);
            this.txtGwProjectId.Name = "txtGwProjectId";
            this.txtGwProjectId.Size = new System.Drawing.Size(201, 21);
            this.txtGwProjectId.TabIndex = 54;
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(104, 19);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(99, 21);
            this.txtServer.TabIndex = 68;
            this.txtServer.Text = "10.152.47.103";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 12);
            this.label7.TabIndex = 67;
            this.label7.Text = "服务器地址:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 53;
            this.label5.Text = "网关项目Id";
            // 
            // btnDeviceCopy
            // 
            this.btnDeviceCopy.Location = new System.Drawing.Point(234, 456);
            this.btnDeviceCopy.Name = "btnDeviceCopy";
            this.btnDeviceCopy.Size = new System.Drawing.Size(141, 24);
            this.btnDeviceCopy.TabIndex = 69;
            this.btnDeviceCopy.Text = "粘贴子设备四元组";
            this.btnDeviceCopy.UseVisualStyleBackColor = true;
            this.btnDeviceCopy.Click += new System.EventHandler(this.btnDeviceCopy_Click);
            // 
            // btnGatewayCopy
            // 
            this.btnGatewayCopy.Location = new System.Drawing.Point(308, 58);
            this.btnGatewayCopy.Name = "btnGatewayCopy";
            this.btnGatewayCopy.Size = new System.Drawing.Size(67, 24);
            this.btnGatewayCopy.TabIndex = 68;
            this.btnGatewayCopy.Text = "粘贴";
            this.btnGatewayCopy.UseVisualStyleBackColor = true;
            this.btnGatewayCopy.Click += new System.EventHandler(this.btnGatewayCopy_Click);
            // 
            // btnClear
            // 
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(154, 505);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(88, 30);
            this.btnClear.TabIndex = 67;
            this.btnClear.Text = "清空数据";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtIODeviceName
            // 
            this.txtIODeviceName.Location = new System.Drawing.Point(253, 217);
            this.txtIODeviceName.Name = "txtIODeviceName";
            this.txtIODeviceName.Size = new System.Drawing.Size(51, 21);
            this.txtIODeviceName.TabIndex = 66;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(209, 221);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 12);
            this.label27.TabIndex = 65;
            this.label27.Text = "IO设备:";
            // 
            // btnSubUpdate
            // 
            this.btnSubUpdate.Location = new System.Drawing.Point(309, 242);
            this.btnSubUpdate.Name = "btnSubUpdate";
            this.btnSubUpdate.Size = new System.Drawing.Size(65, 24);
            this.btnSubUpdate.TabIndex = 64;
            this.btnSubUpdate.Text = "更新";
            this.btnSubUpdate.UseVisualStyleBackColor = true;
            this.btnSubUpdate.Click += new System.EventHandler(this.btnSubUpdate_Click);
            // 
            // txtSubProductId
            // 
            this.txtSubProductId.Location = new System.Drawing.Point(103, 190);
            this.txtSubProductId.Name = "txtSubProductId";
            this.txtSubProductId.Size = new System.Drawing.Size(201, 21);
            this.txtSubProductId.TabIndex = 63;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 193);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(59, 12);
            this.label17.TabIndex = 62;
            this.label17.Text = "子产品Id:";
            // 
            // lstSubDevice
            // 
            this.lstSubDevice.FormattingEnabled = true;
            this.lstSubDevice.ItemHeight = 12;
            this.lstSubDevice.Location = new System.Drawing.Point(22, 277);
            this.lstSubDevice.Name = "lstSubDevice";
            this.lstSubDevice.Size = new System.Drawing.Size(353, 172);
            this.lstSubDevice.TabIndex = 61;
            this.lstSubDevice.SelectedIndexChanged += new System.EventHandler(this.lstSubDevice_SelectedIndexChanged);
            // 
            // txtSubDeviceKey
            // 
            this.txtSubDeviceKey.Location = new System.Drawing.Point(103, 244);
            this.txtSubDeviceKey.Name = "txtSubDeviceKey";
            this.txtSubDeviceKey.Size = new System.Drawing.Size(200, 21);
            this.txtSubDeviceKey.TabIndex = 60;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(20, 247);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 59;
            this.label15.Text = "子设备Key:";
            // 
            // txtSubDeviceId
            // 
            this.txtSubDeviceId.Location = new System.Drawing.Point(103, 217);
            this.txtSubDeviceId.Name = "txtSubDeviceId";
            this.txtSubDeviceId.Size = new System.Drawing.Size(100, 21);
            this.txtSubDeviceId.TabIndex = 58;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(20, 220);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 12);
            this.label16.TabIndex = 57;
            this.label16.Text = "子设备Id:";
            // 
            // btnSubDel
            // 
            this.btnSubDel.Location = new System.Drawing.Point(309, 214);
            this.btnSubDel.Name = "btnSubDel";
            this.btnSubDel.Size = new System.Drawing.Size(65, 24);
            this.btnSubDel.TabIndex = 56;
            this.btnSubDel.Text = "删除";
            this.btnSubDel.UseVisualStyleBackColor = true;
            this.btnSubDel.Click += new System.EventHandler(this.btnSubDel_Click);
            // 
            // btnSubAdd
            // 
            this.btnSubAdd.Location = new System.Drawing.Point(310, 188);
            this.btnSubAdd.Name = "btnSubAdd";
            this.btnSubAdd.Size = new System.Drawing.Size(65, 24);
            this.btnSubAdd.TabIndex = 55;
            this.btnSubAdd.Text = "添加";
            this.btnSubAdd.UseVisualStyleBackColor = true;
            this.btnSubAdd.Click += new System.EventHandler(this.btnSubAdd_Click);
            // 
            // txtGwDeviceKey
            // 
            this.txtGwDeviceKey.Location = new System.Drawing.Point(103, 144);
            this.txtGwDeviceKey.Name = "txtGwDeviceKey";
            this.txtGwDeviceKey.Size = new System.Drawing.Size(272, 21);
            this.txtGwDeviceKey.TabIndex = 54;
            // 
            // txtGwDeviceId
            // 
            this.txtGwDeviceId.Location = new System.Drawing.Point(103, 117);
            this.txtGwDeviceId.Name = "txtGwDeviceId";
            this.txtGwDeviceId.Size = new System.Drawing.Size(272, 21);
            this.txtGwDeviceId.TabIndex = 53;
            // 
            // txtGwProductId
            // 
            this.txtGwProductId.Location = new System.Drawing.Point(103, 88);
            this.txtGwProductId.Name = "txtGwProductId";
            this.txtGwProductId.Size = new System.Drawing.Size(271, 21);
            this.txtGwProductId.TabIndex = 52;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(76, 505);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(61, 30);
            this.btnSave.TabIndex = 51;
            this.btnSave.Text = "导出";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 505);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(61, 30);
            this.btnLoad.TabIndex = 50;
            this.btnLoad.Text = "导入";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Silver;
            this.pictureBox2.Location = new System.Drawing.Point(12, 488);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(370, 1);
            this.pictureBox2.TabIndex = 49;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox1.Location = new System.Drawing.Point(14, 176);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(370, 1);
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // btnWrite
            // 
            this.btnWrite.Enabled = false;
            this.btnWrite.Location = new System.Drawing.Point(313, 505);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(61, 30);
            this.btnWrite.TabIndex = 15;
            this.btnWrite.Text = "写数据";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnRead
            // 
            this.btnRead.Enabled = false;
            this.btnRead.Location = new System.Drawing.Point(248, 505);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(61, 30);
            this.btnRead.TabIndex = 14;
            this.btnRead.Text = "读数据";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 146);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "网关设备Key";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "网关设备Id";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "网关产品Id";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 619);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnPing);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDevice);
            this.Controls.Add(this.comboBoxTransport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "轻量级物联网平台四元组配置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
        private System.Windows.Forms.ToolStripStatusLabel tssText;
        private System.Windows.Forms.ToolStripProgressBar tspBar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.TextBox txtIODeviceName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnSubUpdate;
        private System.Windows.Forms.TextBox txtSubProductId;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ListBox lstSubDevice;
        private System.Windows.Forms.TextBox txtSubDeviceKey;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSubDeviceId;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnSubDel;
        private System.Windows.Forms.Button btnSubAdd;
        private System.Windows.Forms.TextBox txtGwDeviceKey;
        private System.Windows.Forms.TextBox txtGwDeviceId;
        private System.Windows.Forms.TextBox txtGwProductId;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnGatewayCopy;
        private System.Windows.Forms.Button btnDeviceCopy;
        private System.Windows.Forms.TextBox txtGwProjectId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbConnType;
    }
}
