/*
 * Edits the Mbus gathering settings. The constructor unpacks a saved ParameterConfig block into a
 * grab-type combo, three HH:mm time boxes, an address offset and an address list. Config reads
 * those controls back into a fresh ParameterConfig and returns its packed bytes. The list buttons
 * add, replace or remove addresses, and selecting a row copies its text into the edit box so it
 * can be changed and written back with the update button.
 */
using System;
using System.Windows.Forms;
namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        private ParameterConfig config;
        ConfigParameter parameter = null;
        /// <summary>
        /// Fills the two panels from the saved "Mbus" block; without it the ParameterConfig
        /// defaults show (automatic grab, 00:00, 08:00, 16:00, offset 0, no addresses).
        /// </summary>
        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            config = new ParameterConfig();
            if (InitConfig != null)
            {
                config = new ParameterConfig(InitConfig);
                // A block that is given but fails IsConfigOK is replaced by a blank one, so it
                // shows the same defaults as no block at all.
                if (!config.IsConfigOK)
                    config = new ParameterConfig();
            }
            // A stored grab type past the combo's items selects index 1. For example, 5 with three
            // items selects the second entry.
            cmbGrabType.SelectedIndex = config.GrabType < cmbGrabType.Items.Count ? config.GrabType : 1;
            txtTime1.Text = config.GatheringTimeH[0].ToString("00") + ":" + config.GatheringTimeM[0].ToString("00");
            txtTime2.Text = config.GatheringTimeH[1].ToString("00") + ":" + config.GatheringTimeM[1].ToString("00");
            txtTime3.Text = config.GatheringTimeH[2].ToString("00") + ":" + config.GatheringTimeM[2].ToString("00");
            txtAddrOffset.Text = config.AddrOffset.ToString();
            if (config.Addrs != null)
            {
                for (int i = 0; i < config.Addrs.Length; i++)
                    lstAddr.Items.Add(config.Addrs[i]);
            }
        }
        /// <summary>
        /// A time is "HH:mm"; a bad time or offset shows the error and returns null.
        /// </summary>
        public byte[] Config()
        {
            try
            {
                config = new ParameterConfig();
                config.GrabType = (byte)cmbGrabType.SelectedIndex;
                TextBox[] times = new TextBox[] { txtTime1, txtTime2, txtTime3 };
                for (int i = 0; i < times.Length; i++)
                {
                    // Text without ':' splits to one element, so hm[1] throws into the catch. Any
                    // number from 0 to 255 parses, and "8:5" reads as 08:05.
                    string[] hm = times[i].Text.Split(':');
                    config.GatheringTimeH[i] = byte.Parse(hm[0]);
                    config.GatheringTimeM[i] = byte.Parse(hm[1]);
                }
                config.AddrOffset = Int32.Parse(txtAddrOffset.Text);
                // Addresses are saved in list row order.
                config.Addrs = new string[lstAddr.Items.Count];
                for (int i = 0; i < config.Addrs.Length; i++)
                    config.Addrs[i] = lstAddr.Items[i].ToString();
                return config.Dump();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString());
            }
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtAddr.Text.Length == 0)
            {
                MessageBox.Show("Mbus地址不能为空!!!");
                return;
            }
            // Duplicates are not checked, so the same address can appear twice.
            lstAddr.Items.Add(txtAddr.Text);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lstAddr.SelectedIndex > -1)
                lstAddr.Items.RemoveAt(lstAddr.SelectedIndex);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // An empty edit box leaves the selected row unchanged.
            if (lstAddr.SelectedIndex > -1 && txtAddr.Text.Length > 0)
                lstAddr.Items[lstAddr.SelectedIndex] = txtAddr.Text;
        }

        private void lstAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstAddr.SelectedItem != null)
                txtAddr.Text = lstAddr.SelectedItem.ToString();
        }
    }
}
