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
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.lstIOName = new System.Windows.Forms.ListBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.ConfigPanelEx1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDeviceAddr = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPortType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPortAddr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPortConfig = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFloatRange = new System.Windows.Forms.TextBox();
            this.ConfigPanel.SuspendLayout();
            this.ConfigPanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.lstIOName);
            this.ConfigPanel.Controls.Add(this.btnLoad);
            this.ConfigPanel.Location = new System.Drawing.Point(12, 12);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanel.TabIndex = 0;
            this.ConfigPanel.Tag = "IO配置";
            // 
            // lstIOName
            // 
            this.lstIOName.FormattingEnabled = true;
            this.lstIOName.ItemHeight = 12;
            this.lstIOName.Location = new System.Drawing.Point(11, 31);
            this.lstIOName.Name = "lstIOName";
            this.lstIOName.Size = new System.Drawing.Size(298, 160);
            this.lstIOName.TabIndex = 0;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(257, 5);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(53, 23);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "导入";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // ConfigPanelEx1
            // 
            this.ConfigPanelEx1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanelEx1.Controls.Add(this.label1);
            this.ConfigPanelEx1.Controls.Add(this.txtDeviceAddr);
            this.ConfigPanelEx1.Controls.Add(this.label2);
            this.ConfigPanelEx1.Controls.Add(this.txtPortType);
            this.ConfigPanelEx1.Controls.Add(this.label3);
            this.ConfigPanelEx1.Controls.Add(this.txtPortAddr);
            this.ConfigPanelEx1.Controls.Add(this.label4);
            this.ConfigPanelEx1.Controls.Add(this.txtPortConfig);
            this.ConfigPanelEx1.Controls.Add(this.label5);
            this.ConfigPanelEx1.Controls.Add(this.txtFloatRange);
            this.ConfigPanelEx1.Location = new System.Drawing.Point(342, 12);
            this.ConfigPanelEx1.Name = "ConfigPanelEx1";
            this.ConfigPanelEx1.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanelEx1.TabIndex = 1;
            this.ConfigPanelEx1.Tag = "端口配置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "设备地址:";
            // 
            // txtDeviceAddr
            // 
            this.txtDeviceAddr.Location = new System.Drawing.Point(77, 9);
            this.txtDeviceAddr.Name = "txtDeviceAddr";
            this.txtDeviceAddr.Size = new System.Drawing.Size(80, 21);
            this.txtDeviceAddr.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "端口类型:";
            // 
            // txtPortType
            // 
            this.txtPortType.Location = new System.Drawing.Point(77, 39);
            this.txtPortType.Name = "txtPortType";
            this.txtPortType.Size = new System.Drawing.Size(80, 21);
            this.txtPortType.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "端口地址:";
            // 
            // txtPortAddr
            // 
            this.txtPortAddr.Location = new System.Drawing.Point(77, 69);
            this.txtPortAddr.Name = "txtPortAddr";
            this.txtPortAddr.Size = new System.Drawing.Size(80, 21);
            this.txtPortAddr.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "端口配置:";
            // 
            // txtPortConfig
            // 
            this.txtPortConfig.Location = new System.Drawing.Point(77, 99);
            this.txtPortConfig.Name = "txtPortConfig";
            this.txtPortConfig.Size = new System.Drawing.Size(160, 21);
            this.txtPortConfig.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "浮动范围:";
            // 
            // txtFloatRange
            // 
            this.txtFloatRange.Location = new System.Drawing.Point(77, 129);
            this.txtFloatRange.Name = "txtFloatRange";
            this.txtFloatRange.Size = new System.Drawing.Size(80, 21);
            this.txtFloatRange.TabIndex = 11;
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(672, 227);
            this.Controls.Add(this.ConfigPanel);
            this.Controls.Add(this.ConfigPanelEx1);
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ConfigPanel.ResumeLayout(false);
            this.ConfigPanel.PerformLayout();
            this.ConfigPanelEx1.ResumeLayout(false);
            this.ConfigPanelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel ConfigPanel;
        public System.Windows.Forms.Panel ConfigPanelEx1;
        private System.Windows.Forms.ListBox lstIOName;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDeviceAddr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPortType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPortAddr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPortConfig;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFloatRange;
    }
}
