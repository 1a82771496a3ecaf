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
        /// Hand-written layout: 服务器配置 (this file) and IO配置 (ConfigForms, shared with 026/036).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ConfigPanel = NewPanel(this, "ConfigPanel", "服务器配置");
            this.ConfigPanel.Location = new System.Drawing.Point(14, 12);
            NewLabel(this.ConfigPanel, "服务地址:", 7, 14);
            this.txtHostName = NewText(this.ConfigPanel, "txtHostName", "", 80, 10, 228);
            NewLabel(this.ConfigPanel, "项目ID:", 7, 39);
            this.txtProjectID = NewText(this.ConfigPanel, "txtProjectID", "", 80, 35, 80);
            NewLabel(this.ConfigPanel, "采集ID:", 166, 39);
            this.txtCollectID = NewText(this.ConfigPanel, "txtCollectID", "", 228, 35, 80);
            NewLabel(this.ConfigPanel, "AES密钥:", 7, 64);
            this.txtAESSecret = NewText(this.ConfigPanel, "txtAESSecret", "", 80, 60, 228);
            NewLabel(this.ConfigPanel, "AES向量:", 7, 89);
            this.txtAESIV = NewText(this.ConfigPanel, "txtAESIV", "", 80, 85, 228);
            NewLabel(this.ConfigPanel, "工作模式:", 7, 114);
            this.txtPatterns = NewText(this.ConfigPanel, "txtPatterns", "0", 80, 110, 80);
            NewLabel(this.ConfigPanel, "加密算法:", 166, 114);
            this.txtAlgorithm = NewText(this.ConfigPanel, "txtAlgorithm", "0", 228, 110, 80);
            NewLabel(this.ConfigPanel, "上传间隔:", 7, 139);
            this.txtUploadTime = NewText(this.ConfigPanel, "txtUploadTime", "0", 80, 135, 80);
            NewLabel(this.ConfigPanel, "心跳间隔:", 166, 139);
            this.txtHeartTime = NewText(this.ConfigPanel, "txtHeartTime", "0", 228, 135, 80);
            NewLabel(this.ConfigPanel, "续传时间:", 7, 164);
            this.txtResumeTime = NewText(this.ConfigPanel, "txtResumeTime", "0", 80, 160, 80);
            this.chkHourUpload = NewCheck(this.ConfigPanel, "chkHourUpload", "整点上传", false, 166, 162);
            this.InitIOPanel();
            this.ConfigPanelEx2.Location = new System.Drawing.Point(339, 12);
            // 
            // frmConfg
            // 
            this.ClientSize = new System.Drawing.Size(674, 254);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.TextBox txtProjectID;
        private System.Windows.Forms.TextBox txtCollectID;
        private System.Windows.Forms.TextBox txtAESSecret;
        private System.Windows.Forms.TextBox txtAESIV;
        private System.Windows.Forms.TextBox txtPatterns;
        private System.Windows.Forms.TextBox txtAlgorithm;
        private System.Windows.Forms.TextBox txtUploadTime;
        private System.Windows.Forms.TextBox txtHeartTime;
        private System.Windows.Forms.TextBox txtResumeTime;
        private System.Windows.Forms.CheckBox chkHourUpload;
    }
}
