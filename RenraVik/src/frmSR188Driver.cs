/*
 * Configures a meter driver and turns it into either a C# solution or compiled driver files. The
 * selected meter type and valve-control flag set a fixed list of variables, which is kept in an
 * SR188Items object together with the text-box and serial-port settings. That object can be loaded
 * from or saved to XML, and it is what the generators read. UpdateSR188Items copies the controls
 * into the object and must run before a save or generation; otherwise stale values are used.
 * Export fills template placeholders into a new project tree, while compile writes the filled
 * sources into the Build folder and runs csc and MetaDataProcessor there.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Microsoft.Win32;

namespace JaldeDor
{
    public partial class frmSR188Driver : Form
    {
        /// <summary>
        /// Used as the title of every message box and as the prefix of the window caption.
        /// </summary>
        private string AppName = "CJ/T188驱动开发向导";
        /// <summary>
        /// The current configuration, shared by the list handlers, load, save and both generators.
        /// </summary>
        private SR188Items MdsItems = new SR188Items();
        /// <summary>
        /// Path of the last loaded or saved XML file; it becomes the save dialog's starting name.
        /// </summary>
        private string MrcFileName = "";
        /// <summary>
        /// Last folder chosen in either the export or the compile dialog, so each dialog starts
        /// where the other ended.
        /// </summary>
        private string DefaultDir = "";
        /// <summary>
        /// Set by btnCompile_Click to whichever compiler path exists, trying CSCFile4 first.
        /// </summary>
        string CSCFile = "";
        /// <summary>
        /// A "CSC" connection string in the application config overrides the default .NET 4
        /// compiler path.
        /// </summary>
        string CSCFile4 = System.Configuration.ConfigurationManager.ConnectionStrings["CSC"] != null ? System.Configuration.ConfigurationManager.ConnectionStrings["CSC"].ConnectionString : @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\csc.exe";
        string CSCFile2 = @"C:\Windows\Microsoft.NET\Framework\v2.0.50727\csc.exe";

        public frmSR188Driver()
        {
            InitializeComponent();
        }

        private void frmSR188Driver_Load(object sender, EventArgs e)
        {
            // Selects 2400 baud, Even parity, 8 data bits and 1 stop bit. These also guarantee
            // that the parity box has a selection for UpdateSR188Items.
            cmbBaudRate.SelectedIndex = 1;
            cmbParity.SelectedIndex = 2;
            cmbDataBits.SelectedIndex = 1;
            cmbStopBits.SelectedIndex = 1;
            // Moving from no selection to index 0 raises cmbMeterType_SelectedIndexChanged, which
            // fills the list with the default water-meter item.
            cmbMeterType.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows one variable as a list row with name, identifier and type. Pass IsAdd false when
        /// the item is already in MdsItems.Item, as during a load, so it is not added twice.
        /// </summary>
        private void AddItem(SR188Items.ItemConfig item, bool IsAdd = true)
        {
            ListViewItem lvi;

            if (IsAdd)
            {
                MdsItems.Item.Add(item);
            }

            lvi = lvItem.Items.Add(item.ValueName);
            lvi.SubItems.Add(item.ValueID);
            lvi.SubItems.Add(item.DataType.ToString());
        }

        /// <summary>
        /// Discards the current variables and rebuilds them from the meter type and valve flag. For
        /// example, gas meter with valve control gives Flow (F), Ctl (I) and State (I).
        /// </summary>
        private void cmbMeterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvItem.Items.Clear();
            MdsItems.Item.Clear();

            // Index 0 and 1 both get a single float Flow variable; index 2 gets current and
            // voltage.
            if (cmbMeterType.SelectedIndex == 0 || cmbMeterType.SelectedIndex == 1)//水表和气表
            {
                AddItem(new SR188Items.ItemConfig("流量", "Flow", SR188Items.SR188Type.F), true);
            }
            else
            {//电表
                AddItem(new SR188Items.ItemConfig("电流", "I", SR188Items.SR188Type.F), true);
                AddItem(new SR188Items.ItemConfig("电压", "V", SR188Items.SR188Type.F), true);
            }

            // The valve items are appended after the meter items, so their order in the generated
            // pipe lists is fixed.
            if (chkValveControl.Checked)
            {//阀控
                AddItem(new SR188Items.ItemConfig("控制", "Ctl", SR188Items.SR188Type.I), true);
                AddItem(new SR188Items.ItemConfig("状态", "State", SR188Items.SR188Type.I), true);
            }

        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "SR188 Config（*.xml)|*.xml";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A null result means the file could not be read as a configuration; MdsItems is
                // left unchanged in that case.
                SR188Items items = SR188Items.LoadFromXml(dlg.FileName);
                if (items == null)
                {
                    MessageBox.Show("配置文件打开失败（文件内容有可能被破坏）", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MdsItems = items;

                lvItem.Items.Clear();

                MrcFileName = dlg.FileName;
                Text = AppName + " - " + MrcFileName;

                // The loaded items are already in MdsItems, so only the list rows are created
                // here.
                for (int k = 0; k < MdsItems.Item.Count; k++)
                {
                    AddItem(MdsItems.Item[k], false);

                }

                txtDriverName.Text = MdsItems.DriverName;
                txtDriverVer.Text = MdsItems.DriverVer;
                txtDriverDeveloper.Text = MdsItems.DriverDeveloper;
                txtDriverExplain.Text = MdsItems.DriverExplain;
                txtDriverManufacturer.Text = MdsItems.DriverManufacturer;
                txtDriverDeviceType.Text = MdsItems.DriverDeviceType;

                // If this index or the check state below differs from the current one, the
                // handlers run and clear and rebuild both the list and MdsItems.Item from the
                // meter type and valve flag. The loaded items stay only when neither value
                // changes.
                cmbMeterType.SelectedIndex = MdsItems.MeterType;
                chkValveControl.Checked = MdsItems.IsValveControl;

                // PortConfig must hold four comma-separated parts such as "2400,e,8,1", or the
                // indexing below throws. Setting Text on these drop-down lists selects the entry
                // whose text matches.
                string[] s = MdsItems.PortConfig.Split(',');
                cmbBaudRate.Text = s[0];
                // The letter is the lower-cased first character of the parity name written by
                // UpdateSR188Items. An unknown letter leaves the parity selection unchanged.
                switch (s[1])
                {
                    case "n":
                        cmbParity.SelectedIndex = 0;
                        break;
                    case "o":
                        cmbParity.SelectedIndex = 1;
                        break;
                    case "e":
                        cmbParity.SelectedIndex = 2;
                        break;
                    case "m":
                        cmbParity.SelectedIndex = 3;
                        break;
                    case "s":
                        cmbParity.SelectedIndex = 4;
                        break;
                }
                cmbDataBits.Text = s[2];
                cmbStopBits.Text = s[3];
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Refreshes MdsItems first, because the template fillers read driver text and port
            // settings from it.
            UpdateSR188Items();


            if (cmbMeterType.SelectedIndex == 2)
            {
                MessageBox.Show("暂时不支持！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The empty check must come first, because the next check indexes character 0.
            if (txtDriverName.Text.Length == 0)
            {
                MessageBox.Show("驱动名不能为空！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDriverName.Focus();
                return;
            }

            // Upper-casing lets both cases pass. "1Meter" fails here even though the pattern below
            // accepts digits.
            if (txtDriverName.Text.ToUpper()[0] < 'A' || txtDriverName.Text.ToUpper()[0] > 'Z')
            {
                MessageBox.Show("驱动名不合法，必须以字母开头！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDriverName.Focus();
                return;
            }

            // Example: "Meter-1.0" passes; "Meter 1" fails on the space.
            if (!Regex.IsMatch(txtDriverName.Text, @"^[0-9a-zA-Z._-]+$"))
            {
                MessageBox.Show("驱动名不合法，必须字母、数字、-、.和_组成！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDriverName.Focus();
                return;
            }

            if (MdsItems.Item.Count <= 0)
            {
                MessageBox.Show("变量个数至少要有一个！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择输出的C#项目文件夹";
            if (DefaultDir.Length > 0)
            {
                dlg.SelectedPath = DefaultDir;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DefaultDir = dlg.SelectedPath;

                string objPath = dlg.SelectedPath + "\\" + txtDriverName.Text;
                // Refuses to write into an existing project folder, so an earlier export is never
                // overwritten.
                if (Directory.Exists(objPath))
                {
                    MessageBox.Show(objPath + "目录已经存在，请重新选定目录或修改驱动名称", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDriverName.Focus();
                    return;
                }

                // The shared library folder is copied only once per output folder and is reused by
                // later exports to the same place.
                string libPath = dlg.SelectedPath + "\\" + "Driver_Library";
                if (!Directory.Exists(libPath))
                {
                    CopyDirectory(Application.StartupPath + "\\Driver_Library", libPath);
                }

                CopyTemplate(txtDriverName.Text, dlg.SelectedPath);
            }

        }

        /// <summary>
        /// Fills the driver source template. $DriverName$ gets the raw name, and #DriverName# gets
        /// a class name with '.' and '-' turned into '_'. For example, "Meter-1.0" becomes
        /// Meter_1_0.
        /// </summary>
        private string GetDriverData(string tempPath, string DriverName)
        {
            //驱动数据文件
            string sFileData = File.ReadAllText(tempPath + "\\Driver\\Driver.cs");
            sFileData = sFileData.Replace("$DriverName$", DriverName);//驱动文件名
            string className = DriverName.Replace('.', '_');//驱动类名不能含'.'
            className = className.Replace('-', '_');//驱动类名不能含'-'
            sFileData = sFileData.Replace("#DriverName#", className);
            //变量个数
            sFileData = sFileData.Replace("$ValueCount$", MdsItems.Item.Count.ToString());

            //IO写指令

            string rwCommCode = "";

            string SendCommCode = "";

            // Without valve control, both command placeholders are replaced with empty strings and
            // the template keeps only its own code.
            if (chkValveControl.Checked)
            {
                //阀控写入
                rwCommCode += "if (rwFlag == \"W\")\r\n";
                // The leading spaces in these literals indent the generated lines inside the
                // template; they do not affect behaviour.
                rwCommCode += "                     {\r\n";
                rwCommCode += "                        if (item.Param[0]==1)\r\n";
                rwCommCode += "                        {\r\n";
                rwCommCode += "                            int v = op.IOReadInt(item.Name);\r\n";
                rwCommCode += "                            try\r\n";
                rwCommCode += "                            {\r\n";
                // In the generated code, a written value of 0 closes the valve, 1 opens it, and 2
                // selects NotDieValve. Any other value keeps the Open default, and the value is
                // written back only when Control does not return -1.
                rwCommCode += "                                SR118.ControlType type = SR118.ControlType.Open;\r\n";
                rwCommCode += "                                if (v == 0) type = SR118.ControlType.Close;\r\n";
                rwCommCode += "                                else if (v == 1) type = SR118.ControlType.Open;\r\n";
                rwCommCode += "                                else if (v == 2) type = SR118.ControlType.NotDieValve;\r\n";
                rwCommCode += "                                int ret = sr118.Control(SR118.MeterAddr.BroadcastAddress, type);\r\n";
                rwCommCode += "                                if (ret != -1)\r\n";
                rwCommCode += "                                {\r\n";
                rwCommCode += "                                    op.IOWrite(item.Name, v.ToString());\r\n";
                rwCommCode += "                                }\r\n";
                rwCommCode += "                            }\r\n";
                rwCommCode += "                            catch\r\n";
                rwCommCode += "                            {\r\n";
                rwCommCode += "                                ReturnValue = -1;\r\n";
                rwCommCode += "                            }\r\n";
                rwCommCode += "                        }\r\n";
                rwCommCode += "                     }\r\n";

                // The generated send code copies sr118.State into items whose Param[0] is 2.
                SendCommCode += "if (item.Param[0] == 2)\r\n";
                SendCommCode += "                         {\r\n";
                SendCommCode += "                             op.IOWrite(item.Name, sr118.State);\r\n";
                SendCommCode += "                         }\r\n";

            }

            sFileData = sFileData.Replace("#CommandLine001#", rwCommCode);
            sFileData = sFileData.Replace("#CommandLine002#", SendCommCode);

            return sFileData;
        }

        /// <summary>
        /// Fills the interface template with the driver metadata, the current date as yyyy-MM-dd,
        /// the port string and five per-item lists.
        /// </summary>
        private string GetDriverInterfaceData(string tempPath, string DriverName)
        {
            //驱动数据文件
            string sFileData = File.ReadAllText(tempPath + "\\Driver_Interface\\Driver.cs");
            sFileData = sFileData.Replace("$DriverName$", DriverName);//驱动名称
            string className = DriverName.Replace('.', '_');//驱动类名不能含'.'
            className = className.Replace('-', '_');//驱动类名不能含'-'
            sFileData = sFileData.Replace("#DriverName#", className);
            sFileData = sFileData.Replace("$DriverVer$", MdsItems.DriverVer);
            sFileData = sFileData.Replace("$DriverExplain$", MdsItems.DriverExplain);
            sFileData = sFileData.Replace("$DriverDeveloper$", MdsItems.DriverDeveloper);
            sFileData = sFileData.Replace("$DriverDate$", DateTime.Now.ToString("yyyy-MM-dd"));
            sFileData = sFileData.Replace("$DriverManufacturer$", MdsItems.DriverManufacturer);
            sFileData = sFileData.Replace("$DriverDeviceType$", MdsItems.DriverDeviceType);
            sFileData = sFileData.Replace("$PortConfig$", MdsItems.PortConfig);

            string v01 = "";
            string v02 = "";
            string v03 = "";
            string v04 = "";
            string v05 = "";

            // Each list holds one '|'-terminated field per item, in item order. For Flow(F),
            // Ctl(I), State(I): v01 is "Flow|Ctl|State|", v02 is "F|I|I|", v03 and v04 are
            // "0|0|0|", and v05 holds the three display names.
            for (int i = 0; i < MdsItems.Item.Count; i++)
            {
                v01 += MdsItems.Item[i].ValueID + '|';
                if (MdsItems.Item[i].DataType == SR188Items.SR188Type.F) v02 += "F|"; else v02 += "I|";
                v03 += "0|";
                v04 += "0|";
                v05 += MdsItems.Item[i].ValueName + '|';
            }

            sFileData = sFileData.Replace("$DriverConfig01$", v01);
            sFileData = sFileData.Replace("$DriverConfig02$", v02);
            sFileData = sFileData.Replace("$DriverConfig03$", v03);
            sFileData = sFileData.Replace("$DriverConfig04$", v04);
            sFileData = sFileData.Replace("$DriverConfig05$", v05);

            return sFileData;
        }

        /// <summary>
        /// Builds objPath\Name\Name.sln, with the driver project and Driver.cs in Name\Name and the
        /// interface project and Driver.cs in Name\Name_Interface. Any exception is shown and gives
        /// false, and files written before the failure remain.
        /// </summary>
        private bool CopyTemplate(string DriverName, string objPath)
        {
            try
            {
                UpdateSR188Items();

                string tempPath = Application.StartupPath + "\\Template\\SR188";//源路径
                //项目输出路径
                string projectPath = objPath + '\\' + DriverName;
                Directory.CreateDirectory(projectPath);
                //CSharpProject输出路径
                string exportPath = projectPath + '\\' + DriverName;
                Directory.CreateDirectory(exportPath);

                string interfacePath = exportPath + "_Interface";
                Directory.CreateDirectory(interfacePath);

                string entireText;//需要写入的内容

                //创建驱动解决方案文件

                entireText = File.ReadAllText(tempPath + "\\Driver.sln");
                entireText = entireText.Replace("$DriverName$", DriverName);


                string fs = projectPath + "\\" + DriverName + ".sln";
                // All generated files are written as UTF-8, overwriting any file of the same name.
                using (StreamWriter outfile = new StreamWriter(fs, false, Encoding.UTF8))
                {
                    outfile.Write(entireText);
                }

                //创建驱动项目文件

                entireText = File.ReadAllText(tempPath + "\\Driver\\Driver.csproj");
                entireText = entireText.Replace("$DriverName$", DriverName);
                fs = exportPath + "\\" + DriverName + ".csproj";
                using (StreamWriter outfile = new StreamWriter(fs, false, Encoding.UTF8))
                {
                    outfile.Write(entireText);
                }

                //创建驱动数据文件

                entireText = GetDriverData(tempPath, DriverName);

                fs = exportPath + "\\Driver.cs";
                using (StreamWriter outfile = new StreamWriter(fs, false, Encoding.UTF8))
                {
                    outfile.Write(entireText);
                }


                //创建驱动接口项目文件

                entireText = File.ReadAllText(tempPath + "\\Driver_Interface\\Driver_Interface.csproj");
                entireText = entireText.Replace("$DriverName$", DriverName);
                fs = interfacePath + "\\" + DriverName + "_Interface.csproj";
                using (StreamWriter outfile = new StreamWriter(fs, false, Encoding.UTF8))
                {
                    outfile.Write(entireText);
                }


                //创建驱动接口数据文件

                entireText = GetDriverInterfaceData(tempPath, DriverName);


                fs = interfacePath + "\\Driver.cs";
                using (StreamWriter outfile = new StreamWriter(fs, false, Encoding.UTF8))
                {
                    outfile.Write(entireText);
                }

                MessageBox.Show("创建C#项目完毕!", AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Copies a folder tree recursively, overwriting files of the same name. Errors are shown
        /// in a message box and not rethrown, so the caller goes on to create the project.
        /// </summary>
        private void CopyDirectory(string srcPath, string objPath)
        {
            try
            {
                // 检查目标目录是否以目录分割字符结尾如果不是则添加 
                if (objPath[objPath.Length - 1] != Path.DirectorySeparatorChar)
                    objPath += Path.DirectorySeparatorChar;
                // 判断目标目录是否存在如果不存在则新建之  
                if (!Directory.Exists(objPath))
                    Directory.CreateDirectory(objPath);
                //first we create copy all the files  
                string[] filesList = Directory.GetFileSystemEntries(srcPath);

                foreach (string file in filesList)
                {//先当作目录处理如果存在这个目录就递归Copy该目录下面的文件  
                    // Each entry is checked for being a directory, which decides between recursing
                    // and copying a file.
                    if (Directory.Exists(file))
                        CopyDirectory(file, objPath + Path.GetFileName(file));
                    //否则直接copy文件  
                    else
                        File.Copy(file, objPath + Path.GetFileName(file), true);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // Starts the dialog at the last loaded or saved file. A cancel returns before anything
            // changes.
            dlg.FileName = MrcFileName;
            dlg.Filter = "SR188 Config（*.xml)|*.xml";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                MrcFileName = dlg.FileName;
            }
            else
            {
                return;
            }

            // With no variables, the chosen file name is still remembered, but nothing is written
            // and the caption stays the same.
            if (MdsItems.Item.Count > 0)
            {
                UpdateSR188Items();

                MdsItems.SaveToXml(MrcFileName);

                Text = AppName + " - " + MrcFileName;

            }

        }

        /// <summary>
        /// Copies the controls into MdsItems. The port string is baud, first parity letter in lower
        /// case, data bits and stop bits; the defaults give "2400,e,8,1". The parity box must have
        /// a selection, or Substring throws.
        /// </summary>
        public void UpdateSR188Items()
        {
            MdsItems.DriverName = txtDriverName.Text;//驱动名称
            MdsItems.DriverVer = txtDriverVer.Text;//驱动版本
            MdsItems.DriverDeveloper = txtDriverDeveloper.Text;//驱动开发人员
            MdsItems.DriverExplain = txtDriverExplain.Text;//驱动说明
            MdsItems.DriverManufacturer = txtDriverManufacturer.Text;//驱动制造商
            MdsItems.DriverDeviceType = txtDriverDeviceType.Text;//驱动设备类型
            MdsItems.PortConfig = cmbBaudRate.Text + ',' + cmbParity.Text.Substring(0, 1).ToLower() + ',' + cmbDataBits.Text + ',' + cmbStopBits.Text;//默认串口设置
            MdsItems.IsValveControl = chkValveControl.Checked;
            MdsItems.MeterType = cmbMeterType.SelectedIndex;//表类型
        }

        private void btnCompile_Click(object sender, EventArgs e)
        {

            // Runs the same validation as the export button, using the refreshed MdsItems.
            UpdateSR188Items();


            if (cmbMeterType.SelectedIndex == 2)
            {
                MessageBox.Show("暂时不支持！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (txtDriverName.Text.Length == 0)
            {
                MessageBox.Show("驱动名不能为空！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDriverName.Focus();
                return;
            }

            if (txtDriverName.Text.ToUpper()[0] < 'A' || txtDriverName.Text.ToUpper()[0] > 'Z')
            {
                MessageBox.Show("驱动名不合法，必须以字母开头！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDriverName.Focus();
                return;
            }

            if (!Regex.IsMatch(txtDriverName.Text, @"^[0-9a-zA-Z._-]+$"))
            {
                MessageBox.Show("驱动名不合法，必须字母、数字、-、.和_组成！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDriverName.Focus();
                return;
            }

            if (MdsItems.Item.Count <= 0)
            {
                MessageBox.Show("变量个数至少要有一个！", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Prefers the configured or .NET 4 compiler and falls back to .NET 2. The generated
            // code is compiled with /nostdlib against the mscorlib.dll in the Build folder.
            if (File.Exists(CSCFile4))
            {
                CSCFile = CSCFile4;
            }
            else if (File.Exists(CSCFile2))
            {
                CSCFile = CSCFile2;
            }
            else
            {
                MessageBox.Show("CSC.exe文件不存在,请安装.NET Framework 4 SDK 或 .NET Framework 2 SDK!", Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Cursor sCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            string consoleOutput;//输出结果
            Process prc = new Process();//命令提示行应用程序

            string currentPath = Directory.GetCurrentDirectory();
            // The relative /r:, /out: and source names below resolve against Build. Each exit path
            // after this restores the previous directory and cursor.
            Directory.SetCurrentDirectory(Application.StartupPath + "\\Build\\");

            string entireText;//需要写入的内容

            //iic接口部分
            entireText = GetDriverInterfaceData(Application.StartupPath + "\\Template\\SR188", txtDriverName.Text);

            // Only an empty template yields empty text here.
            if (entireText.Length == 0)
            {
                MessageBox.Show("[编译失败]驱动接口文件为空", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                Cursor = sCursor;
                return;
            }

            //假设目录下已经有这个文件，先删除这个文件
            string fs = Application.StartupPath + "\\Build\\Driver_Interface.cs";
            if (File.Exists(fs))
                File.Delete(fs);
            TextWriter outfile = new StreamWriter(fs);
            outfile.Write(entireText);
            outfile.Close();

            prc.StartInfo.FileName = CSCFile;

            // The interface is compiled first, into Driver_Interface.dll, against the IOI and
            // Utility libraries.
            prc.StartInfo.Arguments = "/nologo /nostdlib /debug /r:mscorlib.dll;JaldeDor.IOI.dll;JaldeDor.Utility.dll  /target:library /out:Driver_Interface.dll Driver_Interface.cs";
            prc.StartInfo.ErrorDialog = true;
            prc.StartInfo.RedirectStandardOutput = true; //设置输出模式
            prc.StartInfo.RedirectStandardError = true;
            prc.StartInfo.UseShellExecute = false;//不启用shell启动进程
            //阻止弹出cmd黑窗口
            prc.StartInfo.CreateNoWindow = true;
            prc.Start();
            // /nologo suppresses the banner, so a clean compile prints nothing. Any text on
            // standard output or error, warnings included, is treated as a failed build.
            consoleOutput = prc.StandardError.ReadToEnd() + prc.StandardOutput.ReadToEnd();////获取cmd窗口的输出信息
            prc.WaitForExit();
            if (consoleOutput.Length != 0)
            {
                MessageBox.Show("[编译失败]" + consoleOutput, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                Cursor = sCursor;
                return;
            }

            //数据部分
            entireText = GetDriverData(Application.StartupPath + "\\Template\\SR188", txtDriverName.Text);
            if (entireText.Length == 0)
            {
                MessageBox.Show("[编译失败]驱动文件为空", AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                Cursor = sCursor;
                return;
            }

            //假设目录下已经有这个文件，先删除这个文件
            fs = Application.StartupPath + "\\Build\\Driver.cs";
            if (File.Exists(fs))
                File.Delete(fs);
            outfile = new StreamWriter(fs);
            outfile.Write(entireText);
            outfile.Close();

            // The same Process object is reused, so the redirect and no-window settings from the
            // first run would carry over. They are set again here anyway.
            prc.StartInfo.FileName = CSCFile;

            // The driver source needs /unsafe and the SPOT hardware and serial-port assemblies,
            // which differ from the interface references.
            prc.StartInfo.Arguments = "/nologo /nostdlib /debug  /unsafe /r:mscorlib.dll;JaldeDor.IOI.dll;Microsoft.SPOT.Hardware.dll;Microsoft.SPOT.Hardware.SerialPort.dll /target:library /out:Driver.dll Driver.cs";
            prc.StartInfo.ErrorDialog = true;
            prc.StartInfo.RedirectStandardOutput = true; //设置输出模式
            prc.StartInfo.RedirectStandardError = true;
            prc.StartInfo.UseShellExecute = false;//不启用shell启动进程
            //阻止弹出cmd黑窗口
            prc.StartInfo.CreateNoWindow = true;
            prc.Start();
            consoleOutput = prc.StandardError.ReadToEnd() + prc.StandardOutput.ReadToEnd();////获取cmd窗口的输出信息
            prc.WaitForExit();
            if (consoleOutput.Length != 0)
            {
                MessageBox.Show("[编译失败]" + consoleOutput, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                Cursor = sCursor;
                return;
            }

            // Only FileName and Arguments change for this run; the redirect settings from the
            // compiles still apply. Driver.dll is converted to a minimized little-endian
            // Driver.pe.
            prc.StartInfo.FileName = Application.StartupPath + "\\Build\\MetaDataProcessor.exe";
            string driverfile = "Driver.pe";
            prc.StartInfo.Arguments = "-parse Driver.dll -endian le -minimize -compile \"" + driverfile + "\"";
            prc.Start();
            // Only standard output is read for this tool, and any text on it counts as failure.
            consoleOutput = prc.StandardOutput.ReadToEnd();////获取cmd窗口的输出信息
            prc.WaitForExit();
            if (consoleOutput.Length > 0)
            {
                MessageBox.Show("[编译失败]" + consoleOutput, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Directory.SetCurrentDirectory(currentPath);
                Cursor = sCursor;
                return;
            }

            Directory.SetCurrentDirectory(currentPath);
            Cursor = sCursor;
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "请选择输出驱动的文件夹";
            if (DefaultDir.Length > 0)
            {
                dlg.SelectedPath = DefaultDir;
            }
            // Copies the results out, renamed after the driver: Name.dll for the interface and
            // Name.pe for the driver. If this dialog is cancelled, the files stay in Build and the
            // completion message still appears.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DefaultDir = dlg.SelectedPath;
                string srcFile1 = Application.StartupPath + "\\Build\\Driver_Interface.dll";
                string srcFile2 = Application.StartupPath + "\\Build\\" + driverfile;
                string objFile1 = DefaultDir + "\\" + txtDriverName.Text + ".dll";
                string objFile2 = DefaultDir + "\\" + txtDriverName.Text + ".pe";
                try
                {
                    File.Copy(srcFile1, objFile1, true);
                    File.Copy(srcFile2, objFile2, true);
                }
                catch (Exception ee)
                {
                    MessageBox.Show("[拷贝文件失败]" + ee.Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // A copy failure returns before the completion message is shown.
                    return;
                }

            }
            MessageBox.Show("编译完毕", AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void chkValveControl_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the variable list so the Ctl and State items appear or disappear with the
            // check box.
            cmbMeterType_SelectedIndexChanged(null, null);
        }

    }
}
