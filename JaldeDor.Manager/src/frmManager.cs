/*
 * Runs the startup sequence and the left-hand navigation of the main manager form. The constructor
 * builds the controls. Load hooks application events, builds the tree, calls tsmNew_Click, fills
 * the Tools menu from appSettings and the firmware-download menu from the Firmware subfolders,
 * then starts tmrInit. tmrInit's single tick enumerates device descriptions, drivers and
 * strategies while a progress panel shows what is being loaded. A click on a tree node rebuilds
 * lvItem for that section and toggles the toolbar and context-menu items; for the data view it
 * starts a background refresh thread, which is stopped through the two shared ViewData flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Microsoft.NetMicroFramework.Tools.MFDeployTool;
using System.Diagnostics;
using System.Configuration;
namespace JaldeDor
{
    /// <summary>
    /// 框架主菜单
    /// </summary>
    public partial class frmManager : Form
    {
        /// <summary>
        /// Null until tmrInit_Tick runs, because it is captured there on the UI thread once the
        /// message loop is running.
        /// </summary>
        SynchronizationContext syncContext;//主线程，把主线程中write的交给子线程执行用
        //定义几个变量用于工具栏和菜单栏的互动
        bool ViewDataRefreshFlag = true;
        bool ViewDataRunFlag = true;
        /// <summary>
        /// Background thread running ViewDataRefres; it is aborted and replaced each time DataView
        /// is selected while a device is connected.
        /// </summary>
        Thread thViewDataRefres;
        /// <summary>
        /// Last click arguments passed to tvItem_NodeMouseClick; null when the default
        /// ApplicationProperty node was chosen without a click.
        /// </summary>
        TreeNodeMouseClickEventArgs oldTreeNode_e = null;

        bool lvItemWidth_Flag = false;
        int[] ApplicationProperty_Width;
        int[] DriveList_Width;
        int[] StrategyList_Width;
        int[] UserDevice_Width;
        int[] DataConfig_Width;
        int[] DataViewConfig_Width;

        uint ErConfigAddr;
        uint ErConfigSize;
        /// <summary>
        /// Connected device; DataView refresh starts only while this is non-null, and it is
        /// disposed and cleared when the form closes.
        /// </summary>
        MFDevice m_device;
        bool m_InfoShuttingDown;
        int m_deviceRefCount;
        /// <summary>
        /// If already set when Load runs, its name is copied into comboBoxDevice.
        /// </summary>
        MFPortDefinition m_transport;
        MFPortDefinition m_transportTinyBooter;
        int OnDeviceListUpdate_Flag;
        public bool m_fWaitForNewline;
        /// <summary>
        /// Its OnDeviceListUpdate event is subscribed in Load, and it is disposed and cleared when
        /// the form closes.
        /// </summary>
        MFDeploy m_deploy = new MFDeploy();
        TransportType LastTransportType = (TransportType)3;
        public bool m_timeStamp = true;

        const byte Custom_Command_IODB = 160;
        const byte Custom_Command_IODB_GetCount = 1;
        const byte Custom_Command_IODB_GetName = 2;
        const byte Custom_Command_IODB_Read = 3;
        const byte Custom_Command_IODB_Write = 4;
        int IODB_count;
        int IODB_Begin;
        int IODB_Height;
        int IODB_End;
        string[] IODB_name;
        string[] IODB_Type;
        string[] IODB_Value;
        string[] IODB_Comment;
        string[] IODB_RWMode;

        frmOnlineKey OnlineKey;
        CSharpConfig csConfig = new CSharpConfig();
        string CSCFile = "";
        /// <summary>
        /// Compiler path from the "CSC" connection string when that entry exists, otherwise the
        /// fixed .NET 4 csc.exe path.
        /// </summary>
        string CSCFile4 = ConfigurationManager.ConnectionStrings["CSC"] != null ? ConfigurationManager.ConnectionStrings["CSC"].ConnectionString : "C:\\Windows\\Microsoft.NET\\Framework\\v4.0.30319\\csc.exe";
        /// <summary>
        /// Fixed .NET 2.0 compiler path with no configuration override.
        /// </summary>
        string CSCFile2 = "C:\\Windows\\Microsoft.NET\\Framework\\v2.0.50727\\csc.exe";
        int InputLine;
        int InputCol;
        int InputOffset;
        bool InputFlag;
        bool InputMoveFlag;
        string InputData = string.Empty;
        string strWord = string.Empty;
        string[] DefaultKey;
        string[] BaseKey = new string[] { "a", "b", "c", "i", "j", "x", "y", "s", "Name" };
        List<string> lstHistoryFile = new List<string>();

        /// <summary>
        /// Head of the user strategy source. The %YFUserStrategy% placeholder stands for both the
        /// class name and the Name value, so it must be replaced with a valid identifier before
        /// compiling. The text stops inside the open body of OnRun, so whatever is appended after
        /// it becomes the body of OnRun.
        /// </summary>
        const string Strategy_Top = "using System;\r\nusing System.Threading;\r\nusing System.Collections;\r\nusing System.Reflection;\r\nusing JaldeDor.Utility;\r\n[assembly: AssemblyVersion(\"1.0.0.0\")]\r\nnamespace JaldeDor\r\n{\r\n    public class %YFUserStrategy% : MarshalByRefObject, IStrategy\r\n    {\r\n        public string Name = \"%YFUserStrategy%\";\r\n        public StrategyInfo GetStrategyInfo()\r\n        {\r\n            StrategyInfo info = new StrategyInfo();\r\n            info.Name = Name;\r\n            info.ConfigSize = 0;\r\n            return info;\r\n        }\r\n        public int OnLoad(IOperate op, object arg)\r\n        {\r\n            op.Print(MessageType.Debug, \"OnInit\", Name);\r\n            return 0;\r\n        }\r\n        public int OnRun(IOperate op, StrategyMode mode, object arg)\r\n        {\r\n";
        /// <summary>
        /// Closes OnRun with return 0, then adds OnUnload and two BCD helpers, leaving the class
        /// open. Example: B2BCD(45) = (4 &lt;&lt; 4) | 5 = 0x45, and BCD2B(0x45) = 4 * 10 + 5 = 45.
        /// </summary>
        public const string Strategy_Bottom_1 = "\r\n            return 0;\r\n        }\r\n        public int OnUnload(IOperate op, object arg)\r\n        {\r\n            return 0;\r\n        }\r\n        private byte B2BCD(byte value)\r\n        {\r\n            byte H = (byte)(value / 10);\r\n            byte L = (byte)(value % 10);\r\n            return (byte)((H << 4) | L);\r\n        }\r\n        private byte BCD2B(byte value)\r\n        {\r\n           byte H = (byte)((value >> 4) & 0xF);\r\n           byte L = (byte)(value & 0xF);\r\n           return (byte)(H * 10 + L);\r\n        }\r\n";
        /// <summary>
        /// Closes the class and the namespace, so Strategy_Top + body + Strategy_Bottom_1 + this
        /// string has balanced braces.
        /// </summary>
        public const string Strategy_Bottom_2 = "    }\r\n}\r\n";

        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem MenuNew;
        private ToolStripMenuItem MenuOpenFile;
        private ToolStripMenuItem MenuSaveFile;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem MenuSymbolLoad;
        private ToolStripMenuItem MenuSymbolExport;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem MenuExit;
        private ToolStripMenuItem MenuRun;
        private ToolStripMenuItem MenuDown;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem ToolMenuClear;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem MenuAbout;
        private MenuStrip msMainMenu;
        private ToolStripMenuItem tsmDebug;
        private ToolStripMenuItem tsmConnect;
        private ToolStripMenuItem tsmDisconnect;
        private ToolStripMenuItem tsmHelp;
        private ToolStripMenuItem tsmAbout;
        private ToolStrip tsButton;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbConnect;
        private StatusStrip ssStatus;
        private ToolStripMenuItem tsmLanguage;
        private ToolStripMenuItem tsmEnglish;
        private ToolStripMenuItem tsmChina;
        private ToolStripStatusLabel toolInfo;
        private ToolStripButton tsbDisconnect;
        private ToolStripButton tsbDeploy;
        private SplitContainer splitContainer1;
        private SplitContainer scWorkBar;
        public DoubleBufferListView lvItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmDeploy;
        private ImageList ilImage;
        public TreeView tvItem;
        private ToolStripButton tsbDel;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbRefresh;
        private ContextMenuStrip cmsRightMenu;
        private ToolStripMenuItem tsmEdit;
        private ToolStripMenuItem tsmDel;
        private ToolStripMenuItem tsmAdd;
        private ToolStripButton tsbEdit;
        private PictureBox picBackImage;
        private ToolStripSeparator toolStripSeparator5;
        private ComboBox comboBoxTransport;
        private ComboBox comboBoxDevice;
        private RichTextBox richTextBoxOutput;
        private ToolStripButton tsbInfoStop;
        private ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer trmInfo;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmDownloadPex;
        private ToolStripMenuItem tsmCompile;
        private ToolStripMenuItem tsmDownloadIOs;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripMenuItem tsmReset;
        private ToolStripButton toolStripLabel1;
        private TextBox txtInput;
        private ToolStripButton tsbWriteFlag;
        private ToolStripMenuItem tsmJaldeDor;
        private ToolStripMenuItem tsmYFStudio;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tsbReset;
        private ToolStripMenuItem tsmFile;
        private ToolStripMenuItem tsmNew;
        private ToolStripMenuItem tsmOpen;
        private ToolStripMenuItem tsmSave;
        private ToolStripMenuItem tsmSaveAs;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmMoveApplication;
        private ToolStripMenuItem tsmExportCsv;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tsmInfoStop;
        private ToolStripMenuItem tsmInfoClean;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmExit;
        private ToolStripMenuItem tsmExportCsharp;
        private ToolStripButton tsbDown;
        private ToolStripButton tsbUp;
        private ToolStripMenuItem tsmExportXml;
        private System.Windows.Forms.Timer tmrNox2;
        private ToolStripMenuItem tsmTools;
        private ToolStripMenuItem tsmImportXml;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsmClearIO;
        private ToolStripMenuItem tsmDownloadPes;
        private Panel pnlShowInfo;
        private Label lblShowInfo_Info;
        private Label lblShowInfo_Title;
        private System.Windows.Forms.Timer tmrInit;
        private SplitContainer scTextEditorBar;
        public TextEditorControl txtCode;
        private TreeView tvCommand;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel2;
        private ImageList Plugin_imageList;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tsbCompile;
        private ToolStripMenuItem tsmFile01;
        private ToolStripMenuItem tsmFile02;
        private ToolStripMenuItem tsmFile03;
        private ToolStripMenuItem tsmFile04;
        private ToolStripSeparator tssFile;
        private CheckBox chkEmbedCydeVoFile;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmLoadPex;
        private ToolStripMenuItem tsmLoadIOsFile;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsmIPConfig;
        private ToolStripStatusLabel toolStripStatusLabel1;

        public frmManager()
        {
            // Must run first, because every call after it uses designer-created controls.
            InitializeComponent();
            InitItemEvents();
            // lvItem and the editor split are both docked to fill the same area; tree clicks make
            // only one of them visible.
            lvItem.Dock = DockStyle.Fill;
            scTextEditorBar.Dock = DockStyle.Fill;
            InitTextEditor();
            InitCSharpInfo();
        }


        #region 主窗口初始化，枚举驱动和策略子程序
        /// <summary>
        /// Runs once per start: it disables itself, captures the sync context, and then performs
        /// the slow enumerations with status text in the progress panel.
        /// </summary>
        private void tmrInit_Tick(object sender, EventArgs e)
        {
            // Disabled first, because the DoEvents calls below pump messages and could otherwise
            // let this tick run again in the middle of enumeration.
            tmrInit.Enabled = false;
            syncContext = SynchronizationContext.Current;
            lblShowInfo_Title.Text = "正在枚举设备描述信息...";
            // Lets the status label repaint before the blocking enumeration call.
            Application.DoEvents();
            YFIOS_Application.EnumDevice();
            // A missing description list only produces a message; startup goes on to the drivers.
            if (YFIOS_Application.lstDeviceDescriptions.Count == 0)
            {
                ShowInfo("枚举设备描述信息失败，没有找到设备信息文件(\\Device目录下)", true);
            }
            lblShowInfo_Title.Text = "正在枚举驱动...";
            Application.DoEvents();
            string[] drvfiles = null;
            // Optional extra driver folder taken from the "DriverEx" connection string. If the
            // folder does not exist, drvfiles stays null and null is passed to EnumDriver.
            string strDirEx = ConfigurationManager.ConnectionStrings["DriverEx"].ToString();
            if (Directory.Exists(strDirEx))
            {
                // Searches recursively, so DLLs in nested subfolders are included as well.
                drvfiles = Directory.GetFiles(strDirEx, "*.dll", SearchOption.AllDirectories);
            }
            // Every string that EnumDriver returns is shown through ShowInfo with the second
            // argument set to true.
            foreach (string s in YFIOS_Application.EnumDriver(new ApplicationEventHandler(ApplicationEvent),drvfiles))
            {
                ShowInfo(s, true);
            }
            lblShowInfo_Title.Text = "正在枚举策略...";
            Application.DoEvents();
            EnumSysStrategy();
            // Hiding the panel marks the end of startup loading.
            pnlShowInfo.Visible = false;
        }
        /// <summary>
        /// Rebuilds lstSysStrategy and dicStrategyConfig from each subfolder of Strategy under the
        /// startup path. Both are cleared first, so calling this again does not duplicate entries.
        /// Subfolders without config.xml, or whose LoadFromXml returns null, are skipped. The
        /// Strategy folder must exist, because Directory.GetDirectories throws when it does not.
        /// </summary>
        public void EnumSysStrategy()
        {
            string[] strDir = Directory.GetDirectories(Application.StartupPath + "\\Strategy");
            lstSysStrategy.Clear();
            YFIOS_Application.dicStrategyConfig.Clear();
            foreach (string dir in strDir)
            {
                string strFile = dir + "\\config.xml";
                if (File.Exists(strFile))
                {
                    SysStrategy ss = SysStrategy.LoadFromXml(strFile);
                    if (ss != null)
                    {
                        lblShowInfo_Info.Text = ss.File;
                        Application.DoEvents();
                        lstSysStrategy.Add(ss);
                        // The strategy's files sit in its folder: File becomes "<folder>\<name>.pe", and the
                        // config plug-in is "<name>Config.dll" beside it.
                        ss.File = Path.GetFileName(dir) + "\\" + ss.File;
                        // Example: for folder Strategy\Pid and File "Pid.pe", File becomes
                        // "Pid\Pid.pe" and the plug-in path is
                        // StartupPath\Strategy\Pid\PidConfig.dll. Replace acts on every ".pe" in
                        // the string.
                        IConfig cig = YFIOS_Application.GetConfigAssembly(Application.StartupPath + "\\Strategy\\" + ss.File.Replace(".pe", "Config.dll"));
                        if (cig != null)
                        {
                            // Keyed by strategy Name, so a later strategy with the same Name
                            // overwrites the earlier one. A strategy without a loadable config
                            // plug-in gets no entry.
                            YFIOS_Application.dicStrategyConfig[ss.Name] = cig;
                        }
                    }
                }
            }
        }
        #endregion


        #region 主窗体起始运行代码
        public void frmMain_Load(object sender, EventArgs e)
        {
            richTextBoxOutput.ScrollToCaret();
            // Messages raised by the application are sent on to the output box through
            // DumpToOutput.
            CYDEVO_AppDomain.iosApplication.ApplicationEvent += new ApplicationEventHandler(iosApplication_ApplicationEvent);
            InitializeTree();
            LoadHistoryFile();
            // Called with null sender and args, so tsmNew_Click must not depend on either.
            tsmNew_Click(null, null);
            m_deploy.OnDeviceListUpdate += new EventHandler<EventArgs>(OnDeviceListUpdate);
            if (m_transport != null)
            {
                comboBoxDevice.Text = m_transport.Name;
            }
            // Index 1 selects the second transport entry, so the designer list must hold at least
            // two items.
            comboBoxTransport.SelectedIndex = 1;

            SetInfoShow(true);

            // Each appSettings key becomes a Tools menu entry, and keys beginning with '-' become
            // separators. The Tools menu is shown only when at least one key exists.
            AppSettingsSection AS = (AppSettingsSection)ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("appSettings");
            if (AS != null)
            {
                if(AS.Settings.AllKeys.Length > 0)
                {
                    tsmTools.Visible = true;
                    // k counts every key, separators included, so each generated item name is
                    // unique.
                    int k = 0;
                    foreach (string key in AS.Settings.AllKeys)
                    {
                        if (key[0] != '-')
                        {
                            ToolStripMenuItem tsMI = new ToolStripMenuItem();
                            tsMI.Enabled = false;
                            tsMI.Name = "ToolItems" + k.ToString();
                            tsMI.Size = new System.Drawing.Size(152, 22);
                            tsMI.Text = key;
                            tsMI.Click += new System.EventHandler(MenuToWH_Click);
                            // Example: key "Calc" with value "sub\calc.exe" gives Tag
                            // StartupPath\Tools\sub\calc.exe, with backslashes turned into the
                            // platform separator. The item stays disabled unless that file exists.
                            tsMI.Tag = Path.Combine(Application.StartupPath, "Tools", AS.Settings[key].Value.Replace('\\', Path.DirectorySeparatorChar));
                            if (File.Exists((string)tsMI.Tag))
                            {
                                tsMI.Enabled = true;
                            }
                            tsmTools.DropDownItems.Add(tsMI);
                        }
                        else
                        {
                            ToolStripSeparator tsS = new ToolStripSeparator();
                            tsS.Name = "ToolItems" + k.ToString();
                            tsmTools.DropDownItems.Add(tsS);
                        }
                        k++;
                    }
                }
            }
            // Each Firmware subfolder whose config.xml loads becomes an entry in the download
            // menu; a subfolder whose config does not load adds a separator instead. The Firmware
            // folder must exist under the startup path.
            string[] strDir = Directory.GetDirectories(Application.StartupPath + "\\Firmware");
            int l = 0;
            foreach (string dir in strDir)
            {
                FirmwareConfig fwc = FirmwareConfig.LoadFromXml(dir + "\\config.xml");
                if (fwc != null)
                {
                    for (int i = 0; i < fwc.PeFile.Length; i++)
                    {
                        // PeFile entries are taken as relative to the Firmware root, not to the
                        // subfolder. Example: "Boot\a.pe" becomes StartupPath\Firmware\Boot\a.pe.
                        fwc.PeFile[i] = Application.StartupPath + "\\Firmware\\" + fwc.PeFile[i]; 
                    }
                    // Explanation is overwritten with the subfolder path, which CydeVoDeploy_Click
                    // later passes to frmDeploy.
                    fwc.Explanation = dir;
                    ToolStripMenuItem tsMI = new ToolStripMenuItem();
                    tsMI.Name = fwc.Name;
                    tsMI.Size = new System.Drawing.Size(152, 22);
                    tsMI.Text = fwc.Name;
                    tsMI.Click += new System.EventHandler(CydeVoDeploy_Click);
                    tsMI.Tag = fwc;
                    tsmDownloadIOs.DropDownItems.Add(tsMI);
                }
                else
                {
                    ToolStripSeparator tsS = new ToolStripSeparator();
                    // l numbers the separators so their names stay unique.
                    tsS.Name = "ToolStripSeparator" + l++;
                    tsS.Text = "-";
                    tsmDownloadIOs.DropDownItems.Add(tsS);
                }
            }
            // The slow enumeration runs from the timer tick after Load returns, not inside Load
            // itself.
            tmrInit.Enabled = true;//主窗口数据初始加载完毕
        }

        private void MenuToWH_Click(object sender, EventArgs e)
        {
            // Runs the path stored in Tag; items whose file was missing were left disabled, so
            // they never raise Click.
            Process.Start((string)((ToolStripMenuItem)sender).Tag);
        }

        /// <summary>
        /// Deploys one firmware set. The steps run in order: ping, hide the info output, connect,
        /// stop data-view work, pause the device, erase the deploy memory, read the block address,
        /// and open the deploy dialog. Each failure shown here turns the info output back on before
        /// returning.
        /// </summary>
        private void CydeVoDeploy_Click(object sender, EventArgs e)
        {
            FirmwareConfig firmware = (FirmwareConfig)((ToolStripMenuItem)sender).Tag;
            if (!Ping())
            {
                MessageBox.Show("通信失败，请检测相关硬件和通信线路！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SetInfoShow(false);
            MFDevice device = this.ConnectToSelectedDevice();
            if (device != null)
            {
                // Clears the data-view run flag, as a tree click does, before the device is paused
                // and erased.
                ViewDataRunFlag = false;
                device.DbgEngine.PauseExecution();
                if(!EraseDeployMemory(device))
                {
                    MessageBox.Show("清空存储区失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetInfoShow(true);
                    DisconnectFromSelectedDevice();
                    return;
                }
                // The returned address is stored in the shared
                // YFIOS_Application.g_ApplicationAddr.
                YFIOS_Application.g_ApplicationAddr = GetBlockAddr(device, 80);
                // uint.MaxValue is the failure value checked for GetBlockAddr.
                if (YFIOS_Application.g_ApplicationAddr == uint.MaxValue)
                {
                    MessageBox.Show("获取YFIOS存储地址失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetInfoShow(true);
                    return;
                }
                // Receives the absolute PeFile paths built in Load and the firmware folder path
                // held in Explanation.
                frmDeploy frmD = new frmDeploy(device, firmware.PeFile, firmware.Explanation);
                frmD.PackFileName = "CydeVo.pes";
                frmD.ShowDialog();
            }
            SetInfoShow(true);
        }

        void iosApplication_ApplicationEvent(object sender, string info)
        {
            DumpToOutput(info);
        }

        /// <summary>
        /// Offers to save only when the project has changed; a Yes calls tsmSave_Click with null
        /// arguments. e.Cancel is never set, so the form closes whatever the user answers.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetInfoShow(false);
            if (CYDEVO_AppDomain.IsApplicationChange && MessageBox.Show("项目已改变，是否保存?", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                tsmSave_Click(null, null);
            }
            // Device and deploy objects are disposed and cleared, and any exception is swallowed
            // so that closing continues.
            try
            {
                if (m_device != null)
                {
                    m_device.Dispose();
                    m_device = null;
                }
                if (m_deploy != null)
                {
                    m_deploy.Dispose();
                    m_deploy = null;
                }
            }
            catch
            {
            }
        }
        #endregion



        #region 工具栏左边树初始化
        //初始化树形数据结点
        void InitializeTree()
        {
            tvItem.Nodes.Clear();
            // Node keys matter: tvItem_NodeMouseClick switches on these Name values and finds the
            // default node by the path CydeVoManager/System/ApplicationProperty, so renaming a key
            // breaks those lookups.
            TreeNode root = tvItem.Nodes.Add("CydeVoManager", "CydeVo", "CydeVoManager", "CydeVoManager");

            TreeNode tn = root.Nodes.Add("System", "系统", "System", "System");
            TreeNode tn_System = tn.Nodes.Add("ApplicationProperty", "项目属性", "ApplicationProperty", "ApplicationProperty");

            TreeNode tn_Drive = root.Nodes.Add("Drive", "驱动", "Drive", "Drive");
            TreeNode tn_DriveList = tn_Drive.Nodes.Add("DriveList", "驱动列表", "DriveList", "DriveList");
            TreeNode tn_UserDevice = tn_Drive.Nodes.Add("UserDevice", "用户设备", "UserDevice", "UserDevice");

            TreeNode tn_Data = root.Nodes.Add("Data", "数据", "Data", "Data");
            TreeNode tn_DifConfig = tn_Data.Nodes.Add("DataConfig", "数据配置", "DataConfig", "DataConfig");
            TreeNode tn_DifConfig2 = tn_Data.Nodes.Add("DataView", "数据监控", "DataView", "DataView");

            TreeNode tn_Strategy = root.Nodes.Add("Strategy", "策略", "Strategy", "Strategy");
            TreeNode tn_StrategyList = tn_Strategy.Nodes.Add("StrategyList", "策略列表", "StrategyList", "StrategyList");
            // Reuses the StrategyList image keys; its own Name, UserStrategyEdit, is what switches
            // the right pane to the code editor.
            TreeNode tn_UserScript = tn_Strategy.Nodes.Add("UserStrategyEdit", "用户脚本", "StrategyList", "StrategyList");
            root.ExpandAll();
        }
        #endregion

        #region 工具栏左边树点击
        /// <summary>
        /// Rebuilds the right pane for the chosen node. A null e selects ApplicationProperty. The
        /// first switch sets the toolbar and context-menu items; the second clears and refills
        /// lvItem or starts the data refresh. Leaving DataView can then disconnect the device and
        /// restore the reset check mark.
        /// </summary>
        public void tvItem_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            // Both flags are cleared on every click, so a refresh thread from an earlier DataView
            // visit is told to stop before the list is cleared.
            this.ViewDataRefreshFlag = false;
            this.ViewDataRunFlag = false;//停止数据监控刷新进程
            this.lvItem.MultiSelect = false;
            TreeNode tn = null;
            if (e == null)
            {
                // Default when called without a click; the node is also selected in the tree so
                // the selection matches the pane.
                tn = tvItem.Nodes["CydeVoManager"].Nodes["System"].Nodes["ApplicationProperty"];
                tvItem.SelectedNode = tn;
            }
            else
            {
                tn = e.Node;
            }
            if (tn == null)
            {
                return;
            }
            if (tn.Name == "UserStrategyEdit")
            {
                lvItem.Visible = false;
                scTextEditorBar.Visible = true;
            }
            else
            {
                lvItem.Visible = true;
                scTextEditorBar.Visible = false;
            }
            // Stored even when null, which records that the default node was chosen.
            oldTreeNode_e = e;
            //让工具栏添删除等按钮隐藏
            tsbAdd.Visible = false;
            tsbEdit.Visible = false;
            tsbDel.Visible = false;
            tsbRefresh.Visible = false;
            tsbWriteFlag.Visible = false;
            tsbUp.Visible = false;
            tsbDown.Visible = false;

            lvItem.ContextMenuStrip = null;
            tsmAdd.Visible = false;
            tsmDel.Visible = false;
            tsmEdit.Visible = false;
            
            switch (tn.Name)
            {
                case "ApplicationProperty":
                    {
                        lvItem.ContextMenuStrip = cmsRightMenu;
                        tsmEdit.Visible = true;
                        tsbEdit.Visible = true;
                        // Edit and Delete start disabled; this method never enables them.
                        tsbEdit.Enabled = false;
                    }
                    break;
                case "UserDevice":
                case "DataConfig":
                case "StrategyList":
                    {
                        //有添删除等按钮
                        lvItem.ContextMenuStrip = cmsRightMenu;
                        tsmAdd.Visible = true;
                        tsmEdit.Visible = true;
                        tsmDel.Visible = true;
                        tsbAdd.Visible = true;
                        tsbEdit.Visible = true;
                        tsbDel.Visible = true;
                        tsbEdit.Enabled = false;
                        tsbDel.Enabled = false;

                        tsbUp.Visible = true;
                        tsbDown.Visible = true;
                    }
                    break;
            }
            lvItem.Items.Clear();
            lvItem.Columns.Clear();
            lvItem.BackgroundImage = null;
            switch (tn.Name)
            {
                case "ApplicationProperty":
                    {
                        SetApplicationPropertyList();

                        string Name = "项目名称";
                        // Shows a default name when the project head has an empty Name.
                        string Value = CYDEVO_AppDomain.iosApplication.head.Name.Length > 0 ? CYDEVO_AppDomain.iosApplication.head.Name : "JaldeDor_V1.0.0";
                        AddApplicationPropertyList(Name, Value);

                        string[] Explain = new string[] { "项目说明", 
                                                        "YFIODB最大条目数", 
                                                        "YFIOBC最大条目数", 
                                                        "设备配置",
                                                        "用户调试信息输出",
                                                        "用户普通信息输出",
                                                        "用户警告信息输出",
                                                        "用户错误信息输出",
                                                        "系统调试信息输出",
                                                        "系统普通信息输出",
                                                        "系统警告信息输出",
                                                        "系统错误信息输出"};
                        Value = CYDEVO_AppDomain.iosApplication.Explanation;
                        AddApplicationPropertyList(Explain[0], Value);
                        Value = CYDEVO_AppDomain.iosApplication.head.MaxDBCount.ToString();
                        AddApplicationPropertyList(Explain[1], Value);
                        Value = CYDEVO_AppDomain.iosApplication.head.MaxBCCount.ToString();
                        AddApplicationPropertyList(Explain[2], Value);
                        if (CYDEVO_AppDomain.iosApplication.head.Server == null || CYDEVO_AppDomain.iosApplication.head.Server.Length == 0)
                        { 
                            // A null or empty Server value is replaced with a default JSON that
                            // has watchDog and log set to 0. The default is written into the
                            // project head, so simply viewing this node changes the project.
                            CYDEVO_AppDomain.iosApplication.head.Server = "{\"watchDog\":0,\"log\":0}";
                        }
                        AddApplicationPropertyList(Explain[3], CYDEVO_AppDomain.iosApplication.head.Server);
                        for (int i = 4; i < Explain.Length; i++)
                        {
                            // Rows 4 to 11 map to DebugMode bits 0 to 7: row i tests 1 << (i - 4).
                            // Example: DebugMode 0x05 sets bits 0 and 2, so rows 4 and 6 show 开启
                            // and the rest show 关闭.
                            AddApplicationPropertyList(Explain[i], ((uint)CYDEVO_AppDomain.iosApplication.head.DebugMode & (1 << (i - 4)))>0 ? "开启" : "关闭");
                        }
                    }
                    break;
                case "DriveList":
                    {
                        SetDriveList();

                        foreach (DriverInfo drv in YFIOS_Application.dicDriver.Values)
                        {
                            AddDriveList(drv.Name,
                                drv.Ver,
                                drv.Manufacturer,
                                drv.DeviceType,
                                drv.ConnMode.ToString(),
                                drv.Explain);
                        }
                    }
                    break;
                case "UserDevice":
                    {
                        SetUserDevice();
                        foreach (YFIOS_Device dv in CYDEVO_AppDomain.iosApplication.lstDevice)
                        {
                            try
                            {
                                // If dicDriver has no entry for DriverID, the indexer throws; the
                                // catch shows a warning and that device gets no row.
                                AddUserDevice(dv.head.Name,
                                    YFIOS_Application.dicDriver[dv.DriverID].Name,
                                    dv.Explanation,
                                    dv.head.Disabled == 0 ? "允许使用" : "禁止使用",
                                    dv.head.DebugMode == 0 ? "已关闭" : "已打开",
                                    dv.head.Scantime == 0 ? "已关闭" : "已开启");
                            }
                            catch
                            {
                                MessageBox.Show("用户驱动" + dv.head.Name + "基于的设备驱动已经更改，无法加载相关驱动(驱动ID="+dv.DriverID+")", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        // Trailing placeholder row used to add a new entry.
                        AddUserDevice("新建...", "", "", "", "","");
                    }
                    break;
                case "DataConfig":
                    {
                        // DataConfig is the only list that allows multi-select; every click resets
                        // it to false first.
                        lvItem.MultiSelect = true;
                        SetDataConfig();

                        // The first three rows are fixed internal values shown ahead of the
                        // project data.
                        AddDataConfig("$APPName", "[内部]字符串型", "JaldeDor", "项目名称", "只读", "", "");
                        AddDataConfig("$DateTime", "[内部]字符串型", "2000-01-01 00:00:00 000", "日期时间", "只读", "", "");
                        AddDataConfig("$HeapPercent", "[内部]浮点型", "0.00", "内存占用率", "只读", "", "");

                        foreach (IOData iod in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            YFIOS_Device ydev = CYDEVO_AppDomain.iosApplication.GetIODevice(iod.Name);
                            // A data point with no bound device gets empty device and parameter
                            // columns; one whose device's driver is not loaded, empty parameters.
                            string dev = ydev == null ? "" : ydev.head.Name;
                            string prt = "";
                            if (ydev != null && YFIOS_Application.dicDriver.ContainsKey(ydev.DriverID))
                            {
                                IOItem ii = CYDEVO_AppDomain.iosApplication.GetIOItem(iod.Name);
                                DriverInfo info = YFIOS_Application.dicDriver[ydev.DriverID];
                                // Builds the parameter column from up to 8 driver parameters,
                                // using only those with a non-empty ItemExplain. A '|'-separated
                                // ItemValue is a list indexed by Param[j]; otherwise Param[j] is
                                // printed as a number. Example: ItemValue[0] "COM1|COM2" with
                                // Param[0]=1, and ItemValue[1] "9600" with Param[1]=3, gives
                                // "COM2-3" once the trailing '-' is removed.
                                for (int j = 0; j < 8; j++)
                                {
                                    if (j < info.ItemExplain.Length)
                                    {
                                        string[] psp = info.ItemValue[j].Split('|');
                                        if (info.ItemExplain[j] != null && info.ItemExplain[j].Length > 0)
                                        {
                                            if (psp.Length > 1)
                                            { 
                                                prt += psp[ii.Param[j]] + "-";
                                            }
                                            else
                                            {
                                                prt += ii.Param[j].ToString() + "-";
                                            }
                                        }
                                    }
                                }
                                if (prt.Length > 0)
                                {
                                    prt = prt.Substring(0, prt.Length - 1); 
                                }
                            }
                            AddDataConfig(iod.Name,
                                YFIOS_Application.GetDataTypeExplain(iod.Type),
                                iod.Value,
                                iod.Comment,
                                YFIOS_Application.GetDataRWModeExplain(iod.RWMode),
                                dev, prt);
                        }
                        AddDataConfig("新建...", "", "", "", "", "", "");
                    }
                    break;
                case "DataView":
                    {
                        tsbRefresh.Visible = true;
                        tsbWriteFlag.Visible = true;
                        // With no connected device, only the refresh buttons appear, over an empty
                        // list with no columns.
                        if (m_device == null)
                        {
                            break;
                        }                        
                        if (thViewDataRefres != null)
                        {
                            // The old thread is first told to stop through the flags and given a
                            // chance to run through DoEvents, then aborted.
                            this.ViewDataRefreshFlag = false;
                            this.ViewDataRunFlag = false;
                            Application.DoEvents();
                            thViewDataRefres.Abort();
                            thViewDataRefres = null;
                            Application.DoEvents();
                        }
                        this.ViewDataRefreshFlag = true;
                        this.ViewDataRunFlag = true;
                        thViewDataRefres = new Thread(this.ViewDataRefres);
                        // A background thread does not keep the process alive after the form
                        // closes.
                        thViewDataRefres.IsBackground=true;
                        this.Cursor = Cursors.WaitCursor;
                        thViewDataRefres.Start();
                        tsbRefresh.Checked = true;
                    }
                    break;
                case "StrategyList":
                    {
                        SetStrategyList();

                        foreach (YFIOS_Strategy dv in CYDEVO_AppDomain.iosApplication.lstStrategy)
                        {
                            AddStrategyList(dv.head.Name,
                                    dv.Explanation,
                                    dv.head.Disabled == 0 ? "允许使用" : "禁止使用",
                                    dv.lstMode.Count == 0 ? 0 : (int)dv.lstMode[0].RunMode,
                                    dv.lstMode.Count);
                        }
                        AddStrategyList("新建...", "", "", -1, 0);
                    }
                    break;
                default:
                    {
                        // Group nodes such as System, Drive, Data and Strategy show only the
                        // background picture.
                        lvItem.BackgroundImage = picBackImage.Image;
                    }
                    break;
            }
            // Refresh is visible only for DataView, so this block runs for every other node.
            if (!tsbRefresh.Visible)
            {
                this.ViewDataRefreshFlag = false;
                // When the Tag of tsbDisconnect holds true, the device is disconnected on leaving
                // DataView; setting Tag to false makes this happen only once.
                if (tsbDisconnect.Tag != null && (bool)tsbDisconnect.Tag)
                {
                    tsbDisconnect_Click(null, null);
                    tsbDisconnect.Tag = false;
                }
                if (tsmReset.Tag != null)
                {
                    // The reset menu check mark is restored from the bool kept in its Tag.
                    tsmReset.Checked = (bool)tsmReset.Tag;
                }
            }
        }
        #endregion

    }
}
