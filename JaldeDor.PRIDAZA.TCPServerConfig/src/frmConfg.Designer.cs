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
            this.ConfigPanel.SuspendLayout();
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
            this.lstIOName.TabIndex = 1;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(257, 5);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(53, 23);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "导入";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(346, 239);
            this.Controls.Add(this.ConfigPanel);
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ConfigPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.ListBox lstIOName;

    }
}
