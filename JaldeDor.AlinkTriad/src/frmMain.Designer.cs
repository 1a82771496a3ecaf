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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaldeDor.frmMain));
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
            this.btnDeviceCopy = new System.Windows.Forms.Button();
            this.btnGatewayCopy = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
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
            this.txtGwDeviceSecret = new System.Windows.Forms.TextBox();
            this.txtGwDeviceName = new System.Windows.Forms.TextBox();
            this.txtGwProductkey = new System.Windows.Forms.TextBox();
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
            this.statusStrip1.Size = new System.Drawing.Size(423, 22);
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tssText
            // 
            this.tssText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssText.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.tssText.Name = "tssText";
            this.tssText.Size = new System.Drawing.Size(408, 17);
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
            this.groupBox1.Controls.Add(this.btnDeviceCopy);
            this.groupBox1.Controls.Add(this.btnGatewayCopy);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.txtIODeviceName);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.btnSubUpdate);
            this.groupBox1.Controls.Add(this.txtSubDeviceKey);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.lstSubDevice);
            this.groupBox1.Controls.Add(this.txtSubDeviceSecret);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtSubDeviceName);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.btnSubDel);
            this.groupBox1.Controls.Add(this.btnSubAdd);
            this.groupBox1.Controls.Add(this.txtGwDeviceSecret);
            this.groupBox1.Controls.Add(this.txtGwDeviceName);
            this.groupBox1.Controls.Add(this.txtGwProductkey);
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
            // btnDeviceCopy
            // 
            this.btnDeviceCopy.Location = new System.Drawing.Point(234, 458);
            this.btnDeviceCopy.Name = "btnDeviceCopy";
            this.btnDeviceCopy.Size = new System.Drawing.Size(141, 24);
            this.btnDeviceCopy.TabIndex = 69;
            this.btnDeviceCopy.Text = "粘贴子设备三元组";
            this.btnDeviceCopy.UseVisualStyleBackColor = true;
            this.btnDeviceCopy.Click += new System.EventHandler(this.btnDeviceCopy_Click);
            // 
            // btnGatewayCopy
            // 
            this.btnGatewayCopy.Location = new System.Drawing.Point(308, 22);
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
            this.txtIODeviceName.Location = new System.Drawing.Point(253, 159);
            this.txtIODeviceName.Name = "txtIODeviceName";
            this.txtIODeviceName.Size = new System.Drawing.Size(51, 21);
            this.txtIODeviceName.TabIndex = 66;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(209, 163);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 12);
            this.label27.TabIndex = 65;
            this.label27.Text = "IO设备:";
            // 
            // btnSubUpdate
            // 
            this.btnSubUpdate.Location = new System.Drawing.Point(309, 184);
            this.btnSubUpdate.Name = "btnSubUpdate";
            this.btnSubUpdate.Size = new System.Drawing.Size(65, 24);
            this.btnSubUpdate.TabIndex = 64;
            this.btnSubUpdate.Text = "更新";
            this.btnSubUpdate.UseVisualStyleBackColor = true;
            this.btnSubUpdate.Click += new System.EventHandler(this.btnSubUpdate_Click);
            // 
            // txtSubDeviceKey
            // 
            this.txtSubDeviceKey.Location = new System.Drawing.Point(103, 132);
            this.txtSubDeviceKey.Name = "txtSubDeviceKey";
            this.txtSubDeviceKey.Size = new System.Drawing.Size(201, 21);
            this.txtSubDeviceKey.TabIndex = 63;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 135);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 12);
            this.label17.TabIndex = 62;
            this.label17.Text = "子产品密钥:";
            // 
            // lstSubDevice
            // 
            this.lstSubDevice.FormattingEnabled = true;
            this.lstSubDevice.ItemHeight = 12;
            this.lstSubDevice.Location = new System.Drawing.Point(22, 220);
            this.lstSubDevice.Name = "lstSubDevice";
            this.lstSubDevice.Size = new System.Drawing.Size(353, 232);
            this.lstSubDevice.TabIndex = 61;
            this.lstSubDevice.SelectedIndexChanged += new System.EventHandler(this.lstSubDevice_SelectedIndexChanged);
            // 
            // txtSubDeviceSecret
            // 
            this.txtSubDeviceSecret.Location = new System.Drawing.Point(103, 186);
            this.txtSubDeviceSecret.Name = "txtSubDeviceSecret";
            this.txtSubDeviceSecret.Size = new System.Drawing.Size(200, 21);
            this.txtSubDeviceSecret.TabIndex = 60;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(20, 189);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 12);
            this.label15.TabIndex = 59;
            this.label15.Text = "子设备密钥:";
            // 
            // txtSubDeviceName
            // 
            this.txtSubDeviceName.Location = new System.Drawing.Point(103, 159);
            this.txtSubDeviceName.Name = "txtSubDeviceName";
            this.txtSubDeviceName.Size = new System.Drawing.Size(100, 21);
            this.txtSubDeviceName.TabIndex = 58;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(20, 162);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 12);
            this.label16.TabIndex = 57;
            this.label16.Text = "子设备名称:";
            // 
            // btnSubDel
            // 
            this.btnSubDel.Location = new System.Drawing.Point(309, 156);
            this.btnSubDel.Name = "btnSubDel";
            this.btnSubDel.Size = new System.Drawing.Size(65, 24);
            this.btnSubDel.TabIndex = 56;
            this.btnSubDel.Text = "删除";
            this.btnSubDel.UseVisualStyleBackColor = true;
            this.btnSubDel.Click += new System.EventHandler(this.btnSubDel_Click);
            // 
            // btnSubAdd
            // 
            this.btnSubAdd.Location = new System.Drawing.Point(310, 130);
            this.btnSubAdd.Name = "btnSubAdd";
            this.btnSubAdd.Size = new System.Drawing.Size(65, 24);
            this.btnSubAdd.TabIndex = 55;
            this.btnSubAdd.Text = "添加";
            this.btnSubAdd.UseVisualStyleBackColor = true;
            this.btnSubAdd.Click += new System.EventHandler(this.btnSubAdd_Click);
            // 
            // txtGwDeviceSecret
            // 
            this.txtGwDeviceSecret.Location = new System.Drawing.Point(103, 80);
            this.txtGwDeviceSecret.Name = "txtGwDeviceSecret";
            this.txtGwDeviceSecret.Size = new System.Drawing.Size(272, 21);
            this.txtGwDeviceSecret.TabIndex = 54;
            // 
            // txtGwDeviceName
            // 
            this.txtGwDeviceName.Location = new System.Drawing.Point(103, 53);
            this.txtGwDeviceName.Name = "txtGwDeviceName";
            this.txtGwDeviceName.Size = new System.Drawing.Size(272, 21);
            this.txtGwDeviceName.TabIndex = 53;
            // 
            // txtGwProductkey
            // 
            this.txtGwProductkey.Location = new System.Drawing.Point(103, 24);
            this.txtGwProductkey.Name = "txtGwProductkey";
            this.txtGwProductkey.Size = new System.Drawing.Size(201, 21);
            this.txtGwProductkey.TabIndex = 52;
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
            this.pictureBox1.Location = new System.Drawing.Point(14, 115);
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
            this.label4.Location = new System.Drawing.Point(20, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "网关设备秘钥";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "网关设备名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "网关产品秘钥";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 619);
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
            this.Text = "阿里云三元组配置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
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
        private System.Windows.Forms.ToolStripStatusLabel tssText;
        private System.Windows.Forms.ToolStripProgressBar tspBar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.ComboBox[] cmbPrioritys = new System.Windows.Forms.ComboBox[8];
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.TextBox txtIODeviceName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnSubUpdate;
        private System.Windows.Forms.TextBox txtSubDeviceKey;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ListBox lstSubDevice;
        private System.Windows.Forms.TextBox txtSubDeviceSecret;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSubDeviceName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnSubDel;
        private System.Windows.Forms.Button btnSubAdd;
        private System.Windows.Forms.TextBox txtGwDeviceSecret;
        private System.Windows.Forms.TextBox txtGwDeviceName;
        private System.Windows.Forms.TextBox txtGwProductkey;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnGatewayCopy;
        private System.Windows.Forms.Button btnDeviceCopy;
    }
}
