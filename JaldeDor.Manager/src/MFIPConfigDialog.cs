using System;
using System.Net;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>A dialog that edits one ER config record of the device.</summary>
    public interface IYFErConfig
    {
        string ConfigName { get; }
        void SetConfig(byte[] config);
        byte[] GetConfig();
        DialogResult ShowDialog();
    }

    /// <summary>
    /// 网络配置: the 104-byte network record. Layout (UInt32 little-endian unless said): 0 enable,
    /// 4 interface count, 8 flags (bit 0 DHCP, bit 1 dynamic DNS), 12 IP, 16 subnet mask,
    /// 20 gateway, 24 DNS 1, 28 DNS 2 (addresses as their 4 bytes in order), 32 interface type,
    /// 36 MAC length, 40..103 MAC bytes.
    /// </summary>
    public class MFIPConfigDialog : Form, IYFErConfig
    {
        byte[] m_config = new byte[104];
        private CheckBox chkDhcp;
        private TextBox[] txtAddr = new TextBox[5];
        private TextBox txtMac;
        private Button btnOK;
        private Button btnCancel;
        static readonly string[] AddrNames = { "IP地址", "子网掩码", "默认网关", "首选DNS", "备用DNS" };

        public MFIPConfigDialog()
        {
            InitializeComponent();
        }

        public string ConfigName { get { return "NETWORK"; } }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.chkDhcp = new CheckBox();
            this.chkDhcp.Name = "chkDhcp";
            this.chkDhcp.Text = "DHCP";
            this.chkDhcp.Location = new System.Drawing.Point(100, 10);
            this.Controls.Add(this.chkDhcp);
            for (int i = 0; i < txtAddr.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = AddrNames[i];
                lbl.Location = new System.Drawing.Point(12, 43 + i * 30);
                lbl.Size = new System.Drawing.Size(84, 20);
                this.Controls.Add(lbl);
                txtAddr[i] = new TextBox();
                txtAddr[i].Name = "txtAddr" + i.ToString();
                txtAddr[i].Location = new System.Drawing.Point(100, 40 + i * 30);
                txtAddr[i].Size = new System.Drawing.Size(160, 21);
                this.Controls.Add(txtAddr[i]);
            }
            Label lblMac = new Label();
            lblMac.Text = "MAC地址";
            lblMac.Location = new System.Drawing.Point(12, 193);
            lblMac.Size = new System.Drawing.Size(84, 20);
            this.Controls.Add(lblMac);
            this.txtMac = new TextBox();
            this.txtMac.Name = "txtMac";
            this.txtMac.Location = new System.Drawing.Point(100, 190);
            this.txtMac.Size = new System.Drawing.Size(160, 21);
            this.Controls.Add(this.txtMac);
            this.btnOK = new Button();
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(100, 225);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.Add(this.btnOK);
            this.btnCancel = new Button();
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(185, 225);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "网络配置";
            this.ResumeLayout(false);
        }

        public void SetConfig(byte[] config)
        {
            // A shorter input keeps the rest of the earlier record; a longer one is cut to 104
            // bytes.
            Array.Copy(config, m_config, Math.Min(config.Length, m_config.Length));
            chkDhcp.Checked = (BitConverter.ToUInt32(m_config, 8) & 1) != 0;
            for (int i = 0; i < txtAddr.Length; i++)
            {
                byte[] ip = new byte[4];
                Array.Copy(m_config, 12 + i * 4, ip, 0, 4);
                txtAddr[i].Text = new IPAddress(ip).ToString();
            }
            // Capped at 64 so that bytes 40..103 are never overrun.
            int macLen = (int)Math.Min(BitConverter.ToUInt32(m_config, 36), 64u);
            txtMac.Text = BitConverter.ToString(m_config, 40, macLen);
        }

        /// <summary>The record with the edited fields; null when a field does not parse.</summary>
        public byte[] GetConfig()
        {
            // Works on a copy, so enable, the counts, the interface type and flag bit 1 pass
            // through unchanged, and m_config stays as loaded.
            byte[] config = (byte[])m_config.Clone();
            uint flags = BitConverter.ToUInt32(config, 8) & ~1u;
            Array.Copy(BitConverter.GetBytes(chkDhcp.Checked ? flags | 1u : flags), 0, config, 8, 4);
            for (int i = 0; i < txtAddr.Length; i++)
            {
                IPAddress ip;
                // IPv6 is refused because each slot holds 4 bytes.
                if (!IPAddress.TryParse(txtAddr[i].Text.Trim(), out ip) || ip.GetAddressBytes().Length != 4)
                    return null;
                Array.Copy(ip.GetAddressBytes(), 0, config, 12 + i * 4, 4);
            }
            // "00-1A-2B", "00:1A:2B" and "00 1A 2B" all give three bytes; an empty box gives
            // length 0.
            string[] mac = txtMac.Text.Trim().Split(new char[] { '-', ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (mac.Length > 64)
                return null;
            // Clears the old MAC so a shorter new one leaves no stale bytes.
            Array.Clear(config, 40, 64);
            for (int i = 0; i < mac.Length; i++)
            {
                byte b;
                if (!byte.TryParse(mac[i], System.Globalization.NumberStyles.HexNumber, null, out b))
                    return null;
                config[40 + i] = b;
            }
            Array.Copy(BitConverter.GetBytes((uint)mac.Length), 0, config, 36, 4);
            return config;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only validates here; the record built is not kept.
            if (GetConfig() == null)
            {
                MessageBox.Show("地址格式错误!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
