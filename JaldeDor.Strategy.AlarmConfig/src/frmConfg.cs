/*
 * Edits a list of alarm items on a panel that the host embeds, then serializes the list through
 * DeviceConfig. The constructor fills the IO choices from the parameter's "name;type" entries and
 * reloads saved items. Selecting an item copies its parts into the editors, and Add or Update
 * rebuild an item from them. Each item has four '*'-separated parts: type letter plus input name,
 * output name, "1" plus device name or "0", and the alarm text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        private DeviceConfig config;
        ConfigParameter parameter = null;
        public frmConfg(byte[] InitConfig,ConfigParameter parameter)
        {
            InitializeComponent();
            this.parameter = parameter;

            //从配置参数获取IO配置              
            cmbOutIO.Items.Add("[none]");
            // Every name becomes an input choice, but only type "B" names become outputs, placed
            // after "[none]" at index 0.
            if (parameter.IODataNames != null)
            {
                string[] fields;
                for (int i = 0; i < parameter.IODataNames.Length; i++)
                {
                    fields = parameter.IODataNames[i].Split(';');
                    cmbInIO.Items.Add(fields[0]);
                    if (fields[1].ToUpper() == "B")
                        cmbOutIO.Items.Add(fields[0]);
                }
            }
            cmbOutIO.SelectedIndex = 0;

            if( cmbInIO.Items.Count > 0)
                cmbInIO.SelectedIndex = 0;


            config = new DeviceConfig();
            if (InitConfig != null)
            {
                try
                {
                    //从文件恢复用户自定义对象
                    config = new DeviceConfig(InitConfig);
                    
                    if (config.IsConfigOK)
                    {
                        if (config.IOAlarms != null && config.IOAlarms.Length > 0)
                        {
                            for (int i = 0; i < config.IOAlarms.Length; i++)
                                lstIOAlarm.Items.Add(config.IOAlarms[i]);
                            // Selecting the first item raises SelectedIndexChanged, which fills
                            // the editors from that item.
                            lstIOAlarm.SelectedIndex = 0;
                        }
                    }

                }
                catch (Exception err)
                {
                    MessageBox.Show("[出错]" + err.Message);
                }
            }

        }
        private string GetIOType(string name)
        {
            // Trailing NUL characters are stripped before the lookup; an unknown name, or no IO
            // list, gives an empty type.
            name = name.TrimEnd(new char[] { '\0' });
            if (parameter.IODataNames == null)
                return "";
            for (int i = 0; i < parameter.IODataNames.Length; i++)
            {
                string[] fields = parameter.IODataNames[i].Split(';');
                if (name == fields[0])
                    return fields[1].ToUpper();
            }
            return "";
        }
        public byte[] Config()
        {
            try
            {
                // Writes the editors into the selected item first so that unsaved edits are
                // included; with nothing selected it does nothing.
                btnUpdate_Click(null, null);
                config = new DeviceConfig();

                config.IOAlarms = new string[lstIOAlarm.Items.Count];
                for (int i = 0; i < config.IOAlarms.Length; i++)
                {
                    config.IOAlarms[i] = lstIOAlarm.Items[i].ToString();
                }
                return config.Dump();
                


            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString());
            }
            // Reached only when building or dumping throws, after the message has been shown.
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (cmbInIO.Text.Length == 0 || txtAlarm.Text.Length == 0)
            {
                MessageBox.Show("输入IO名称和报警配置项不能为空!!!");
                return;
            }

            // Input X1 of type B, no output, event unchecked and alarm text E give "BX1**0*E".
            string exp = GetIOType(cmbInIO.Text) + cmbInIO.Text + "*";
            exp += (cmbOutIO.Text == "[none]" ? "" : cmbOutIO.Text) + "*";
            exp += (chkEventInput.Checked ? "1" + txtDeviceName.Text : "0") + "*";
            exp += txtAlarm.Text;
            lstIOAlarm.Items.Add(exp);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lstIOAlarm.SelectedIndex > -1)
            {
                // Removing the selected item raises SelectedIndexChanged; this flag makes that
                // handler return, so the editors keep their values.
                btnUpdate.Tag = "Update";//借用一下
                lstIOAlarm.Items.RemoveAt(lstIOAlarm.SelectedIndex);
                btnUpdate.Tag = "";
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (lstIOAlarm.SelectedIndex > -1)
            {
                // Same guard as in btnDel_Click, so replacing the item does not reload the editors
                // over the user's edits.
                btnUpdate.Tag = "Update";//借用一下
                string exp = GetIOType(cmbInIO.Text) + cmbInIO.Text + "*";
                // Index 0, "[none]", becomes an empty output part.
                exp += (cmbOutIO.SelectedIndex == 0 ? "" : cmbOutIO.Text) + "*";
                exp += (chkEventInput.Checked ? "1" + txtDeviceName.Text : "0") + "*";
                exp += txtAlarm.Text;
                lstIOAlarm.Items[lstIOAlarm.SelectedIndex] = exp;
                btnUpdate.Tag = "";
            }
        }

        private void lstIOExpressions_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (btnUpdate.Tag != null && btnUpdate.Tag.ToString() == "Update")
                    return;

                string item = lstIOAlarm.SelectedItem.ToString();
                string[] fields = item.Split('*');

                // Substring(1) drops the one-letter type prefix, so "BX1" gives "X1".
                cmbInIO.Text = fields[0].Substring(1);
                if (fields[1].Length == 0)
                {
                    cmbOutIO.SelectedIndex = 0;
                }
                else
                {
                    cmbOutIO.Text = fields[1];
                }
                // A leading '1' means event output is on, and the rest of the part is the device
                // name.
                if (fields[2][0] == '1')
                {
                    chkEventInput.Checked = true;
                    txtDeviceName.Text = fields[2].Substring(1);
                }
                else
                {
                    chkEventInput.Checked = false;
                    txtDeviceName.Text = "";
                }

                txtAlarm.Text = fields[3];
            }
            catch (Exception err)
            {
                MessageBox.Show("[错误]" + err.Message);
            }
        }

        private void btnExprParser_Click(object sender, EventArgs e)
        {
            frmAlarm frm = new frmAlarm(txtAlarm.Text, GetIOType(cmbInIO.Text)=="B");
            // In button coordinates, this aligns the dialog's right edge with the button's right
            // edge and places its top at the button's bottom.
            frm.Location = btnAlarm.PointToScreen(new Point(-frm.Width+btnAlarm.Width, btnAlarm.Height));
            if (frm.ShowDialog() == DialogResult.OK)
                txtAlarm.Text = frm.GetItemText();
        }

    }
}
