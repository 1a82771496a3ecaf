/*
 * Lists "none" plus the host's IO names, then shows the stored "name|id" text in the label and ID
 * box. Picking a list entry copies its name into the label, which the config class saves.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        public frmConfg(string strValueName,ConfigParameter parameter)
        {
            InitializeComponent();
            cmbIOName.Items.Add("none");
            foreach (string IOName in parameter.IODataNames)
            {
                cmbIOName.Items.Add(IOName);
            }
            cmbIOName.SelectedIndex = 0;
            if (strValueName != null)
            {
                string[] parm=strValueName.Split('|');
                // Text without exactly one '|' keeps the designer defaults.
                if (parm.Length == 2)
                {
                    lblValueName.Text = parm[0];
                    txtID.Text = parm[1];
                }
            }
        }

        private void cmbIOName_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblValueName.Text = cmbIOName.Text;
        }
    }
}
