/*
 * Edits a list of expression strings stored in a configuration block. The constructor parses the
 * incoming block with ParameterConfig and copies its IOExpressions into the list box. The add,
 * update and delete buttons change the list. The expression dialog edits the text box against the
 * IO names from the parameter. Config() builds a new block from whatever the list holds at that
 * moment, in list order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        private ParameterConfig config;
        ConfigParameter parameter = null;
        /// <summary>
        /// Lists the saved "Lock" expressions. The expression editor offers the IO names, field 0
        /// of each IODataNames entry.
        /// </summary>
        public frmConfg(byte[] InitConfig, ConfigParameter parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            config = new ParameterConfig(InitConfig);
            // When the block is not accepted, the list starts empty.
            if (config.IsConfigOK)
            {
                for (int i = 0; i < config.IOExpressions.Length; i++)
                    lstIOExpressions.Items.Add(config.IOExpressions[i]);
            }
        }
        /// <summary>
        /// Keeps the part before the first ';' of each entry, so "Pump;B" becomes "Pump" and an
        /// entry without ';' is kept whole.
        /// </summary>
        private string[] GetIONames()
        {
            if (parameter.IODataNames == null)
                return null;
            string[] names = new string[parameter.IODataNames.Length];
            for (int i = 0; i < names.Length; i++)
                names[i] = parameter.IODataNames[i].Split(';')[0];
            return names;
        }
        public byte[] Config()
        {
            // The block is rebuilt from the list box alone, in its current order.
            config = new ParameterConfig();
            config.IOExpressions = new string[lstIOExpressions.Items.Count];
            for (int i = 0; i < config.IOExpressions.Length; i++)
                config.IOExpressions[i] = lstIOExpressions.Items[i].ToString();
            return config.Dump();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only a zero-length text is rejected, so a text of spaces or a duplicate of an
            // existing item is still added.
            if (txtExpression.Text.Length == 0)
            {
                MessageBox.Show("表达式不能为空!!!");
                return;
            }
            lstIOExpressions.Items.Add(txtExpression.Text);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lstIOExpressions.SelectedIndex > -1)
                lstIOExpressions.Items.RemoveAt(lstIOExpressions.SelectedIndex);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Unlike Add, an empty text is ignored here without a message.
            if (lstIOExpressions.SelectedIndex > -1 && txtExpression.Text.Length > 0)
                lstIOExpressions.Items[lstIOExpressions.SelectedIndex] = txtExpression.Text;
        }

        /// <summary>
        /// Copying the selection into the text box is what lets Update edit an existing item in
        /// place.
        /// </summary>
        private void lstIOExpressions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstIOExpressions.SelectedItem != null)
                txtExpression.Text = lstIOExpressions.SelectedItem.ToString();
        }

        private void btnExprParser_Click(object sender, EventArgs e)
        {
            frmExpression frm = new frmExpression(txtExpression.Text, GetIONames(), true);
            // The point is relative to the button, so the dialog's right edge lines up with the
            // button's right edge just below it; a 400-wide form and an 80×25 button give (-320,
            // 25).
            frm.Location = btnExpression.PointToScreen(new Point(-frm.Width + btnExpression.Width, btnExpression.Height));
            // Cancelling keeps the text box unchanged.
            if (frm.ShowDialog() == DialogResult.OK)
                txtExpression.Text = frm.Value;
        }
    }
}
