namespace JaldeDor {
    partial class frmRenraVik {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRenraVik));
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtCode = new ICSharpCode.TextEditor.TextEditorControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSaveFileAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmModbusDriver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSR188Driver = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectResume = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMetaCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMetaCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMetaPlaster = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMetaDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuMetaAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRuns = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBuild = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolOpen = new System.Windows.Forms.ToolStripButton();
            this.toolProjectSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMetaCut = new System.Windows.Forms.ToolStripButton();
            this.toolMetaCopy = new System.Windows.Forms.ToolStripButton();
            this.toolMetaPlaster = new System.Windows.Forms.ToolStripButton();
            this.toolMetaDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolProjectResume = new System.Windows.Forms.ToolStripButton();
            this.toolProjectRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolIndent1 = new System.Windows.Forms.ToolStripButton();
            this.toolIndent2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolinject1 = new System.Windows.Forms.ToolStripButton();
            this.toolinject2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTextLabel = new System.Windows.Forms.ToolStripButton();
            this.toolUpLabel = new System.Windows.Forms.ToolStripButton();
            this.toolDownLabel = new System.Windows.Forms.ToolStripButton();
            this.toolDelLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBuild = new System.Windows.Forms.ToolStripButton();
            this.scTextEditorBar = new System.Windows.Forms.SplitContainer();
            this.tvCommand = new System.Windows.Forms.TreeView();
            this.Plugin_imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolXY = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtCodeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scTextEditorBar)).BeginInit();
            this.scTextEditorBar.Panel1.SuspendLayout();
            this.scTextEditorBar.Panel2.SuspendLayout();
            this.scTextEditorBar.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.txtCodeMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.Black;
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.ForeColor = System.Drawing.Color.White;
            this.txtOutput.Location = new System.Drawing.Point(0, 0);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOutput.Size = new System.Drawing.Size(606, 121);
            this.txtOutput.TabIndex = 2;
            this.txtOutput.WordWrap = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.txtCode);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtOutput);
            this.splitContainer1.Size = new System.Drawing.Size(606, 473);
            this.splitContainer1.SplitterDistance = 348;
            this.splitContainer1.TabIndex = 3;
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.SystemColors.Control;
            this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCode.LineViewerStyle = ICSharpCode.TextEditor.Document.LineViewerStyle.FullRow;
            this.txtCode.Location = new System.Drawing.Point(0, 0);
            this.txtCode.Name = "txtCode";
            this.txtCode.ShowEOLMarkers = true;
            this.txtCode.ShowSpaces = true;
            this.txtCode.ShowTabs = true;
            this.txtCode.ShowVRuler = true;
            this.txtCode.Size = new System.Drawing.Size(606, 348);
            this.txtCode.TabIndex = 4;
            this.txtCode.Leave += new System.EventHandler(this.txtCode_Leave);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuEdit,
            this.MenuRuns,
            this.MenuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(782, 25);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuFile
            // 
            this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuNew,
            this.MenuOpenFile,
            this.MenuSaveFile,
            this.MenuSaveFileAs,
            this.toolStripSeparator2,
            this.tsmModbusDriver,
            this.tsmSR188Driver,
            this.toolStripMenuItem17,
            this.MenuExit});
            this.MenuFile.Name = "MenuFile";
            this.MenuFile.Size = new System.Drawing.Size(58, 21);
            this.MenuFile.Text = "文件(&F)";
            // 
            // MenuNew
            // 
            this.MenuNew.Name = "MenuNew";
            this.MenuNew.Size = new System.Drawing.Size(197, 22);
            this.MenuNew.Tag = "@newF";
            this.MenuNew.Text = "新建（&N)";
            this.MenuNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // MenuOpenFile
            // 
            this.MenuOpenFile.Name = "MenuOpenFile";
            this.MenuOpenFile.Size = new System.Drawing.Size(197, 22);
            this.MenuOpenFile.Tag = "@open";
            this.MenuOpenFile.Text = "打开(&O)";
            this.MenuOpenFile.Click += new System.EventHandler(this.toolOpen_Click);
            // 
            // MenuSaveFile
            // 
            this.MenuSaveFile.Image = ((System.Drawing.Image)(resources.GetObject("MenuSaveFile.Image")));
            this.MenuSaveFile.Name = "MenuSaveFile";
            this.MenuSaveFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.MenuSaveFile.Size = new System.Drawing.Size(197, 22);
            this.MenuSaveFile.Tag = "@save";
            this.MenuSaveFile.Text = "保存...";
            this.MenuSaveFile.Click += new System.EventHandler(this.toolProjectSave_Click);
            // 
            // MenuSaveFileAs
            // 
            this.MenuSaveFileAs.Name = "MenuSaveFileAs";
            this.MenuSaveFileAs.Size = new System.Drawing.Size(197, 22);
            this.MenuSaveFileAs.Text = "另存为...";
            this.MenuSaveFileAs.Click += new System.EventHandler(this.MenuSaveFileAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(194, 6);
            // 
            // tsmModbusDriver
            // 
            this.tsmModbusDriver.Name = "tsmModbusDriver";
            this.tsmModbusDriver.Size = new System.Drawing.Size(197, 22);
            this.tsmModbusDriver.Text = "Modbus驱动开发向导";
            this.tsmModbusDriver.Click += new System.EventHandler(this.tsmModbusDriver_Click);
            // 
            // tsmSR188Driver
            // 
            this.tsmSR188Driver.Name = "tsmSR188Driver";
            this.tsmSR188Driver.Size = new System.Drawing.Size(197, 22);
            this.tsmSR188Driver.Text = "CJ/T188驱动开发向导";
            this.tsmSR188Driver.Click += new System.EventHandler(this.tsmSR188Driver_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(194, 6);
            // 
            // MenuExit
            // 
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.Size = new System.Drawing.Size(197, 22);
            this.MenuExit.Tag = "@exit";
            this.MenuExit.Text = "退出(&X)";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // MenuEdit
            // 
            this.MenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProjectResume,
            this.mnuProjectRedo,
            this.toolStripSeparator1,
            this.mnuMetaCut,
            this.mnuMetaCopy,
            this.mnuMetaPlaster,
            this.toolStripMenuItem8,
            this.mnuMetaDelete,
            this.toolStripMenuItem10,
            this.MenuMetaAll});
            this.MenuEdit.Name = "MenuEdit";
            this.MenuEdit.Size = new System.Drawing.Size(59, 21);
            this.MenuEdit.Text = "编辑(&E)";
            // 
            // mnuProjectResume
            // 
            this.mnuProjectResume.Enabled = false;
            this.mnuProjectResume.Image = ((System.Drawing.Image)(resources.GetObject("mnuProjectResume.Image")));
            this.mnuProjectResume.Name = "mnuProjectResume";
            this.mnuProjectResume.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuProjectResume.Size = new System.Drawing.Size(145, 22);
            this.mnuProjectResume.Tag = "@repeal";
            this.mnuProjectResume.Text = "撤销";
            this.mnuProjectResume.Click += new System.EventHandler(this.toolProjectResume_Click);
            // 
            // mnuProjectRedo
            // 
            this.mnuProjectRedo.Enabled = false;
            this.mnuProjectRedo.Image = ((System.Drawing.Image)(resources.GetObject("mnuProjectRedo.Image")));
            this.mnuProjectRedo.Name = "mnuProjectRedo";
            this.mnuProjectRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuProjectRedo.Size = new System.Drawing.Size(145, 22);
            this.mnuProjectRedo.Text = "重复";
            this.mnuProjectRedo.Click += new System.EventHandler(this.toolProjectRedo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(142, 6);
            // 
            // mnuMetaCut
            // 
            this.mnuMetaCut.Image = ((System.Drawing.Image)(resources.GetObject("mnuMetaCut.Image")));
            this.mnuMetaCut.Name = "mnuMetaCut";
            this.mnuMetaCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuMetaCut.Size = new System.Drawing.Size(145, 22);
            this.mnuMetaCut.Tag = "@cut";
            this.mnuMetaCut.Text = "剪切";
            this.mnuMetaCut.Click += new System.EventHandler(this.toolMetaCut_Click);
            // 
            // mnuMetaCopy
            // 
            this.mnuMetaCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuMetaCopy.Image")));
            this.mnuMetaCopy.Name = "mnuMetaCopy";
            this.mnuMetaCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuMetaCopy.Size = new System.Drawing.Size(145, 22);
            this.mnuMetaCopy.Tag = "@copy";
            this.mnuMetaCopy.Text = "复制";
            this.mnuMetaCopy.Click += new System.EventHandler(this.toolMetaCopy_Click);
            // 
            // mnuMetaPlaster
            // 
            this.mnuMetaPlaster.Image = ((System.Drawing.Image)(resources.GetObject("mnuMetaPlaster.Image")));
            this.mnuMetaPlaster.Name = "mnuMetaPlaster";
            this.mnuMetaPlaster.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuMetaPlaster.Size = new System.Drawing.Size(145, 22);
            this.mnuMetaPlaster.Tag = "@plaster";
            this.mnuMetaPlaster.Text = "粘贴";
            this.mnuMetaPlaster.Click += new System.EventHandler(this.toolMetaPlaster_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(142, 6);
            // 
            // mnuMetaDelete
            // 
            this.mnuMetaDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuMetaDelete.Image")));
            this.mnuMetaDelete.Name = "mnuMetaDelete";
            this.mnuMetaDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnuMetaDelete.Size = new System.Drawing.Size(145, 22);
            this.mnuMetaDelete.Tag = "@delete";
            this.mnuMetaDelete.Text = "删除";
            this.mnuMetaDelete.Click += new System.EventHandler(this.toolMetaDelete_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(142, 6);
            // 
            // MenuMetaAll
            // 
            this.MenuMetaAll.Name = "MenuMetaAll";
            this.MenuMetaAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.MenuMetaAll.Size = new System.Drawing.Size(145, 22);
            this.MenuMetaAll.Tag = "@check_all";
            this.MenuMetaAll.Text = "全选";
            this.MenuMetaAll.Click += new System.EventHandler(this.MenuMetaAll_Click);
            // 
            // MenuRuns
            // 
            this.MenuRuns.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBuild});
            this.MenuRuns.Name = "MenuRuns";
            this.MenuRuns.Size = new System.Drawing.Size(62, 21);
            this.MenuRuns.Text = "操作(&O)";
            // 
            // MenuBuild
            // 
            this.MenuBuild.Name = "MenuBuild";
            this.MenuBuild.Size = new System.Drawing.Size(152, 22);
            this.MenuBuild.Tag = "@play_preview";
            this.MenuBuild.Text = "编译";
            this.MenuBuild.Click += new System.EventHandler(this.toolBuild_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuHelps,
            this.toolStripSeparator24,
            this.MenuAbout});
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Size = new System.Drawing.Size(61, 21);
            this.MenuHelp.Text = "帮助(&H)";
            // 
            // MenuHelps
            // 
            this.MenuHelps.Name = "MenuHelps";
            this.MenuHelps.Size = new System.Drawing.Size(153, 22);
            this.MenuHelps.Tag = "@help_online";
            this.MenuHelps.Text = "在线帮助(&H)";
            this.MenuHelps.Click += new System.EventHandler(this.MenuHelp_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(150, 6);
            // 
            // MenuAbout
            // 
            this.MenuAbout.Name = "MenuAbout";
            this.MenuAbout.Size = new System.Drawing.Size(153, 22);
            this.MenuAbout.Tag = "@about";
            this.MenuAbout.Text = "关于 YFIOs(&A)";
            this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolOpen,
            this.toolProjectSave,
            this.toolStripSeparator6,
            this.toolMetaCut,
            this.toolMetaCopy,
            this.toolMetaPlaster,
            this.toolMetaDelete,
            this.toolStripSeparator7,
            this.toolProjectResume,
            this.toolProjectRedo,
            this.toolStripSeparator10,
            this.toolIndent1,
            this.toolIndent2,
            this.toolStripSeparator3,
            this.toolinject1,
            this.toolinject2,
            this.toolStripSeparator4,
            this.toolTextLabel,
            this.toolUpLabel,
            this.toolDownLabel,
            this.toolDelLabel,
            this.toolStripSeparator5,
            this.toolBuild});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(782, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolNew
            // 
            this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(23, 22);
            this.toolNew.Tag = "@newF";
            this.toolNew.Text = "新建";
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolOpen
            // 
            this.toolOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.Image")));
            this.toolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOpen.Name = "toolOpen";
            this.toolOpen.Size = new System.Drawing.Size(23, 22);
            this.toolOpen.Tag = "@open";
            this.toolOpen.Text = "打开...";
            this.toolOpen.Click += new System.EventHandler(this.toolOpen_Click);
            // 
            // toolProjectSave
            // 
            this.toolProjectSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolProjectSave.Image = ((System.Drawing.Image)(resources.GetObject("toolProjectSave.Image")));
            this.toolProjectSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolProjectSave.Name = "toolProjectSave";
            this.toolProjectSave.Size = new System.Drawing.Size(23, 22);
            this.toolProjectSave.Tag = "@save";
            this.toolProjectSave.Text = "保存...";
            this.toolProjectSave.Click += new System.EventHandler(this.toolProjectSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolMetaCut
            // 
            this.toolMetaCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMetaCut.Image = ((System.Drawing.Image)(resources.GetObject("toolMetaCut.Image")));
            this.toolMetaCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMetaCut.Name = "toolMetaCut";
            this.toolMetaCut.Size = new System.Drawing.Size(23, 22);
            this.toolMetaCut.Tag = "@cut";
            this.toolMetaCut.Text = "剪切";
            this.toolMetaCut.Click += new System.EventHandler(this.toolMetaCut_Click);
            // 
            // toolMetaCopy
            // 
            this.toolMetaCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMetaCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolMetaCopy.Image")));
            this.toolMetaCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMetaCopy.Name = "toolMetaCopy";
            this.toolMetaCopy.Size = new System.Drawing.Size(23, 22);
            this.toolMetaCopy.Tag = "@copy";
            this.toolMetaCopy.Text = "复制";
            this.toolMetaCopy.Click += new System.EventHandler(this.toolMetaCopy_Click);
            // 
            // toolMetaPlaster
            // 
            this.toolMetaPlaster.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMetaPlaster.Image = ((System.Drawing.Image)(resources.GetObject("toolMetaPlaster.Image")));
            this.toolMetaPlaster.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMetaPlaster.Name = "toolMetaPlaster";
            this.toolMetaPlaster.Size = new System.Drawing.Size(23, 22);
            this.toolMetaPlaster.Tag = "@plaster";
            this.toolMetaPlaster.Text = "粘贴";
            this.toolMetaPlaster.Click += new System.EventHandler(this.toolMetaPlaster_Click);
            // 
            // toolMetaDelete
            // 
            this.toolMetaDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolMetaDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolMetaDelete.Image")));
            this.toolMetaDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMetaDelete.Name = "toolMetaDelete";
            this.toolMetaDelete.Size = new System.Drawing.Size(23, 22);
            this.toolMetaDelete.Tag = "@delete";
            this.toolMetaDelete.Text = "删除";
            this.toolMetaDelete.Click += new System.EventHandler(this.toolMetaDelete_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolProjectResume
            // 
            this.toolProjectResume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolProjectResume.Enabled = false;
            this.toolProjectResume.Image = ((System.Drawing.Image)(resources.GetObject("toolProjectResume.Image")));
            this.toolProjectResume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolProjectResume.Name = "toolProjectResume";
            this.toolProjectResume.Size = new System.Drawing.Size(23, 22);
            this.toolProjectResume.Tag = "@repeal";
            this.toolProjectResume.Text = "撤销";
            this.toolProjectResume.Click += new System.EventHandler(this.toolProjectResume_Click);
            // 
            // toolProjectRedo
            // 
            this.toolProjectRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolProjectRedo.Enabled = false;
            this.toolProjectRedo.Image = ((System.Drawing.Image)(resources.GetObject("toolProjectRedo.Image")));
            this.toolProjectRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolProjectRedo.Name = "toolProjectRedo";
            this.toolProjectRedo.Size = new System.Drawing.Size(23, 22);
            this.toolProjectRedo.Text = "重复";
            this.toolProjectRedo.Click += new System.EventHandler(this.toolProjectRedo_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolIndent1
            // 
            this.toolIndent1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolIndent1.Image = ((System.Drawing.Image)(resources.GetObject("toolIndent1.Image")));
            this.toolIndent1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolIndent1.Name = "toolIndent1";
            this.toolIndent1.Size = new System.Drawing.Size(23, 22);
            this.toolIndent1.Text = "减少缩进";
            this.toolIndent1.Click += new System.EventHandler(this.toolIndent1_Click);
            // 
            // toolIndent2
            // 
            this.toolIndent2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolIndent2.Image = ((System.Drawing.Image)(resources.GetObject("toolIndent2.Image")));
            this.toolIndent2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolIndent2.Name = "toolIndent2";
            this.toolIndent2.Size = new System.Drawing.Size(23, 22);
            this.toolIndent2.Text = "增加缩进";
            this.toolIndent2.Click += new System.EventHandler(this.toolIndent2_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolinject1
            // 
            this.toolinject1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolinject1.Image = ((System.Drawing.Image)(resources.GetObject("toolinject1.Image")));
            this.toolinject1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolinject1.Name = "toolinject1";
            this.toolinject1.Size = new System.Drawing.Size(23, 22);
            this.toolinject1.Text = "注释选定行";
            this.toolinject1.Click += new System.EventHandler(this.toolinject1_Click);
            // 
            // toolinject2
            // 
            this.toolinject2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolinject2.Image = ((System.Drawing.Image)(resources.GetObject("toolinject2.Image")));
            this.toolinject2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolinject2.Name = "toolinject2";
            this.toolinject2.Size = new System.Drawing.Size(23, 22);
            this.toolinject2.Text = "取消选定行的注释";
            this.toolinject2.Click += new System.EventHandler(this.toolinject2_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTextLabel
            // 
            this.toolTextLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolTextLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolTextLabel.Image")));
            this.toolTextLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTextLabel.Name = "toolTextLabel";
            this.toolTextLabel.Size = new System.Drawing.Size(23, 22);
            this.toolTextLabel.Text = "设定标签";
            this.toolTextLabel.Click += new System.EventHandler(this.toolTextLabel_Click);
            // 
            // toolUpLabel
            // 
            this.toolUpLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUpLabel.Enabled = false;
            this.toolUpLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolUpLabel.Image")));
            this.toolUpLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUpLabel.Name = "toolUpLabel";
            this.toolUpLabel.Size = new System.Drawing.Size(23, 22);
            this.toolUpLabel.Text = "上查找标签";
            this.toolUpLabel.Click += new System.EventHandler(this.toolUpLabel_Click);
            // 
            // toolDownLabel
            // 
            this.toolDownLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDownLabel.Enabled = false;
            this.toolDownLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolDownLabel.Image")));
            this.toolDownLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDownLabel.Name = "toolDownLabel";
            this.toolDownLabel.Size = new System.Drawing.Size(23, 22);
            this.toolDownLabel.Text = "下定位标签";
            this.toolDownLabel.Click += new System.EventHandler(this.toolDownLabel_Click);
            // 
            // toolDelLabel
            // 
            this.toolDelLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelLabel.Enabled = false;
            this.toolDelLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolDelLabel.Image")));
            this.toolDelLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelLabel.Name = "toolDelLabel";
            this.toolDelLabel.Size = new System.Drawing.Size(23, 22);
            this.toolDelLabel.Text = "删除所有标签";
            this.toolDelLabel.Click += new System.EventHandler(this.toolDelLabel_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBuild
            // 
            this.toolBuild.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBuild.Image = ((System.Drawing.Image)(resources.GetObject("toolBuild.Image")));
            this.toolBuild.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBuild.Name = "toolBuild";
            this.toolBuild.Size = new System.Drawing.Size(23, 22);
            this.toolBuild.Text = "编译";
            this.toolBuild.Click += new System.EventHandler(this.toolBuild_Click);
            // 
            // scTextEditorBar
            // 
            this.scTextEditorBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scTextEditorBar.Location = new System.Drawing.Point(-1, 48);
            this.scTextEditorBar.Name = "scTextEditorBar";
            // 
            // scTextEditorBar.Panel1
            // 
            this.scTextEditorBar.Panel1.Controls.Add(this.splitContainer1);
            // 
            // scTextEditorBar.Panel2
            // 
            this.scTextEditorBar.Panel2.Controls.Add(this.tvCommand);
            this.scTextEditorBar.Panel2.Controls.Add(this.toolStrip2);
            this.scTextEditorBar.Size = new System.Drawing.Size(783, 473);
            this.scTextEditorBar.SplitterDistance = 606;
            this.scTextEditorBar.TabIndex = 15;
            // 
            // tvCommand
            // 
            this.tvCommand.BackColor = System.Drawing.Color.FromArgb(192, (int)(((byte)(255))), 192);
            this.tvCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCommand.ImageIndex = 0;
            this.tvCommand.ImageList = this.Plugin_imageList;
            this.tvCommand.Indent = 19;
            this.tvCommand.Location = new System.Drawing.Point(0, 25);
            this.tvCommand.Name = "tvCommand";
            this.tvCommand.SelectedImageIndex = 0;
            this.tvCommand.ShowRootLines = false;
            this.tvCommand.Size = new System.Drawing.Size(173, 448);
            this.tvCommand.TabIndex = 1;
            this.tvCommand.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvCommand_NodeMouseClick);
            this.tvCommand.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvCommand_NodeMouseDoubleClick);
            // 
            // Plugin_imageList
            // 
            this.Plugin_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Plugin_imageList.ImageStream")));
            this.Plugin_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.Plugin_imageList.Images.SetKeyName(0, "Commands");
            this.Plugin_imageList.Images.SetKeyName(1, "cmd");
            this.Plugin_imageList.Images.SetKeyName(2, "Func");
            this.Plugin_imageList.Images.SetKeyName(3, "Error");
            this.Plugin_imageList.Images.SetKeyName(4, "Other");
            this.Plugin_imageList.Images.SetKeyName(5, "point");
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(173, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel2.Image")));
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(72, 22);
            this.toolStripLabel2.Text = "指令面板";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolInfo,
            this.toolXY});
            this.statusStrip1.Location = new System.Drawing.Point(0, 521);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(782, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolInfo
            // 
            this.toolInfo.Name = "toolInfo";
            this.toolInfo.Size = new System.Drawing.Size(709, 17);
            this.toolInfo.Spring = true;
            this.toolInfo.Text = "就绪";
            this.toolInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolXY
            // 
            this.toolXY.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolXY.Name = "toolXY";
            this.toolXY.Size = new System.Drawing.Size(58, 17);
            this.toolXY.Text = "行 0 列 0";
            // 
            // txtCodeMenu
            // 
            this.txtCodeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripSeparator8,
            this.toolStripMenuItem9});
            this.txtCodeMenu.Name = "txtCodeMenu";
            this.txtCodeMenu.Size = new System.Drawing.Size(146, 98);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem1.Tag = "@cut";
            this.toolStripMenuItem1.Text = "剪切";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolMetaCut_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem5.Image")));
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripMenuItem5.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem5.Tag = "@copy";
            this.toolStripMenuItem5.Text = "复制";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolMetaCopy_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem6.Image")));
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.toolStripMenuItem6.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem6.Tag = "@plaster";
            this.toolStripMenuItem6.Text = "粘贴";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolMetaPlaster_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(142, 6);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.toolStripMenuItem9.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem9.Tag = "@check_all";
            this.toolStripMenuItem9.Text = "全选";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.MenuMetaAll_Click);
            // 
            // frmRenraVik
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 543);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.scTextEditorBar);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmRenraVik";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RenraVik";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCSharp_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCSharp_FormClosed);
            this.SizeChanged += new System.EventHandler(this.frmCSharp_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.scTextEditorBar.Panel1.ResumeLayout(false);
            this.scTextEditorBar.Panel2.ResumeLayout(false);
            this.scTextEditorBar.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scTextEditorBar)).EndInit();
            this.scTextEditorBar.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.txtCodeMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public ICSharpCode.TextEditor.TextEditorControl txtCode;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem MenuEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuRuns;
        private System.Windows.Forms.ToolStripMenuItem MenuHelp;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolProjectSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolMetaCut;
        private System.Windows.Forms.ToolStripButton toolMetaCopy;
        private System.Windows.Forms.ToolStripButton toolMetaPlaster;
        private System.Windows.Forms.ToolStripButton toolMetaDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolProjectResume;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem MenuNew;
        private System.Windows.Forms.ToolStripMenuItem MenuOpenFile;
        private System.Windows.Forms.ToolStripMenuItem MenuSaveFile;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem MenuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuProjectResume;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuMetaCut;
        private System.Windows.Forms.ToolStripMenuItem mnuMetaCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuMetaPlaster;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnuMetaDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem MenuMetaAll;
        private System.Windows.Forms.ToolStripMenuItem MenuBuild;
        private System.Windows.Forms.ToolStripMenuItem MenuHelps;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem MenuAbout;
        private System.Windows.Forms.SplitContainer scTextEditorBar;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.TreeView tvCommand;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolInfo;
        private System.Windows.Forms.ImageList Plugin_imageList;
        private System.Windows.Forms.ToolStripButton toolIndent2;
        private System.Windows.Forms.ToolStripButton toolIndent1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolinject1;
        private System.Windows.Forms.ToolStripButton toolinject2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolTextLabel;
        private System.Windows.Forms.ToolStripButton toolUpLabel;
        private System.Windows.Forms.ToolStripButton toolDownLabel;
        private System.Windows.Forms.ToolStripButton toolDelLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripStatusLabel toolXY;
        private System.Windows.Forms.ContextMenuStrip txtCodeMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripButton toolProjectRedo;
        private System.Windows.Forms.ToolStripMenuItem mnuProjectRedo;
        private System.Windows.Forms.ToolStripMenuItem MenuSaveFileAs;
        private System.Windows.Forms.ToolStripButton toolBuild;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmModbusDriver;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripButton toolOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmSR188Driver;
    }
}
