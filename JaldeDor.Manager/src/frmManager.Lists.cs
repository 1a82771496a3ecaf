using System;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        #region 项目新建和打开
        private void tsmNew_Click(object sender, EventArgs e)
        {
            // Yes saves first and No drops the changes. There is no choice that stays on the
            // current project.
            if (CYDEVO_AppDomain.IsApplicationChange && MessageBox.Show("项目已改变，是否保存?", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                tsmSave_Click(null, null);
            }
            CYDEVO_AppDomain.iosApplication = new YFIOS_Application();
            // The handler belongs to the instance, so each new application needs it attached
            // again.
            CYDEVO_AppDomain.iosApplication.ApplicationEvent += new ApplicationEventHandler(iosApplication_ApplicationEvent);
            CYDEVO_AppDomain.ApplicationFile = "";
            this.Text = CYDEVO_AppDomain.CydeVo_Title;
            txtCode.Text = CYDEVO_AppDomain.iosApplication.UserStrategy;
            // After the editor text, whose change event marks the project changed.
            CYDEVO_AppDomain.IsApplicationChange = false;
            tvItem_NodeMouseClick(sender, null);
        }

        private void tsmOpen_Click(object sender, EventArgs e)
        {
            if (CYDEVO_AppDomain.IsApplicationChange && MessageBox.Show("项目已改变，是否保存?", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                tsmSave_Click(null, null);
            }
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = CYDEVO_AppDomain.CydeVo_Title + "  Application（*.ios)|*.ios";
            // A cancelled dialog or a failed open adds no history entry.
            if (o.ShowDialog() == DialogResult.OK && OpenApplication(o.FileName))
            {
                AddHistoryFile(o.FileName);
            }
        }
        #endregion

        #region 列表框表头和条目
        /// <summary>
        /// Builds the columns of a page from its width array, made on first use from the defaults,
        /// so widths the user drags (lvItem_ColumnWidthChanged) are kept per page.
        /// </summary>
        private void SetList(ref int[] width, string[] title, int[] defaults)
        {
            // Set while the columns are rebuilt, so width changes made here are not taken as user
            // drags.
            lvItemWidth_Flag = true;
            if (width == null || width.Length != title.Length)
            {
                // A missing array, or one whose length no longer matches the titles, falls back to
                // the defaults.
                width = defaults;
            }
            lvItem.Items.Clear();
            lvItem.Columns.Clear();
            for (int i = 0; i < title.Length; i++)
            {
                lvItem.Columns.Add(title[i], width[i]);
            }
            lvItemWidth_Flag = false;
        }

        private void AddList(params string[] value)
        {
            ListViewItem item = new ListViewItem(value);
            // The first column is the item key, so keyed lookups find the row by name; with
            // duplicate names they find the first.
            item.Name = value[0];
            lvItem.Items.Add(item);
        }

        private void SetApplicationPropertyList()
        {
            SetList(ref ApplicationProperty_Width, new string[] { "属性", "值" }, new int[] { 200, 600 });
        }

        private void AddApplicationPropertyList(string name, string value)
        {
            AddList(name, value);
        }

        private void SetDriveList()
        {
            SetList(ref DriveList_Width, new string[] { "驱动名称", "版本", "厂商", "设备类型", "连接方式", "说明" }, new int[] { 200, 80, 120, 120, 100, 300 });
        }

        private void AddDriveList(string name, string ver, string manufacturer, string deviceType, string connMode, string explain)
        {
            AddList(name, ver, manufacturer, deviceType, connMode, explain);
        }

        private void SetUserDevice()
        {
            SetList(ref UserDevice_Width, new string[] { "设备名称", "驱动", "说明", "状态", "调试", "扫描" }, new int[] { 160, 200, 240, 80, 80, 80 });
        }

        private void AddUserDevice(string name, string driver, string explain, string disabled, string debug, string scan)
        {
            AddList(name, driver, explain, disabled, debug, scan);
        }

        private void SetDataConfig()
        {
            SetList(ref DataConfig_Width, new string[] { "名称", "类型", "数值", "说明", "读写", "设备", "参数" }, new int[] { 200, 120, 120, 200, 80, 120, 120 });
        }

        private void AddDataConfig(string name, string type, string value, string comment, string rwMode, string device, string param)
        {
            AddList(name, type, value, comment, rwMode, device, param);
        }

        private void SetStrategyList()
        {
            SetList(ref StrategyList_Width, new string[] { "策略名称", "说明", "状态", "运行模式", "模式数" }, new int[] { 200, 300, 80, 160, 80 });
        }

        /// <summary>
        /// runMode is a StrategyRunMode value; a negative one (the "新建..." row) shows blank mode
        /// columns.
        /// </summary>
        private void AddStrategyList(string name, string explain, string disabled, int runMode, int modeCount)
        {
            // Both mode columns are blank for a negative runMode.
            AddList(name, explain, disabled, runMode < 0 ? "" : ((StrategyRunMode)runMode).ToString(), runMode < 0 ? "" : modeCount.ToString());
        }

        private void SetDataViewConfig()
        {
            SetList(ref DataViewConfig_Width, new string[] { "名称", "类型", "数值", "说明", "读写" }, new int[] { 200, 120, 160, 240, 100 });
        }

        private void AddDataViewConfig(string name, string type, string value, string comment, string rwMode)
        {
            AddList(name, type, value, comment, rwMode);
        }

        /// <summary>Updates the value column of one monitored row.</summary>
        private void SetDataViewValue(int index, string value)
        {
            // Column 2 is the value column of the data pages; index must be a row of the list now
            // shown.
            lvItem.Items[index].SubItems[2].Text = value;
        }
        #endregion
    }
}
