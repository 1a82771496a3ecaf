/*
 * Edits the IO table of an IOI block: device and port settings in text boxes and the item names in
 * a list box. The shared data field carries the items between calls. SetItem fills it from the
 * incoming block, the load button replaces it from an XML file, and Config() rebuilds it from the
 * list. Priorities never appear in the list box, so Config() takes them back from data by matching
 * names.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        /// <summary>
        /// This field is the only place item priorities are kept, since the list box shows names
        /// alone.
        /// </summary>
        XmlData data = new XmlData();

        /// <summary>
        /// Lists the IO names of the saved IOI table ("name;type") and shows its port settings;
        /// without one the IOIConfig defaults show.
        /// </summary>
        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            IOIConfig config = new IOIConfig();
            if (InitConfig != null)
            {
                config = data.SetItem(InitConfig);
                // A rejected block falls back to defaults and clears the items, so the list stays
                // empty.
                if (!config.IsConfigOK)
                {
                    config = new IOIConfig();
                    data.items = null;
                }
            }
            txtDeviceAddr.Text = config.DeviceAddr.ToString();
            txtPortType.Text = config.PortType.ToString();
            txtPortAddr.Text = config.PortAddr.ToString();
            txtPortConfig.Text = config.PortConfig;
            // InvariantCulture matches the parse in Config(), so "0.5" round-trips under any
            // locale.
            txtFloatRange.Text = config.FloatRange.ToString(CultureInfo.InvariantCulture);
            if (data.items != null)
            {
                for (int i = 0; i < data.items.Length; i++)
                    lstIOName.Items.Add(data.items[i].name);
            }
        }

        /// <summary>
        /// Each listed name keeps the priority it was imported or loaded with (0 if none). Returns
        /// null after a message when a number does not parse or the table does not fit.
        /// </summary>
        public byte[] Config()
        {
            try
            {
                IOIConfig config = new IOIConfig();
                // byte.Parse throws on non-numeric text or on values over 255, for example "256",
                // and Config() then shows a message and returns null.
                config.DeviceAddr = byte.Parse(txtDeviceAddr.Text);
                config.PortType = byte.Parse(txtPortType.Text);
                config.PortAddr = byte.Parse(txtPortAddr.Text);
                config.PortConfig = txtPortConfig.Text;
                config.FloatRange = float.Parse(txtFloatRange.Text, CultureInfo.InvariantCulture);
                XmlData.Item[] items = new XmlData.Item[lstIOName.Items.Count];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = new XmlData.Item();
                    items[i].name = lstIOName.Items[i].ToString();
                    // Matching is by the full "name;type" string; a name with no match keeps
                    // priority 0, and when several match, the last one wins.
                    for (int j = 0; data.items != null && j < data.items.Length; j++)
                    {
                        if (data.items[j].name == items[i].name)
                            items[i].priority = data.items[j].priority;
                    }
                }
                // Later Config() calls match against this rebuilt list, so priorities carry
                // forward.
                data.items = items;
                return data.GetItem(config);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
            // Reached only when parsing or GetItem threw.
            return null;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "(*.xml)|*.xml";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                data = XmlData.LoadFromXml(openFileDialog1.FileName);
                // The list is cleared even when the file is missing or unreadable, so loading a
                // bad file empties it.
                lstIOName.Items.Clear();
                if (data != null && data.items != null)
                {
                    for (int i = 0; i < data.items.Length; i++)
                        lstIOName.Items.Add(data.items[i].name);
                }
                // Config() reads data.items without a null check on data itself, so data must
                // never stay null.
                if (data == null)
                    data = new XmlData();
            }
        }
    }
}
