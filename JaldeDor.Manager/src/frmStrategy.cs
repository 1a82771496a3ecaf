using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// 策略对话框: picks one of the system strategies (frmManager.lstSysStrategy) for a new
    /// project strategy (null) or the one given, with its run mode and the strategy's config
    /// plug-in panels as tabs (YFIOS_Application.dicStrategyConfig).
    /// </summary>
    public class frmStrategy : Form
    {
        /// <summary>
        /// Null for a new strategy until OK creates it and adds it.
        /// </summary>
        private YFIOS_Strategy strategy;
        /// <summary>
        /// The config plug-in of the chosen strategy, null when it has none.
        /// </summary>
        private IConfig iConfig;
        private TabControl tabBar = new TabControl();
        private TabPage tabPage1 = new TabPage("基本参数");
        private ComboBox cmbStrategy = new ComboBox();
        private TextBox txtExplanation = new TextBox();
        private ComboBox cmbRunMode = new ComboBox();
        private ComboBox cmbDevice = new ComboBox();
        private TextBox txtScantime = new TextBox();
        private CheckBox chkDisable = new CheckBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmStrategy(YFIOS_Strategy strategy)
        {
            this.strategy = strategy;
            InitializeComponent();
            foreach (SysStrategy ss in frmManager.lstSysStrategy)
            {
                cmbStrategy.Items.Add(ss.Nickname + " (" + ss.Name + ")");
            }
            foreach (string mode in Enum.GetNames(typeof(StrategyRunMode)))
            {
                cmbRunMode.Items.Add(mode);
            }
            foreach (YFIOS_Device dev in CYDEVO_AppDomain.iosApplication.lstDevice)
            {
                cmbDevice.Items.Add(dev.head.Name);
            }
            if (strategy == null)
            {
                // The run mode the user script strategy gets.
                this.Text = "新建策略";
                // The defaults are Loop mode and a scan every 200 ms.
                cmbRunMode.SelectedIndex = (int)StrategyRunMode.Loop;
                txtScantime.Text = "200";
            }
            else
            {
                this.Text = "编辑策略";
                // Only the first mode is edited; when there is none, a fresh StrategyMode supplies
                // the fields.
                StrategyMode mode = strategy.lstMode.Count > 0 ? strategy.lstMode[0] : new StrategyMode();
                cmbRunMode.SelectedIndex = (int)mode.RunMode;
                cmbDevice.Text = mode.DeviceName;
                txtScantime.Text = mode.Scantime.ToString();
                chkDisable.Checked = strategy.head.Disabled != 0;
                // Setting this raises the selection event, which builds the panels from
                // strategy.Config and writes the system explanation. The next line then puts the
                // saved explanation back, so this order matters.
                cmbStrategy.SelectedIndex = frmManager.lstSysStrategy.FindIndex(ss => ss.Name == strategy.head.Name);
                txtExplanation.Text = strategy.Explanation;
            }
        }

        private void InitializeComponent()
        {
            // Sized first, so the anchored controls below keep their places.
            this.ClientSize = new Size(576, 470);
            string[] labels = new string[] { "策略", "说明", "运行模式", "关联设备", "扫描时间(ms)" };
            Control[] boxes = new Control[] { cmbStrategy, txtExplanation, cmbRunMode, cmbDevice, txtScantime };
            for (int i = 0; i < labels.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = labels[i];
                lbl.Location = new Point(12, 15 + i * 28);
                lbl.Size = new Size(90, 20);
                boxes[i].Location = new Point(106, 12 + i * 28);
                boxes[i].Size = new Size(300, 21);
                tabPage1.Controls.Add(lbl);
                tabPage1.Controls.Add(boxes[i]);
            }
            cmbStrategy.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRunMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStrategy.SelectedIndexChanged += new EventHandler(cmbStrategy_SelectedIndexChanged);
            chkDisable.Text = "禁止使用";
            chkDisable.Location = new Point(106, 152);
            tabPage1.Controls.Add(chkDisable);
            tabBar.TabPages.Add(tabPage1);
            tabBar.Location = new Point(8, 8);
            tabBar.Size = new Size(560, 420);
            tabBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnOK.Text = "确定";
            btnOK.Location = new Point(412, 438);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(493, 438);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(tabBar);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.CancelButton = btnCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Shows the config panels of the chosen strategy, filled from the stored config when the
        /// strategy being edited is chosen, else from the plug-in's defaults.
        /// </summary>
        private void cmbStrategy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps tab 0, the basic parameters, and drops the panels of the previous strategy.
            while (tabBar.TabPages.Count > 1)
            {
                tabBar.TabPages.RemoveAt(tabBar.TabPages.Count - 1);
            }
            SysStrategy ss = frmManager.lstSysStrategy[cmbStrategy.SelectedIndex];
            txtExplanation.Text = ss.Explanation;
            iConfig = null;
            YFIOS_Application.dicStrategyConfig.TryGetValue(ss.Name, out iConfig);
            if (iConfig != null)
            {
                // The stored bytes go only to the strategy they were saved for; picking another
                // gives the plug-in defaults. They are the part after the IO block, as btnOK_Click
                // stores them.
                byte[] init = (strategy != null && strategy.head.Name == ss.Name) ? strategy.Config : null;
                foreach (Panel item in iConfig.GetPanel(init, CYDEVO_AppDomain.iosApplication.g_ConfigParameter))
                {
                    item.Left = 0;
                    item.Top = 0;
                    // The panel's Tag is the tab title.
                    tabBar.TabPages.Add((string)item.Tag);
                    item.Parent = tabBar.TabPages[tabBar.TabPages.Count - 1];
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int scantime;
            // Any integer passes, zero and negative included.
            if (cmbStrategy.SelectedIndex < 0 || !int.TryParse(txtScantime.Text, out scantime))
            {
                tabBar.SelectedIndex = 0;
                MessageBox.Show(cmbStrategy.SelectedIndex < 0 ? "请选择策略！" : "扫描时间必须是数字！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            SysStrategy ss = frmManager.lstSysStrategy[cmbStrategy.SelectedIndex];
            byte[] cfg = null;
            if (iConfig != null)
            {
                try
                {
                    cfg = iConfig.GetConfig();
                }
                catch (Exception ex)
                {
                    // Tab 1 is the first plug-in panel.
                    tabBar.SelectedIndex = 1;
                    MessageBox.Show(ex.Message, CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A plug-in returns null when its settings are incomplete (and says why itself).
                if (cfg == null)
                {
                    tabBar.SelectedIndex = 1;
                    return;
                }
                // As for devices, a leading IO block names the variables the strategy uses; the
                // missing ones are added to the project ("!" marks a full name) and the bytes after
                // the block are the strategy's config.
                IOConfig ioc = new IOConfig(cfg);
                int size = ioc.GetIOConfigSize(cfg);
                if (size > 0)
                {
                    string[] names = ioc.IONames.Split('|');
                    string[] types = ioc.IOTypes.Split('|');
                    string[] modes = ioc.IORWModes.Split('|');
                    string[] values = ioc.IOValues.Split('|');
                    string[] comments = ioc.IOComments.Split('|');
                    // Types, modes and values are read at the same index, so each of those lists
                    // must be at least as long as names.
                    for (int i = 0; i < names.Length && i < comments.Length; i++)
                    {
                        string name = names[i].TrimStart('!');
                        // Variables that already exist are left as they are and never overwritten;
                        // a leading "!" is dropped from the name.
                        if (name.Length == 0 || CYDEVO_AppDomain.iosApplication.GetIOData(name) != null) continue;
                        IOData io = new IOData();
                        io.Name = name;
                        io.Type = types[i];
                        io.Value = values[i];
                        io.Comment = comments[i];
                        io.RWMode = modes[i];
                        // The mode-to-flag mapping of frmUserDevice: 0,2 R; 1 N; 3,4 n.
                        int m = "01234".IndexOf(modes[i]);
                        // "3" gives "n". Both "" and "12" give "", because only a single character
                        // counts, even though IndexOf finds them at 0 and 1.
                        io.RWFlag = modes[i].Length == 1 && m >= 0 ? "RNRnn".Substring(m, 1) : "";
                        CYDEVO_AppDomain.iosApplication.lstIOData.Add(io);
                    }
                    // A 120-byte result with a 40-byte IO block leaves 80 bytes of config.
                    byte[] cfg2 = new byte[cfg.Length - size];
                    Array.Copy(cfg, size, cfg2, 0, cfg2.Length);
                    cfg = cfg2;
                }
            }
            // Added to the project only after every check has passed.
            if (strategy == null)
            {
                strategy = new YFIOS_Strategy();
                CYDEVO_AppDomain.iosApplication.lstStrategy.Add(strategy);
            }
            // The strategy's .pe sits in its folder under the manager's Strategy folder ("[SYS]").
            strategy.FileName = "[SYS]" + ss.File;
            strategy.head.Name = ss.Name;
            strategy.InternalName = ss.Name;
            strategy.Explanation = txtExplanation.Text;
            strategy.head.Disabled = chkDisable.Checked ? 1 : 0;
            strategy.iConfig = iConfig;
            strategy.Config = cfg;
            // ConfigSize follows the stored bytes and is 0 when the strategy has no config.
            strategy.head.ConfigSize = cfg == null ? 0 : (uint)cfg.Length;
            // Only mode 0 is replaced; any further modes stay and count in ModeCount.
            StrategyMode mode = new StrategyMode((StrategyRunMode)cmbRunMode.SelectedIndex, cmbDevice.Text, scantime);
            if (strategy.lstMode.Count == 0)
            {
                strategy.lstMode.Add(mode);
            }
            else
            {
                strategy.lstMode[0] = mode;
            }
            strategy.head.ModeCount = (uint)strategy.lstMode.Count;
            CYDEVO_AppDomain.IsApplicationChange = true;
            this.DialogResult = DialogResult.OK;
        }
    }
}
