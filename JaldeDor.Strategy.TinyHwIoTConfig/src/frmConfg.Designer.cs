namespace JaldeDor
{
    partial class frmConfg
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
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.txtServiceID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkSystemReset = new System.Windows.Forms.CheckBox();
            this.rbES2 = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.rbES1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.chkChangeUpload = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtScanTime = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDeviceSecret = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDeviceID = new System.Windows.Forms.TextBox();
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
            this.ConfigPanel.Controls.Add(this.txtServiceID);
            this.ConfigPanel.Controls.Add(this.label6);
            this.ConfigPanel.Controls.Add(this.chkSystemReset);
            this.ConfigPanel.Controls.Add(this.rbES2);
            this.ConfigPanel.Controls.Add(this.label13);
            this.ConfigPanel.Controls.Add(this.rbES1);
            this.ConfigPanel.Controls.Add(this.label1);
            this.ConfigPanel.Controls.Add(this.chkChangeUpload);
            this.ConfigPanel.Controls.Add(this.label14);
            this.ConfigPanel.Controls.Add(this.txtScanTime);
            this.ConfigPanel.Controls.Add(this.label11);
            this.ConfigPanel.Controls.Add(this.txtDeviceSecret);
            this.ConfigPanel.Controls.Add(this.label10);
            this.ConfigPanel.Controls.Add(this.txtPort);
            this.ConfigPanel.Controls.Add(this.label5);
            this.ConfigPanel.Controls.Add(this.label9);
            this.ConfigPanel.Controls.Add(this.label7);
            this.ConfigPanel.Controls.Add(this.label3);
            this.ConfigPanel.Controls.Add(this.txtDeviceID);
            this.ConfigPanel.Controls.Add(this.label4);
            this.ConfigPanel.Controls.Add(this.txtHostName);
            this.ConfigPanel.Controls.Add(this.label2);
            this.ConfigPanel.Location = new System.Drawing.Point(14, 12);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 202);
            this.ConfigPanel.TabIndex = 3;
            this.ConfigPanel.Tag = "服务器配置";
            // 
            // txtServiceID
            // 
            this.txtServiceID.Location = new System.Drawing.Point(239, 54);
            this.txtServiceID.Multiline = true;
            this.txtServiceID.Name = "txtServiceID";
            this.txtServiceID.Size = new System.Drawing.Size(69, 18);
            this.txtServiceID.TabIndex = 66;
            this.txtServiceID.Text = "IO";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(196, 57);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 65;
            this.label6.Text = "服务ID:";
            // 
            // chkSystemReset
            // 
            this.chkSystemReset.AutoSize = true;
            this.chkSystemReset.Checked = true;
            this.chkSystemReset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSystemReset.Location = new System.Drawing.Point(232, 115);
            this.chkSystemReset.Name = "chkSystemReset";
            this.chkSystemReset.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSystemReset.Size = new System.Drawing.Size(72, 16);
            this.chkSystemReset.TabIndex = 56;
            this.chkSystemReset.Text = "系统复位";
            this.chkSystemReset.UseVisualStyleBackColor = true;
            // 
            // rbES2
            // 
            this.rbES2.AutoSize = true;
            this.rbES2.Location = new System.Drawing.Point(210, 142);
            this.rbES2.Name = "rbES2";
            this.rbES2.Size = new System.Drawing.Size(95, 16);
            this.rbES2.TabIndex = 55;
            this.rbES2.Text = "项目实例参数";
            this.rbES2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbES2.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(7, 144);
            this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(113, 12);
            this.label13.TabIndex = 54;
            this.label13.Text = "服务|事件交互方式:";
            // 
            // rbES1
            // 
            this.rbES1.AutoSize = true;
            this.rbES1.Checked = true;
            this.rbES1.Location = new System.Drawing.Point(127, 142);
            this.rbES1.Name = "rbES1";
            this.rbES1.Size = new System.Drawing.Size(59, 16);
            this.rbES1.TabIndex = 53;
            this.rbES1.TabStop = true;
            this.rbES1.Text = "IO属性";
            this.rbES1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbES1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 12);
            this.label1.TabIndex = 52;
            this.label1.Text = "通过物联网平台NTP服务获取实时时间";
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
            this.label14.Location = new System.Drawing.Point(165, 95);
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
            this.txtScanTime.Size = new System.Drawing.Size(93, 18);
            this.txtScanTime.TabIndex = 40;
            this.txtScanTime.Text = "30";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(7, 94);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "扫描间隔:";
            // 
            // txtDeviceSecret
            // 
            this.txtDeviceSecret.Location = new System.Drawing.Point(68, 54);
            this.txtDeviceSecret.Multiline = true;
            this.txtDeviceSecret.Name = "txtDeviceSecret";
            this.txtDeviceSecret.Size = new System.Drawing.Size(123, 18);
            this.txtDeviceSecret.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(9, 60);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 32;
            this.label10.Text = "设备密钥:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(271, 10);
            this.txtPort.Multiline = true;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(37, 18);
            this.txtPort.TabIndex = 31;
            this.txtPort.Text = "1883";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(238, 13);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 30;
            this.label5.Text = "端口:";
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
            this.label3.Location = new System.Drawing.Point(11, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(299, 1);
            this.label3.TabIndex = 24;
            // 
            // txtDeviceID
            // 
            this.txtDeviceID.Location = new System.Drawing.Point(68, 32);
            this.txtDeviceID.Multiline = true;
            this.txtDeviceID.Name = "txtDeviceID";
            this.txtDeviceID.Size = new System.Drawing.Size(166, 18);
            this.txtDeviceID.TabIndex = 21;
            this.txtDeviceID.TextChanged += new System.EventHandler(this.txtProductID_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(10, 36);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "设备ID:";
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
            this.label2.Location = new System.Drawing.Point(11, 13);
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
            this.Text = "Config";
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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDeviceID;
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
        private System.Windows.Forms.TextBox txtDeviceSecret;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.Panel ConfigPanelEx2;
        private System.Windows.Forms.CheckedListBox lstSysIO;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtScanTime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkChangeUpload;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbES2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rbES1;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckBox chkSystemReset;
        private System.Windows.Forms.TextBox txtServiceID;
        private System.Windows.Forms.Label label6;
    }
}
