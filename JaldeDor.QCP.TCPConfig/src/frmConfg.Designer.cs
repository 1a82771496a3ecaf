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
            this.lstDB = new System.Windows.Forms.ListBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.ConfigPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.lstDB);
            this.ConfigPanel.Controls.Add(this.btnLoad);
            this.ConfigPanel.Location = new System.Drawing.Point(16, 15);
            this.ConfigPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(425, 254);
            this.ConfigPanel.TabIndex = 0;
            this.ConfigPanel.Tag = "IO配置";
            // 
            // lstDB
            // 
            this.lstDB.FormattingEnabled = true;
            this.lstDB.ItemHeight = 15;
            this.lstDB.Location = new System.Drawing.Point(11, 10);
            this.lstDB.Margin = new System.Windows.Forms.Padding(4);
            this.lstDB.Name = "lstDB";
            this.lstDB.Size = new System.Drawing.Size(323, 229);
            this.lstDB.TabIndex = 1;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(341, 9);
            this.btnLoad.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(76, 29);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "导入IO";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(461, 299);
            this.Controls.Add(this.ConfigPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ConfigPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.ListBox lstDB;
    }
}
