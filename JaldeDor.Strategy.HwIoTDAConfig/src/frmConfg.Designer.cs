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
        /// Hand-written layout: 云配置 (this file), 子设备 and IO配置 (ConfigForms, shared with 036).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ConfigPanel = NewPanel(this, "ConfigPanel", "云配置");
            this.ConfigPanel.Location = new System.Drawing.Point(14, 12);
            NewLabel(this.ConfigPanel, "服务地址:", 7, 14);
            this.txtHostName = NewText(this.ConfigPanel, "txtHostName", "iot-mqtts.cn-north-4.myhuaweicloud.com", 68, 10, 166);
            NewLabel(this.ConfigPanel, "端口:", 238, 14);
            this.txtPort = NewText(this.ConfigPanel, "txtPort", "1883", 271, 10, 37);
            NewLabel(this.ConfigPanel, "设备ID:", 7, 39);
            this.txtDeviceID = NewText(this.ConfigPanel, "txtDeviceID", "", 68, 35, 240);
            NewLabel(this.ConfigPanel, "设备密钥:", 7, 64);
            this.txtDeviceSecret = NewText(this.ConfigPanel, "txtDeviceSecret", "", 68, 60, 123);
            NewLabel(this.ConfigPanel, "服务ID:", 196, 64);
            this.txtServiceID = NewText(this.ConfigPanel, "txtServiceID", "IO", 243, 60, 65);
            NewLabel(this.ConfigPanel, "连接方式:", 7, 89);
            this.cmbConnType = new System.Windows.Forms.ComboBox();
            this.cmbConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnType.Items.AddRange(new object[] {
            "0 - 无",
            "1 - 无",
            "2 - TLS直连",
            "3 - TCP直连"});
            this.cmbConnType.Location = new System.Drawing.Point(68, 85);
            this.cmbConnType.Name = "cmbConnType";
            this.cmbConnType.Size = new System.Drawing.Size(93, 20);
            this.cmbConnType.SelectedIndexChanged += new System.EventHandler(this.cmbConnType_SelectedIndexChanged);
            this.ConfigPanel.Controls.Add(this.cmbConnType);
            this.chkChangeUpload = NewCheck(this.ConfigPanel, "chkChangeUpload", "变化上传", false, 196, 87);
            NewLabel(this.ConfigPanel, "扫描间隔:", 7, 114);
            this.txtScanTime = NewText(this.ConfigPanel, "txtScanTime", "30", 68, 110, 93);
            NewLabel(this.ConfigPanel, "秒", 165, 114);
            this.chkSystemReset = NewCheck(this.ConfigPanel, "chkSystemReset", "系统复位", true, 196, 112);
            NewLabel(this.ConfigPanel, "校时服务:", 7, 139);
            this.txtNtpServer = NewText(this.ConfigPanel, "txtNtpServer", "203.0.113.94", 68, 135, 93);
            this.chkForceEthernet = NewCheck(this.ConfigPanel, "chkForceEthernet", "强制以太网通道", false, 196, 137);
            NewLabel(this.ConfigPanel, "邮箱:", 7, 164);
            this.txtIoTDAEmail = NewText(this.ConfigPanel, "txtIoTDAEmail", "IoTDAEmail", 68, 160, 123);
            this.cmbIoTDAEmailSize = new System.Windows.Forms.ComboBox();
            this.cmbIoTDAEmailSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIoTDAEmailSize.Items.AddRange(new object[] {
            "0-禁用",
            "1-16",
            "2-32",
            "3-64",
            "4-128",
            "5-256",
            "6-512",
            "7-1024",
            "8-2048",
            "9-4096"});
            this.cmbIoTDAEmailSize.Location = new System.Drawing.Point(196, 160);
            this.cmbIoTDAEmailSize.Name = "cmbIoTDAEmailSize";
            this.cmbIoTDAEmailSize.Size = new System.Drawing.Size(112, 20);
            this.ConfigPanel.Controls.Add(this.cmbIoTDAEmailSize);
            NewLabel(this.ConfigPanel, "目标邮箱:", 7, 189);
            this.txtIoTDAEvent = NewText(this.ConfigPanel, "txtIoTDAEvent", "IoTDAEvent", 68, 185, 123);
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
        private System.Windows.Forms.TextBox txtDeviceID;
        private System.Windows.Forms.TextBox txtDeviceSecret;
        private System.Windows.Forms.TextBox txtServiceID;
        private System.Windows.Forms.ComboBox cmbConnType;
        private System.Windows.Forms.CheckBox chkChangeUpload;
        private System.Windows.Forms.TextBox txtScanTime;
        private System.Windows.Forms.CheckBox chkSystemReset;
        private System.Windows.Forms.TextBox txtNtpServer;
        private System.Windows.Forms.CheckBox chkForceEthernet;
        private System.Windows.Forms.TextBox txtIoTDAEmail;
        private System.Windows.Forms.ComboBox cmbIoTDAEmailSize;
        private System.Windows.Forms.TextBox txtIoTDAEvent;
    }
}
