/*
 * A small popup list that hands keyboard focus back to the host's txtCode box; double-clicking an
 * entry hides the popup and sends the host a Space key through TextArea_KeyDown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmOnlineKey : Form
    {
        private IOnlineKeyHost fpm;

        public frmOnlineKey(IOnlineKeyHost fm)
            : base()
        {
            InitializeComponent();

            fpm = fm;
        }

        private void frmOnlineKey_Enter(object sender, EventArgs e)
        {
            fpm.txtCode.Focus();
        }

        private void frmOnlineKey_Load(object sender, EventArgs e)
        {
            // Moves the form off-screen to (-200, -200) as it loads.
            this.Location = new Point(-200, -200);
        }

        private void lstKey_DoubleClick(object sender, EventArgs e)
        {
            this.Visible = false;
            // InputFlag is set before the call, so the host's key handler runs with it true.
            fpm.InputFlag = true;
            fpm.TextArea_KeyDown(null, new KeyEventArgs(Keys.Space));           
        }

        private void lstKey_Enter(object sender, EventArgs e)
        {
            // Focus goes straight back to the host's code box, so typing stays there.
            fpm.txtCode.Focus();
        }

    }
}
