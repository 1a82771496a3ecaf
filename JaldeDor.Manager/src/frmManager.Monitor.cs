using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        #region 数据监控输入
        /// <summary>
        /// On the data monitor page a double-click on a row opens txtInput over its value cell;
        /// Enter writes the text to the device (txtInput_PreviewKeyDown), leaving it closes.
        /// </summary>
        private void lvItem_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (oldTreeNode_e == null || oldTreeNode_e.Node.Name != "DataView" || m_device == null)
                return;
            ListViewItem item = lvItem.GetItemAt(e.X, e.Y);
            if (item == null)
                return;
            Rectangle r = item.SubItems[2].Bounds;
            txtInput.Bounds = new Rectangle(lvItem.Left + r.Left, lvItem.Top + r.Top, r.Width, r.Height);
            txtInput.Tag = item.Text;
            txtInput.Text = item.SubItems[2].Text;
            txtInput.Visible = true;
            txtInput.BringToFront();
            txtInput.Focus();
            txtInput.SelectAll();
        }
        #endregion
    }
}
