using System.Windows.Forms;

// The "子设备" panel shared by the 026 and 036 config plug-ins (each compiles this file into its
// own frmConfg): the cloud sub-devices in DeviceConfig.SubDevice, one entry
// "product-device-secret-IO device" each, as 025's form keeps them.
namespace JaldeDor
{
    partial class frmConfg
    {
        public System.Windows.Forms.Panel ConfigPanelEx1;
        private System.Windows.Forms.ListBox lstSubDevice;
        private System.Windows.Forms.TextBox txtSubProductID;
        private System.Windows.Forms.TextBox txtSubDeviceID;
        private System.Windows.Forms.TextBox txtSubDeviceSecret;
        private System.Windows.Forms.TextBox txtIODeviceName;
        /// <summary>
        /// True while code replaces or removes a list item, so the selection event does not reload
        /// the edit boxes from the list.
        /// </summary>
        private bool bSubUpdate;

        private void InitSubDevicePanel()
        {
            this.ConfigPanelEx1 = NewPanel(this, "ConfigPanelEx1", "子设备");
            this.lstSubDevice = new System.Windows.Forms.ListBox();
            this.lstSubDevice.Location = new System.Drawing.Point(9, 10);
            this.lstSubDevice.Name = "lstSubDevice";
            this.lstSubDevice.Size = new System.Drawing.Size(299, 100);
            this.lstSubDevice.SelectedIndexChanged += new System.EventHandler(this.lstSubDevice_SelectedIndexChanged);
            this.ConfigPanelEx1.Controls.Add(this.lstSubDevice);
            NewLabel(this.ConfigPanelEx1, "子产品ID:", 9, 122);
            this.txtSubProductID = NewText(this.ConfigPanelEx1, "txtSubProductID", "", 80, 118, 228);
            NewLabel(this.ConfigPanelEx1, "子设备ID:", 9, 147);
            this.txtSubDeviceID = NewText(this.ConfigPanelEx1, "txtSubDeviceID", "", 80, 143, 228);
            NewLabel(this.ConfigPanelEx1, "子设备密钥:", 9, 172);
            this.txtSubDeviceSecret = NewText(this.ConfigPanelEx1, "txtSubDeviceSecret", "", 80, 168, 228);
            NewLabel(this.ConfigPanelEx1, "IO设备:", 9, 197);
            this.txtIODeviceName = NewText(this.ConfigPanelEx1, "txtIODeviceName", "", 80, 193, 80);
            NewButton(this.ConfigPanelEx1, "btnSubAdd", "添加", 166, this.btnSubAdd_Click);
            NewButton(this.ConfigPanelEx1, "btnSubUpdate", "更新", 213, this.btnSubUpdate_Click);
            NewButton(this.ConfigPanelEx1, "btnSubDel", "删除", 260, this.btnSubDel_Click);
        }

        /// <summary>
        /// All buttons share y 192, the row of the IO device box.
        /// </summary>
        private static void NewButton(Control parent, string name, string text, int x, System.EventHandler click)
        {
            System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
            btn.Location = new System.Drawing.Point(x, 192);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(45, 23);
            btn.Text = text;
            btn.Click += click;
            parent.Controls.Add(btn);
        }

        /// <summary>
        /// Selecting the first entry fills the edit boxes from it.
        /// </summary>
        private void LoadSubDevice()
        {
            if (config.SubDevice != null && config.SubDevice.Length > 0)
            {
                lstSubDevice.Items.AddRange(config.SubDevice);
                lstSubDevice.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Keeps the edit boxes in the selected entry, then stores the list in config.SubDevice.
        /// </summary>
        private void SyncSubDevice()
        {
            // This must come first, or edits still in the boxes are lost. It does nothing when no
            // entry is selected.
            btnSubUpdate_Click(null, null);
            // An empty list leaves SubDevice null, not an empty array.
            config.SubDevice = null;
            if (lstSubDevice.Items.Count > 0)
            {
                config.SubDevice = new string[lstSubDevice.Items.Count];
                lstSubDevice.Items.CopyTo(config.SubDevice, 0);
            }
        }

        private string SubDeviceText()
        {
            // Readers split the entry on '-', so no field may hold one.
            return txtSubProductID.Text + "-" + txtSubDeviceID.Text + "-" + txtSubDeviceSecret.Text + "-" + txtIODeviceName.Text;
        }

        private void btnSubAdd_Click(object sender, System.EventArgs e)
        {
            // The IO device may be empty; the entry then ends in '-'.
            if (txtSubProductID.Text.Length == 0 || txtSubDeviceID.Text.Length == 0 || txtSubDeviceSecret.Text.Length == 0)
            {
                MessageBox.Show("子产品ID或子设备ID或子设备密钥不能为空!!!");
                return;
            }
            lstSubDevice.Items.Add(SubDeviceText());
            lstSubDevice.SelectedIndex = lstSubDevice.Items.Count - 1;
        }

        private void btnSubUpdate_Click(object sender, System.EventArgs e)
        {
            if (lstSubDevice.SelectedIndex > -1)
            {
                bSubUpdate = true;
                // Overwrites the selected entry with the boxes as they are, empty fields included.
                lstSubDevice.Items[lstSubDevice.SelectedIndex] = SubDeviceText();
                bSubUpdate = false;
            }
        }

        private void btnSubDel_Click(object sender, System.EventArgs e)
        {
            int index = lstSubDevice.SelectedIndex;
            if (index > -1)
            {
                bSubUpdate = true;
                lstSubDevice.Items.RemoveAt(index);
                bSubUpdate = false;
                // Removing the last entry selects the new last one. On an empty list index becomes
                // -1, and the boxes keep their text because the handler skips a null selection.
                if (index >= lstSubDevice.Items.Count)
                {
                    index--;
                }
                lstSubDevice.SelectedIndex = index;
            }
        }

        private void lstSubDevice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (bSubUpdate || lstSubDevice.SelectedItem == null)
            {
                return;
            }
            // Fields missing from the entry show blank; a '-' inside a field shifts the fields
            // after it.
            string[] names = lstSubDevice.SelectedItem.ToString().Split('-');
            txtSubProductID.Text = names[0];
            txtSubDeviceID.Text = names.Length > 1 ? names[1] : "";
            txtSubDeviceSecret.Text = names.Length > 2 ? names[2] : "";
            txtIODeviceName.Text = names.Length > 3 ? names[3] : "";
        }
    }
}
