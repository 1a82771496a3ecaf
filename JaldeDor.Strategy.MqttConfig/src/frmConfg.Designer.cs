namespace JaldeDor
{
    partial class frmConfg
    {
        /// <summary>
        /// 设计器变量。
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.txtNtpServer = new System.Windows.Forms.TextBox();
            this.txtTopic = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkSystemReset = new System.Windows.Forms.CheckBox();
            this.chkChangeUpload = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtScanTime = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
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
            this.lstSysIO = new System.Windows.Forms.CheckedListBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ConfigPanel.SuspendLayout();
            this.cmsPriority.SuspendLayout();
            this.ConfigPanelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.txtNtpServer);
            this.ConfigPanel.Controls.Add(this.txtTopic);
            this.ConfigPanel.Controls.Add(this.label13);
            this.ConfigPanel.Controls.Add(this.txtDeviceName);
            this.ConfigPanel.Controls.Add(this.label10);
            this.ConfigPanel.Controls.Add(this.label8);
            this.ConfigPanel.Controls.Add(this.txtPassword);
            this.ConfigPanel.Controls.Add(this.label6);
            this.ConfigPanel.Controls.Add(this.txtUserName);
            this.ConfigPanel.Controls.Add(this.label4);
            this.ConfigPanel.Controls.Add(this.label5);
            this.ConfigPanel.Controls.Add(this.chkSystemReset);
            this.ConfigPanel.Controls.Add(this.chkChangeUpload);
            this.ConfigPanel.Controls.Add(this.label14);
            this.ConfigPanel.Controls.Add(this.txtScanTime);
            this.ConfigPanel.Controls.Add(this.label11);
            this.ConfigPanel.Controls.Add(this.txtPort);
            this.ConfigPanel.Controls.Add(this.label9);
            this.ConfigPanel.Controls.Add(this.label7);
            this.ConfigPanel.Controls.Add(this.label3);
            this.ConfigPanel.Controls.Add(this.txtHostName);
            this.ConfigPanel.Controls.Add(this.label2);
            this.ConfigPanel.Location = new System.Drawing.Point(14, 12);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 202);
            this.ConfigPanel.TabIndex = 3;
            this.ConfigPanel.Tag = "服务器配置";
            // 
            // txtNtpServer
            // 
            this.txtNtpServer.Location = new System.Drawing.Point(70, 174);
            this.txtNtpServer.Multiline = true;
            this.txtNtpServer.Name = "txtNtpServer";
            this.txtNtpServer.Size = new System.Drawing.Size(238, 18);
            this.txtNtpServer.TabIndex = 50;
            this.txtNtpServer.Text = "s2c.time.edu.cn";
            // 
            // txtTopic
            // 
            this.txtTopic.Location = new System.Drawing.Point(69, 134);
            this.txtTopic.Multiline = true;
            this.txtTopic.Name = "txtTopic";
            this.txtTopic.Size = new System.Drawing.Size(238, 18);
            this.txtTopic.TabIndex = 49;
            this.txtTopic.Text = "/device/upload";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(11, 138);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 48;
            this.label13.Text = "Topic:";
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(68, 58);
            this.txtDeviceName.Multiline = true;
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(240, 18);
            this.txtDeviceName.TabIndex = 79;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(8, 61);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 78;
            this.label10.Text = "设备名称:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "校时服务:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(219, 34);
            this.txtPassword.Multiline = true;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(89, 18);
            this.txtPassword.TabIndex = 77;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(177, 37);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 76;
            this.label6.Text = "密码:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(69, 34);
            this.txtUserName.Multiline = true;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(99, 18);
            this.txtUserName.TabIndex = 75;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(8, 37);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 74;
            this.label4.Text = "用户名称:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(240, 13);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 73;
            this.label5.Text = "端口:";
            // 
            // chkSystemReset
            // 
            this.chkSystemReset.AutoSize = true;
            this.chkSystemReset.Checked = true;
            this.chkSystemReset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSystemReset.Location = new System.Drawing.Point(233, 112);
            this.chkSystemReset.Name = "chkSystemReset";
            this.chkSystemReset.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSystemReset.Size = new System.Drawing.Size(72, 16);
            this.chkSystemReset.TabIndex = 56;
            this.chkSystemReset.Text = "系统复位";
            this.chkSystemReset.UseVisualStyleBackColor = true;
            // 
            // chkChangeUpload
            // 
            this.chkChangeUpload.AutoSize = true;
            this.chkChangeUpload.Location = new System.Drawing.Point(233, 92);
            this.chkChangeUpload.Name = "chkChangeUpload";
            this.chkChangeUpload.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkChangeUpload.Size = new System.Drawing.Size(72, 16);
            this.chkChangeUpload.TabIndex = 50;
            this.chkChangeUpload.Text = "变化上传";
            this.chkChangeUpload.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(178, 95);
            this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 12);
            this.label14.TabIndex = 41;
            this.label14.Text = "秒";
            // 
            // txtScanTime
            // 
            this.txtScanTime.Location = new System.Drawing.Point(68, 91);
            this.txtScanTime.Multiline = true;
            this.txtScanTime.Name = "txtScanTime";
            this.txtScanTime.Size = new System.Drawing.Size(100, 18);
            this.txtScanTime.TabIndex = 40;
            this.txtScanTime.Text = "30";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(8, 94);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "扫描间隔:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(275, 10);
            this.txtPort.Multiline = true;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(32, 18);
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
            this.label3.Location = new System.Drawing.Point(11, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(299, 1);
            this.label3.TabIndex = 24;
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(68, 10);
            this.txtHostName.Multiline = true;
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(166, 18);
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
            this.ConfigPanelEx2.Controls.Add(this.lstSysIO);
            this.ConfigPanelEx2.Controls.Add(this.label12);
            this.ConfigPanelEx2.Location = new System.Drawing.Point(339, 12);
            this.ConfigPanelEx2.Name = "ConfigPanelEx2";
            this.ConfigPanelEx2.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanelEx2.TabIndex = 4;
            this.ConfigPanelEx2.Tag = "IO配置";
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(251, 9);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(48, 16);
            this.chkAll.TabIndex = 17;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // lstSysIO
            // 
            this.lstSysIO.FormattingEnabled = true;
            this.lstSysIO.Location = new System.Drawing.Point(10, 31);
            this.lstSysIO.Name = "lstSysIO";
            this.lstSysIO.Size = new System.Drawing.Size(300, 164);
            this.lstSysIO.TabIndex = 16;
            this.lstSysIO.Leave += new System.EventHandler(this.lstSysIO_Leave);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label12.Location = new System.Drawing.Point(9, 10);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "勾选上传";
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(674, 222);
            this.Controls.Add(this.ConfigPanelEx2);
            this.Controls.Add(this.ConfigPanel);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmConfg";
            this.Text = "MQTT通用配置";
            this.ConfigPanel.ResumeLayout(false);
            this.ConfigPanel.PerformLayout();
            this.cmsPriority.ResumeLayout(false);
            this.ConfigPanelEx2.ResumeLayout(false);
            this.ConfigPanelEx2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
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
        public System.Windows.Forms.Panel ConfigPanelEx2;
        private System.Windows.Forms.CheckedListBox lstSysIO;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtScanTime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkChangeUpload;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkSystemReset;
        private System.Windows.Forms.TextBox txtNtpServer;
        private System.Windows.Forms.TextBox txtTopic;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
