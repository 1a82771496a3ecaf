/*
 * Backs a configuration panel that lists IO definitions loaded from an XML file and turns them
 * into a binary configuration. The constructor and the load button fill the list box from
 * data.items. Config reads the list entries back and splits each on ';' into the IOConfig fields.
 * Its result is the IOConfig buffer followed directly by the XmlData item bytes.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        XmlData data = new XmlData();


        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            if (InitConfig != null)
            {
                // SetItem parses the name|priority| text form; a non-numeric priority field makes
                // Int32.Parse throw from this constructor.
                data.SetItem(InitConfig);            
            }

            if (data.items != null)
            { 
                for(int i=0;i<data.items.Length;i++)
                {
                    lstIOName.Items.Add(data.items[i].name);
                }
            }

            return;
        }


        

        public byte[] Config()
        {
            if (lstIOName.Items.Count < 1)
            {
                MessageBox.Show("没有添加IO名称,请导入!");
                return null;
            }
            try
            {
                IOConfig ioCfg = new IOConfig();
                ioCfg.AutoFlag = 0;

                ioCfg.IOCount = (byte)lstIOName.Items.Count;
                // Each entry needs at least five ';'-separated fields, in the order name, type,
                // value, comment, read/write mode; for DI1;bool;0;Door;R the type becomes BOOL. An
                // entry with fewer fields throws IndexOutOfRangeException, which the catch below
                // reports.
                for (int i = 0; i < ioCfg.IOCount; i++)
                {
                    String[] xmlItem =((String)lstIOName.Items[i]).Split(';');
                    ioCfg.IONames += xmlItem[0] + "|";
                    ioCfg.IOTypes += xmlItem[1].ToUpper() + "|";
                    ioCfg.IOValues += xmlItem[2] + "|";
                    ioCfg.IOComments += xmlItem[3] + "|";
                    ioCfg.IORWModes += xmlItem[4] + "|";
                }

                // Drops the final '|' added in the loop; the list is known to be non-empty, so
                // each string has at least one character.
                ioCfg.IONames = ioCfg.IONames.Substring(0, ioCfg.IONames.Length - 1);
                ioCfg.IOTypes = ioCfg.IOTypes.Substring(0, ioCfg.IOTypes.Length - 1);
                ioCfg.IORWModes = ioCfg.IORWModes.Substring(0, ioCfg.IORWModes.Length - 1);
                ioCfg.IOValues = ioCfg.IOValues.Substring(0, ioCfg.IOValues.Length - 1);
                ioCfg.IOComments = ioCfg.IOComments.Substring(0, ioCfg.IOComments.Length - 1);

                byte[] ioConfig = ioCfg.GetBuffer();
                byte[] xmlConfig = data.GetItem();

                byte[] TotalConfig = new byte[xmlConfig.Length + ioConfig.Length];

                Array.Copy(ioConfig, 0, TotalConfig, 0, ioConfig.Length);
                Array.Copy(xmlConfig, 0, TotalConfig, ioConfig.Length, xmlConfig.Length);

                return TotalConfig;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());             
            }
            return null;

        }



        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "(*.xml)|*.xml";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // On a load failure the message is shown and the list keeps its previous
                    // entries.
                    data = XmlData.LoadFromXml(openFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    return;
                }
                lstIOName.Items.Clear();
                if (data.items != null)
                {
                    for (int i = 0; i < data.items.Length; i++)
                    {
                        lstIOName.Items.Add(data.items[i].name);
                    }
                }    
            }

        }

       

      
    }
}
