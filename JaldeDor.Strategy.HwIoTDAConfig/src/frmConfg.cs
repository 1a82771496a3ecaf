/*
 * Shows one DeviceConfig block as editable fields and turns the edited fields back into a block.
 * The constructor first sets combo defaults, then fills the controls from a parsed block, then
 * calls LoadIOList and LoadSubDevice. Config() does the reverse. It copies every control into a
 * fresh DeviceConfig and runs SyncSubDevice and SyncItem. It then dumps the block, or shows a
 * message and returns null when a step throws. The config field is replaced in both directions, so
 * the last Config() call leaves the newest object there.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// Huawei IoTDA config: the cloud fields of DeviceConfig, its sub-devices and the IO upload
    /// list, as in 025's form without the route and region parts.
    /// </summary>
    public partial class frmConfg : Form
    {
        DeviceConfig config;
        ConfigParameter parameter;

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            // These defaults are set before loading, so they remain when InitConfig is null, fails
            // the header check or throws part way.
            InitializeComponent();
            // Also fires cmbConnType_SelectedIndexChanged, which greys the NTP box.
            cmbConnType.SelectedIndex = 3;
            cmbIoTDAEmailSize.SelectedIndex = 0;
            this.parameter = parameter;
            // Keeps config non-null even when no block is given or parsing throws.
            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    config = new DeviceConfig(InitConfig);
                    // DeviceConfig reports OK once the header matches, even if the block ends
                    // early. A block that stops after SubDevice therefore shows the defaults
                    // "IoTDAEmail", "IO" and a checked system reset.
                    if (config.IsConfigOK)
                    {
                        txtHostName.Text = config.sHostName;
                        txtPort.Text = config.iPort.ToString();
                        txtDeviceID.Text = config.sDeviceID;
                        txtDeviceSecret.Text = config.sDeviceSecret;
                        // Stored indexes are used as they are. A value outside the combo's items
                        // makes SelectedIndex throw, and the catch leaves the remaining controls
                        // unfilled.
                        cmbConnType.SelectedIndex = config.iConnType;
                        txtScanTime.Text = config.iScanTime.ToString();
                        txtNtpServer.Text = config.sNtpServer;
                        // Only the value 1 checks the box; any other byte leaves it clear.
                        chkChangeUpload.Checked = (config.iChangeUpload == 1);
                        txtIoTDAEmail.Text = config.IoTDAEmail;
                        cmbIoTDAEmailSize.SelectedIndex = config.IoTDAEmailSize;
                        txtIoTDAEvent.Text = config.IoTDAEvent;
                        chkForceEthernet.Checked = (config.iForceEthernet == 1);
                        chkSystemReset.Checked = (config.iSystemReset == 1);
                        txtServiceID.Text = config.sServiceID;
                    }
                }
                catch (Exception ex)
                {
                    // Controls filled before the failing line keep their loaded values.
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }
            // The lists are loaded after the fields, whether or not parsing succeeded.
            LoadIOList();
            LoadSubDevice();
        }

        /// <summary>
        /// 当前配置的生成
        /// </summary>
        public byte[] Config()
        {
            try
            {
                // Starting from a new DeviceConfig means any field not assigned below keeps its
                // class default.
                config = new DeviceConfig();
                config.sHostName = txtHostName.Text;
                // Int32.Parse throws FormatException on empty or non-numeric text, which lands in
                // the catch and returns null.
                config.iPort = Int32.Parse(txtPort.Text);
                config.sDeviceID = txtDeviceID.Text;
                config.sDeviceSecret = txtDeviceSecret.Text;
                config.iConnType = cmbConnType.SelectedIndex;
                config.iScanTime = Int32.Parse(txtScanTime.Text);
                config.sNtpServer = txtNtpServer.Text;
                config.iChangeUpload = (byte)(chkChangeUpload.Checked ? 1 : 0);
                config.IoTDAEmail = txtIoTDAEmail.Text;
                // With no selection the index is -1, and the cast stores it as 255.
                config.IoTDAEmailSize = (byte)(cmbIoTDAEmailSize.SelectedIndex);
                config.IoTDAEvent = txtIoTDAEvent.Text;
                config.iForceEthernet = (byte)(chkForceEthernet.Checked ? 1 : 0);
                config.iSystemReset = (byte)(chkSystemReset.Checked ? 1 : 0);
                config.sServiceID = txtServiceID.Text;
                // These run after config has been replaced and before Dump, so they work on the
                // new object.
                SyncSubDevice();
                SyncItem();
                return config.Dump();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return null;
            }
        }

        private void cmbConnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The NTP server is editable only for index 2, "2 - TLS直连".
            txtNtpServer.Enabled = (cmbConnType.SelectedIndex == 2);
        }
    }
}
