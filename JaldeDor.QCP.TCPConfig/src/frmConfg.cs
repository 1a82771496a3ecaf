/*
 * Keeps one XmlData as shared state and shows its items in lstDB, filled either from bytes passed
 * to the constructor or from an XML file chosen in btnLoad_Click. Both paths list each item the
 * same way. Config returns whatever data holds at the time of the call.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        /// <summary>
        /// Replaced as a whole by a successful import. Config always serializes the current
        /// instance.
        /// </summary>
        private XmlData data = new XmlData();

        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            // With no saved bytes the list starts empty.
            if (InitConfig != null)
                data.SetItem(InitConfig);

            if (data.items != null)
            {
                for (int i = 0; i < data.items.Length; i++)
                {
                    // Only the text before the first ';' is shown, plus the priority, e.g.
                    // "Pump;A1" with priority 2 lists as "Pump(L2)".
                    string[] tem = data.items[i].name.Split(';');
                    lstDB.Items.Add(tem[0] + "(L" + data.items[i].priority+ ")");
                }
            }
        }

        public byte[] Config()
        {
            // lstDB is display only; its text is never read back into the result.
            return data.GetItem();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "(*.xml)|*.xml";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An import replaces the whole list rather than merging with it.
                XmlData loaded;
                try
                {
                    // Only InvalidOperationException is caught here. Returning on it keeps the
                    // previous data and list.
                    loaded = (XmlData)XmlData.LoadFromXml(openFileDialog.FileName, data.GetType());
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                if (loaded == null)
                    return;
                // Set only after both checks pass, so data and lstDB change together.
                data = loaded;
                lstDB.Items.Clear();
                if (data.items != null)
                {
                    for (int i = 0; i < data.items.Length; i++)
                    {
                        string[] tem = data.items[i].name.Split(';');
                        lstDB.Items.Add(tem[0] + "(L" + data.items[i].priority + ")");
                    }
                }
            }
        }
    }
}
