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
        /// Hand-written layout: 云配置 (this file), 子设备 and IO配置 (ConfigForms, shared with 026).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ConfigPanel = NewPanel(this, "ConfigPanel", "云配置");
            this.ConfigPanel.Location = new System.Drawing.Point(14, 12);
            NewLabel(this.ConfigPanel, "服务地址:", 7, 14);
            this.txtHostName = NewText(this.ConfigPanel, "txtHostName", "", 68, 10, 166);
            NewLabel(this.ConfigPanel, "端口:", 238, 14);
            this.txtPort = NewText(this.ConfigPanel, "txtPort", "1883", 271, 10, 37);
            NewLabel(this.ConfigPanel, "产品号:", 7, 39);
            this.txtProductId = NewText(this.ConfigPanel, "txtProductId", "", 68, 35, 93);
            NewLabel(this.ConfigPanel, "设备号:", 166, 39);
            this.txtDeviceId = NewText(this.ConfigPanel, "txtDeviceId", "", 215, 35, 93);
            NewLabel(this.ConfigPanel, "用户名:", 7, 64);
            this.txtUserName = NewText(this.ConfigPanel, "txtUserName", "", 68, 60, 93);
            NewLabel(this.ConfigPanel, "密码:", 166, 64);
            this.txtPassword = NewText(this.ConfigPanel, "txtPassword", "", 215, 60, 93);
            NewLabel(this.ConfigPanel, "扫描间隔:", 7, 89);
            this.txtScanTime = NewText(this.ConfigPanel, "txtScanTime", "30", 68, 85, 93);
            NewLabel(this.ConfigPanel, "秒", 165, 89);
            this.chkChangeUpload = NewCheck(this.ConfigPanel, "chkChangeUpload", "变化上传", false, 196, 87);
            NewLabel(this.ConfigPanel, "校时服务:", 7, 114);
            this.txtNtpServer = NewText(this.ConfigPanel, "txtNtpServer", "203.0.113.94", 68, 110, 93);
            this.chkSystemReset = NewCheck(this.ConfigPanel, "chkSystemReset", "系统复位", true, 196, 112);
            NewLabel(this.ConfigPanel, "邮件服务:", 7, 139);
            this.txtIoTScrEmail = NewText(this.ConfigPanel, "txtIoTScrEmail", "IoTScrEmail", 68, 135, 123);
            NewLabel(this.ConfigPanel, "端口:", 238, 139);
            this.txtIoTScrEmailSize = NewText(this.ConfigPanel, "txtIoTScrEmailSize", "0", 271, 135, 37);
            NewLabel(this.ConfigPanel, "收件邮箱:", 7, 164);
            this.txtIoTObjEmail = NewText(this.ConfigPanel, "txtIoTObjEmail", "IoTObjEmail", 68, 160, 123);
            this.chkForceEthernet = NewCheck(this.ConfigPanel, "chkForceEthernet", "强制以太网通道", false, 68, 187);
            this.InitSubDevicePanel();
            this.ConfigPanelEx1.Location = new System.Drawing.Point(339, 12);
            this.InitIOPanel();
            this.ConfigPanelEx2.Location = new System.Drawing.Point(664, 12);
            // 
            // frmConfg
            // 
            this.ClientSize = new System.Drawing.Size(998, 254);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtProductId;
        private System.Windows.Forms.TextBox txtDeviceId;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtScanTime;
        private System.Windows.Forms.CheckBox chkChangeUpload;
        private System.Windows.Forms.TextBox txtNtpServer;
        private System.Windows.Forms.CheckBox chkSystemReset;
        private System.Windows.Forms.TextBox txtIoTScrEmail;
        private System.Windows.Forms.TextBox txtIoTScrEmailSize;
        private System.Windows.Forms.TextBox txtIoTObjEmail;
        private System.Windows.Forms.CheckBox chkForceEthernet;
    }
}
