/*
 * Edits the TTIoTLinks device configuration. The constructor decodes the saved block with
 * DeviceConfig(byte[]), copies each scalar field into a control, then loads the IO and sub-device
 * lists. Config copies the controls into a fresh DeviceConfig, syncs the sub-devices and IO
 * selection into it, and returns Dump's bytes. If a number does not parse, it shows the error and
 * returns null instead.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// TTIoTLinks config: the cloud fields of DeviceConfig, its sub-devices and the IO upload list.
    /// </summary>
    public partial class frmConfg : Form
    {
        DeviceConfig config;
        ConfigParameter parameter;

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    // A block cut short still sets IsConfigOK, so fields past the cut show their
                    // defaults. For example, the e-mail server box shows "IoTScrEmail", and the
                    // reset box stays ticked because iSystemReset defaults to 1.
                    config = new DeviceConfig(InitConfig);
                    if (config.IsConfigOK)
                    {
                        txtHostName.Text = config.sHostName;
                        txtPort.Text = config.iPort.ToString();
                        txtProductId.Text = config.sProductId;
                        txtDeviceId.Text = config.sDeviceId;
                        txtUserName.Text = config.sUserName;
                        txtPassword.Text = config.sPassword;
                        txtScanTime.Text = config.iScanTime.ToString();
                        txtNtpServer.Text = config.sNtpServer;
                        chkChangeUpload.Checked = (config.iChangeUpload == 1);
                        txtIoTScrEmail.Text = config.IoTScrEmail;
                        txtIoTScrEmailSize.Text = config.IoTScrEmailSize.ToString();
                        txtIoTObjEmail.Text = config.IoTObjEmail;
                        chkForceEthernet.Checked = (config.iForceEthernet == 1);
                        chkSystemReset.Checked = (config.iSystemReset == 1);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }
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
                // On a fresh instance UploadIO and SubDevice start null, so they hold only what
                // the two sync calls below set.
                config = new DeviceConfig();
                config.sHostName = txtHostName.Text;
                config.iPort = Int32.Parse(txtPort.Text);
                config.sProductId = txtProductId.Text;
                config.sDeviceId = txtDeviceId.Text;
                config.sUserName = txtUserName.Text;
                config.sPassword = txtPassword.Text;
                config.iScanTime = Int32.Parse(txtScanTime.Text);
                config.sNtpServer = txtNtpServer.Text;
                config.iChangeUpload = (byte)(chkChangeUpload.Checked ? 1 : 0);
                config.IoTScrEmail = txtIoTScrEmail.Text;
                // Byte.Parse accepts only 0 to 255; any other text throws, and Config returns
                // null.
                config.IoTScrEmailSize = Byte.Parse(txtIoTScrEmailSize.Text);
                config.IoTObjEmail = txtIoTObjEmail.Text;
                config.iForceEthernet = (byte)(chkForceEthernet.Checked ? 1 : 0);
                config.iSystemReset = (byte)(chkSystemReset.Checked ? 1 : 0);
                // Both syncs must run before Dump, which writes SubDevice and UploadIO as
                // '|'-joined lists.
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
    }
}
