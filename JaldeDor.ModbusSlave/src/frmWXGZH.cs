using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// 公众号: a plain dialog showing the account's picture (a blank placeholder here).
    /// </summary>
    public class frmWXGZH : Form
    {
        public frmWXGZH()
        {
            PictureBox picQR = new PictureBox();
            picQR.Image = new Bitmap(200, 200);
            picQR.SizeMode = PictureBoxSizeMode.CenterImage;
            picQR.Dock = DockStyle.Fill;
            this.Controls.Add(picQR);
            this.Text = "星河科技公众号";
            this.ClientSize = new Size(240, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
