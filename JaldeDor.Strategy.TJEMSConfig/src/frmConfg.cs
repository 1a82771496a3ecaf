/*
 * Edits a device configuration in a form. The constructor decodes a saved byte block into
 * DeviceConfig, copies its fields into the text boxes and check box, then loads the IO list.
 * Config reads the controls back into a new DeviceConfig, runs SyncItem and returns the dumped
 * bytes. Both methods share the config field, so Config replaces whatever the constructor loaded.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// TJEMS config: the server fields of DeviceConfig and the IO upload list.
    /// </summary>
    public partial class frmConfg : Form
    {
        DeviceConfig config;
        ConfigParameter parameter;

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            // Starting from an empty config keeps config non-null when InitConfig is null or its
            // decoding throws.
            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    config = new DeviceConfig(InitConfig);
                    if (config.IsConfigOK)
                    {
                        txtHostName.Text = config.sHostName;
                        txtProjectID.Text = config.ProjectID;
                        txtCollectID.Text = config.CollectID;
                        txtAESSecret.Text = config.AESSecret;
                        txtAESIV.Text = config.AESIV;
                        txtPatterns.Text = config.Patterns.ToString();
                        txtAlgorithm.Text = config.Algorithm.ToString();
                        txtUploadTime.Text = config.UploadTime.ToString();
                        txtHeartTime.Text = config.HeartTime.ToString();
                        txtResumeTime.Text = config.ResumeTime.ToString();
                        // Only a stored value of 1 ticks the box; any other byte shows it
                        // unticked.
                        chkHourUpload.Checked = (config.HourUpload == 1);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("[出错]" + ex.Message);
                }
            }
            // The IO list loads after the try, so it loads even when decoding threw.
            LoadIOList();
        }

        public byte[] Config()
        {
            try
            {
                // A number box that does not parse throws; the error is shown and null returned.
                config = new DeviceConfig();
                config.sHostName = txtHostName.Text;
                config.ProjectID = txtProjectID.Text;
                config.CollectID = txtCollectID.Text;
                config.AESSecret = txtAESSecret.Text;
                config.AESIV = txtAESIV.Text;
                config.Patterns = int.Parse(txtPatterns.Text);
                config.Algorithm = int.Parse(txtAlgorithm.Text);
                config.UploadTime = int.Parse(txtUploadTime.Text);
                config.HeartTime = int.Parse(txtHeartTime.Text);
                config.ResumeTime = int.Parse(txtResumeTime.Text);
                // Written as 1 or 0 to match the == 1 test used when loading.
                config.HourUpload = (byte)(chkHourUpload.Checked ? 1 : 0);
                // This runs before Dump, so whatever SyncItem puts into config is included in the
                // returned bytes.
                SyncItem();
                return config.Dump();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            return null;
        }
    }
}
