using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        #region 用户设备、数据配置、策略列表的添加、编辑、删除、移动
        /// <summary>
        /// Joins the toolbar buttons, the right-click menu and the list to the handlers below.
        /// </summary>
        private void InitItemEvents()
        {
            tsbAdd.Click += new EventHandler(tsmAdd_Click);
            tsmAdd.Click += new EventHandler(tsmAdd_Click);
            tsbEdit.Click += new EventHandler(tsmEdit_Click);
            tsmEdit.Click += new EventHandler(tsmEdit_Click);
            tsbDel.Click += new EventHandler(tsmDel_Click);
            tsmDel.Click += new EventHandler(tsmDel_Click);
            tsbUp.Click += new EventHandler(tsbUp_Click);
            tsbDown.Click += new EventHandler(tsbDown_Click);
            lvItem.SelectedIndexChanged += new EventHandler(lvItem_SelectedIndexChanged);
            lvItem.DoubleClick += new EventHandler(lvItem_DoubleClick);
        }

        /// <summary>
        /// The page shown is the node of the last tree click; a click from code (null) shows the
        /// project properties.
        /// </summary>
        private string ItemPage
        {
            get { return oldTreeNode_e == null ? "ApplicationProperty" : oldTreeNode_e.Node.Name; }
        }

        /// <summary>
        /// The list the page shows: lstDevice, lstIOData or lstStrategy; null on other pages.
        /// </summary>
        private System.Collections.IList ItemList
        {
            get
            {
                switch (ItemPage)
                {
                    case "UserDevice": return CYDEVO_AppDomain.iosApplication.lstDevice;
                    case "DataConfig": return CYDEVO_AppDomain.iosApplication.lstIOData;
                    case "StrategyList": return CYDEVO_AppDomain.iosApplication.lstStrategy;
                }
                return null;
            }
        }

        /// <summary>
        /// Position in ItemList of a list row, or -1 for the "新建..." row and the internal "$" rows.
        /// Device and data rows are found by name (a device whose driver is gone has no row),
        /// strategy rows by position, since one strategy may be added more than once.
        /// </summary>
        private int ItemIndex(ListViewItem row)
        {
            switch (ItemPage)
            {
                case "UserDevice":
                    return CYDEVO_AppDomain.iosApplication.lstDevice.IndexOf(CYDEVO_AppDomain.iosApplication.GetDevice(row.Text));
                case "DataConfig":
                    return CYDEVO_AppDomain.iosApplication.lstIOData.IndexOf(CYDEVO_AppDomain.iosApplication.GetIOData(row.Text));
                case "StrategyList":
                    return row.Index < CYDEVO_AppDomain.iosApplication.lstStrategy.Count ? row.Index : -1;
            }
            return -1;
        }

        private int SelectedItemIndex()
        {
            return lvItem.SelectedItems.Count == 0 ? -1 : ItemIndex(lvItem.SelectedItems[0]);
        }

        /// <summary>
        /// Shows the page again and selects the row of the item at index.
        /// </summary>
        private void RefreshItemPage(int index)
        {
            tvItem_NodeMouseClick(null, oldTreeNode_e);
            foreach (ListViewItem row in lvItem.Items)
            {
                if (index >= 0 && ItemIndex(row) == index)
                {
                    row.Selected = true;
                    row.EnsureVisible();
                    break;
                }
            }
        }

        private void lvItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ItemList == null) return;
            bool flag = SelectedItemIndex() >= 0;
            tsbEdit.Enabled = flag;
            tsbDel.Enabled = flag;
            tsmEdit.Enabled = flag;
            tsmDel.Enabled = flag;
        }

        private void lvItem_DoubleClick(object sender, EventArgs e)
        {
            if (ItemList == null || lvItem.SelectedItems.Count == 0) return;
            // The "新建..." row adds an item; the internal "$" rows cannot be edited.
            if (lvItem.SelectedItems[0].Text == "新建...")
            {
                tsmAdd_Click(sender, e);
            }
            else if (SelectedItemIndex() >= 0)
            {
                tsmEdit_Click(sender, e);
            }
        }

        private void tsmAdd_Click(object sender, EventArgs e)
        {
            int count = ItemList == null ? 0 : ItemList.Count;
            switch (ItemPage)
            {
                case "UserDevice":
                    new frmUserDevice(null, this).ShowDialog(this);
                    break;
                case "DataConfig":
                    new frmIOData(null).ShowDialog(this);
                    break;
                case "StrategyList":
                    new frmStrategy(null).ShowDialog(this);
                    break;
                default:
                    return;
            }
            RefreshItemPage(ItemList.Count > count ? ItemList.Count - 1 : -1);
        }

        private void tsmEdit_Click(object sender, EventArgs e)
        {
            int index = SelectedItemIndex();
            if (index < 0) return;
            switch (ItemPage)
            {
                case "UserDevice":
                    new frmUserDevice(CYDEVO_AppDomain.iosApplication.lstDevice[index], this).ShowDialog(this);
                    break;
                case "DataConfig":
                    new frmIOData(CYDEVO_AppDomain.iosApplication.lstIOData[index]).ShowDialog(this);
                    break;
                case "StrategyList":
                    new frmStrategy(CYDEVO_AppDomain.iosApplication.lstStrategy[index]).ShowDialog(this);
                    break;
                default:
                    return;
            }
            RefreshItemPage(index);
        }

        private void tsmDel_Click(object sender, EventArgs e)
        {
            System.Collections.IList list = ItemList;
            if (list == null || SelectedItemIndex() < 0) return;
            if (MessageBox.Show("确定删除选中的" + lvItem.SelectedItems.Count + "项吗？", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // Items are collected first, since rows and indexes shift while removing.
            List<object> lstDel = new List<object>();
            foreach (ListViewItem row in lvItem.SelectedItems)
            {
                int index = ItemIndex(row);
                if (index >= 0) lstDel.Add(list[index]);
            }
            foreach (object item in lstDel)
            {
                // A deleted data item also leaves the device it was bound to.
                if (item is IOData)
                {
                    CYDEVO_AppDomain.iosApplication.RemoveIOItem(((IOData)item).Name);
                }
                list.Remove(item);
            }
            CYDEVO_AppDomain.IsApplicationChange = true;
            RefreshItemPage(-1);
        }

        private void tsbUp_Click(object sender, EventArgs e)
        {
            MoveItem(-1);
        }

        private void tsbDown_Click(object sender, EventArgs e)
        {
            MoveItem(1);
        }

        /// <summary>
        /// Swaps the selected item with its neighbour in the project's list (step -1 up, 1 down).
        /// </summary>
        private void MoveItem(int step)
        {
            System.Collections.IList list = ItemList;
            int index = SelectedItemIndex();
            if (list == null || index < 0 || index + step < 0 || index + step >= list.Count) return;
            object item = list[index];
            list[index] = list[index + step];
            list[index + step] = item;
            CYDEVO_AppDomain.IsApplicationChange = true;
            RefreshItemPage(index + step);
        }
        #endregion
    }
}
