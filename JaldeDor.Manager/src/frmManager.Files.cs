/*
 * Adds the manager form's file-related handlers: exporting the project's IO list as a CSV table or
 * as generated C# code, an in-place value editor, a recent-projects menu kept in a small text
 * file, and opening a project into the shared CYDEVO_AppDomain. It also extracts the application
 * image and any embedded project data from a connected device's memory, and edits the device's
 * network configuration block. Most handlers read the current project through
 * CYDEVO_AppDomain.iosApplication, so they act on whichever project OpenApplication last
 * installed. The extraction handlers connect, pause the device, read its memory, then resume and
 * disconnect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using ICSharpCode.TextEditor.Document;
using System.IO;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using Microsoft.NetMicroFramework.Tools;
using Microsoft.Win32;
using JaldeDor.Security.LongMai;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        #region IOsExport

        #region 导出CSV文件
        /// <summary>
        /// Quotes a CSV field only when needed. A field containing a double quote is wrapped and
        /// its quotes are doubled, e.g. say "hi" becomes "say ""hi""". A field with a comma but no
        /// quote is only wrapped, e.g. a,b becomes "a,b". Anything else is returned unchanged.
        /// </summary>
        private string Text2Csv(string txt)
        {
            if (txt.IndexOf('\"') >= 0)
            {
                txt = "\"" + txt.Replace("\"", "\"\"") + "\"";
            }
            else if (txt.IndexOf(',') >= 0)
            {
                txt = "\"" + txt + "\"";
            }
            return txt;
        }
        /// <summary>
        /// Writes the project's IO list as a UTF-8 CSV: a seven-column header, three fixed rows for
        /// the built-in system items, then one row per IOData in lstIOData order. Any exception
        /// raised while building or writing rows is shown in an error box instead of propagating.
        /// </summary>
        private void tsmExportCsv_Click(object sender, EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();
            s.FileName = "SystemIO.csv";
            s.Filter = "Excel CSV（*.csv)|*.csv";
            if (s.ShowDialog() == DialogResult.OK)
            {
                string file = s.FileName;
                try
                {
                    using (TextWriter writer = new StreamWriter(file, false, Encoding.UTF8))
                    {
                        // The header and the three system rows are literal text, so they do not
                        // pass through Text2Csv.
                        string line = "数据项,数据类型,初值,说明,读写属性,设备关联,关联参数";
                        writer.WriteLine(line);
                        line = "$APPName,[内部]字符串型,JaldeDor,项目名称,只读,";
                        writer.WriteLine(line);
                        line = "$DateTime,[内部]字符串型,2000-01-01 00:00:00 000,日期时间,只读,";
                        writer.WriteLine(line);
                        line = "$HeapPercent,[内部]浮点型型,0.00,内存占用率,只读,";
                        writer.WriteLine(line);

                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            // dev is null when the item has no associated device; the device
                            // column is then empty and no association text is built.
                            YFIOS_Device dev = CYDEVO_AppDomain.iosApplication.GetIODevice(io.Name);
                            // Every field goes through Text2Csv, so commas or quotes in names or
                            // comments do not split columns.
                            line = this.Text2Csv(io.Name) + ",";
                            line += this.Text2Csv(YFIOS_Application.GetDataTypeExplain(io.Type)) + ",";
                            line += this.Text2Csv(io.Value) + ",";
                            line += this.Text2Csv(io.Comment) + ",";
                            line += this.Text2Csv(YFIOS_Application.GetDataRWModeExplain(io.RWMode)) + ",";
                            line += this.Text2Csv(dev == null ? "" : dev.head.Name) + ",";

                            string bind = "";
                            // A device whose driver is not loaded leaves the association column
                            // empty, as on the data page.
                            if (dev != null && YFIOS_Application.dicDriver.ContainsKey(dev.DriverID))
                            {
                                DriverInfo driverInfo = YFIOS_Application.dicDriver[dev.DriverID];
                                IOItem driver = CYDEVO_AppDomain.iosApplication.GetIOItem(io.Name);
                                // Builds the association text from up to eight driver parameters.
                                // Only indices the driver explains (a non-empty ItemExplain entry)
                                // contribute. If the matching ItemValue holds several
                                // '|'-separated labels, the parameter selects one of them;
                                // otherwise its number is written. Example: ItemValue[0] = "A|B|C"
                                // with Param[0] = 1 gives "B", and a plain ItemValue[1] with
                                // Param[1] = 3 gives "3", so bind becomes "B-3".
                                for (int i = 0; i < 8; ++i)
                                {
                                    if (i < driverInfo.ItemExplain.Length)
                                    {
                                        // ItemValue is indexed with the same i as ItemExplain, so
                                        // it must be at least as long. driver, the IOItem found
                                        // for io.Name, needs a Param entry at each index used.
                                        string[] explain = driverInfo.ItemValue[i].Split('|');
                                        if (driverInfo.ItemExplain[i] != null && driverInfo.ItemExplain[i].Length > 0)
                                        {
                                            if (explain.Length > 1)
                                            {
                                                bind += explain[driver.Param[i]] + "-";
                                            }
                                            else
                                            {
                                                bind += driver.Param[i].ToString() + "-";
                                            }
                                        }
                                    }
                                }
                                // Drops the trailing '-' left by the last parameter; an empty bind
                                // stays empty.
                                if (bind.Length > 0)
                                {
                                    bind = bind.Substring(0, bind.Length - 1);
                                }
                            }
                            line += bind;
                            writer.WriteLine(line);
                        }
                        writer.Close();
                        MessageBox.Show("导出成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion 导出CSV文件

        #region 导出.NET C#文件
        private static string GetDataDefinitionName(string type)
        {
            switch (type.ToUpper()[0])
            {
                case 'B':
                    return "bool";
                case 'I':
                    return "int";
                case 'F':
                    return "float";
                case 'S':
                    return "string";
            }
            return "int";
        }
        /// <summary>
        /// Produces the initializer literal for a generated field. A null or empty value gives the
        /// type's default: false, 0, 0.0f or an empty string literal. Otherwise a bool is false
        /// only for the text "0" and true for anything else. Ints pass through unchanged, floats
        /// get an f suffix (so "1.5" becomes 1.5f), and strings are put between double quotes as
        /// they are, without escaping.
        /// </summary>
        private static string GetDataValue(string type, string value)
        {
            if (value == null || value.Length == 0)
            {
                switch (type.ToUpper()[0])
                {
                    case 'B':
                        return "false";
                    case 'I':
                        return "0";
                    case 'F':
                        return "0.0f";
                    case 'S':
                        return "\"\"";
                }
                return "\"\"";
            }
            switch (type.ToUpper()[0])
            {
                case 'B':
                    if (value == "0")
                    {
                        return "false";
                    }
                    return "true";
                // Int values are copied verbatim, so they must already be valid C# literals; a
                // float value gets its "f".
                case 'I':
                    return value;
                case 'F':
                    return value + "f";
                case 'S':
                    return "\"" + value + "\"";
            }
            return "\"";
        }
        /// <summary>
        /// Names the read call emitted in SyncIO_Begin. Bools and ints both use op.IOReadInt, and
        /// the caller compares bools with &gt; 0. Floats use op.IOReadFloat; strings and unknown
        /// letters use op.IORead.
        /// </summary>
        private static string GetFunctionDefinitionName(string type)
        {
            switch (type.ToUpper()[0])
            {
                case 'B':
                    return "op.IOReadInt";
                case 'I':
                    return "op.IOReadInt";
                case 'F':
                    return "op.IOReadFloat";
                case 'S':
                    return "op.IORead";
            }
            return "op.IORead";
        }
        /// <summary>
        /// An item counts as internal when the first character of its type compares greater than
        /// 'a'. Lowercase letters after 'a' therefore mark internal items and uppercase letters
        /// external ones, so the case of that letter decides which generated section an item lands
        /// in. The other helpers ignore case through ToUpper.
        /// </summary>
        private static bool IsInternalData(string type)
        {
            return type[0] > 'a';
        }
        /// <summary>
        /// Generates a C# snippet for the project with two regions. The first declares one field
        /// per IO item, internal items first and then external. The second holds SyncIO_Begin,
        /// which assigns each readable item from op, and SyncIO_End, which writes each writable
        /// item back through op.Extern_IOWrite. Each section loops over the whole list filtered by
        /// IsInternalData. Field names replace ':' with '_', while the quoted item names keep the
        /// original text.
        /// </summary>
        private void tsmExportCsharp_Click(object sender, EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();
            s.FileName = "SystemIO.cs";
            s.Filter = ".NET CS（*.cs)|*.cs";
            if (s.ShowDialog() == DialogResult.OK)
            {
                string file = s.FileName;
                try
                {
                    using (TextWriter writer = new StreamWriter(file, false, Encoding.UTF8))
                    {
                        string line = "        #region IO定义";
                        writer.WriteLine(line);
                        line = "private IOperate op = null;\r\n";
                        writer.WriteLine(line);
                        line = "private string AppName=\"\";";
                        writer.WriteLine(line);
                        line = "private string SysDateTime=\"\";";
                        writer.WriteLine(line);

                        line = "//Internal IO";
                        writer.WriteLine(line);
                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            //内部数据
                            if (!IsInternalData(io.Type))
                            {
                                continue;
                            }

                            YFIOS_Device dev = CYDEVO_AppDomain.iosApplication.GetIODevice(io.Name);
                            line = "private ";
                            line += GetDataDefinitionName(io.Type) + " ";
                            // Example: a float item named Dev1:Temp with value 25 becomes private
                            // float Dev1_Temp = 25f;  followed by //, its comment and the
                            // read/write mode text in parentheses.
                            line += io.Name.Replace(':', '_') + " = ";
                            line += GetDataValue(io.Type, io.Value) + ";";
                            line += "  //" + io.Comment;
                            line += "(" + YFIOS_Application.GetDataRWModeExplain(io.RWMode) + ")";
                            writer.WriteLine(line);
                        }
                        line = "//External IO";
                        writer.WriteLine(line);
                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            //外部数据
                            if (IsInternalData(io.Type))
                            {
                                continue;
                            }

                            YFIOS_Device dev = CYDEVO_AppDomain.iosApplication.GetIODevice(io.Name);
                            line = "private ";
                            line += GetDataDefinitionName(io.Type) + " ";
                            line += io.Name.Replace(':', '_') + " = ";
                            line += GetDataValue(io.Type, io.Value) + ";";
                            line += "  //" + io.Comment;
                            line += "(" + YFIOS_Application.GetDataRWModeExplain(io.RWMode) + ")";
                            writer.WriteLine(line);
                        }
                        line = "        #endregion\r\n";
                        writer.WriteLine(line);

                        // OPPre indents the statement lines inside the generated method bodies by
                        // four spaces.
                        string OPPre = "    ";
                        line = "        #region IO同步";
                        writer.WriteLine(line);
                        line = "private void SyncIO_Begin()";
                        writer.WriteLine(line);
                        line = "{";
                        writer.WriteLine(line);
                        line = OPPre + "//Internal IO";
                        writer.WriteLine(line);
                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            if (!IsInternalData(io.Type))//内部数据
                            {
                                continue;
                            }
                            // RWMode "1" is skipped, so those items get no read statement; the
                            // external loop below applies the same rule.
                            if (io.RWMode == "1")//只有写操作 
                            {
                                continue;
                            }
                            line = OPPre + "";
                            line += io.Name.Replace(':', '_') + " = ";
                            // Bool items are read as ints and compared, e.g. Flag:On becomes
                            // Flag_On = (op.IOReadInt("Flag:On")>0);.
                            if (io.Type.ToUpper()[0] == 'B')
                            {
                                line += "(";
                                line += GetFunctionDefinitionName(io.Type);
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ")>0);";
                            }
                            else
                            {
                                line += GetFunctionDefinitionName(io.Type);
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ");";
                            }
                            writer.WriteLine(line);
                        }
                        line = OPPre + "//External IO";
                        writer.WriteLine(line);
                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            if (IsInternalData(io.Type))//外部数据
                            {
                                continue;
                            }
                            if (io.RWMode == "1")
                            {
                                continue;
                            }
                            line = OPPre + "";
                            line += io.Name.Replace(':', '_') + " = ";
                            if (io.Type.ToUpper()[0] == 'B')
                            {
                                line += "(";
                                line += GetFunctionDefinitionName(io.Type);
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ")>0);";
                            }
                            else
                            {
                                line += GetFunctionDefinitionName(io.Type);
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ");";
                            }
                            writer.WriteLine(line);
                        }
                        line = "}";
                        writer.WriteLine(line + "\r\n");

                        line = "private void SyncIO_End()";
                        writer.WriteLine(line);
                        line = "{";
                        writer.WriteLine(line);
                        line = OPPre + "//Internal IO";
                        writer.WriteLine(line);
                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            if (!IsInternalData(io.Type))//内部数据
                            {
                                continue;
                            }
                            // Items with RWMode "0" or "4" get no write-back. Every other mode is
                            // written, including mode "1", which SyncIO_Begin does not read.
                            if (io.RWMode == "0" || io.RWMode == "4")
                            {
                                continue;
                            }

                            line = OPPre + "";
                            line += "op.Extern_IOWrite";
                            // String fields are passed as they are; every other type is converted
                            // with ToString(), e.g.
                            // op.Extern_IOWrite("Dev1:Temp",Dev1_Temp.ToString());.
                            if (io.Type.ToUpper()[0] == 'S')
                            {
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ",";
                                line += io.Name.Replace(':', '_');
                                line += ");";
                            }
                            else
                            {
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ",";
                                line += io.Name.Replace(':', '_');
                                line += ".ToString());";
                            }
                            writer.WriteLine(line);
                        }
                        line = OPPre + "//External IO";
                        writer.WriteLine(line);
                        foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            if (IsInternalData(io.Type))//外部数据
                            {
                                continue;
                            }
                            if (io.RWMode == "0" || io.RWMode == "4")
                            {
                                continue;
                            }

                            line = OPPre + "";
                            line += "op.Extern_IOWrite";
                            if (io.Type.ToUpper()[0] == 'S')
                            {
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ",";
                                line += io.Name.Replace(':', '_');
                                line += ");";
                            }
                            else
                            {
                                line += "(";
                                line += "\"";
                                line += io.Name;
                                line += "\"";
                                line += ",";
                                line += io.Name.Replace(':', '_');
                                line += ".ToString());";
                            }
                            writer.WriteLine(line);
                        }
                        line = "}";
                        writer.WriteLine(line);
                        line = "        #endregion";
                        writer.WriteLine(line);
                        writer.Close();
                        MessageBox.Show("导出成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion 导出.NET C#文件
        #endregion IOsExport.

        #region 数据输入
        /// <summary>
        /// Hides the value editor as soon as it loses focus, dropping any typed text without
        /// writing it.
        /// </summary>
        private void txtInput_Leave(object sender, EventArgs e)
        {
            txtInput.Visible = false;
        }
        /// <summary>
        /// On Enter the editor closes and its text is written to the item named in Tag. With
        /// tsbWriteFlag checked, the target becomes that name plus ".Value". Tag must hold a string
        /// set when the editor was shown.
        /// </summary>
        private void txtInput_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtInput.Visible = false;
                if (tsbWriteFlag.Checked)
                {
                    IODB_Write((string)txtInput.Tag + ".Value", txtInput.Text);
                    return;
                }
                IODB_Write((string)txtInput.Tag, txtInput.Text);
            }
        }
        #endregion 数据输入.

        /// <summary>
        /// Polls a USB key through NOX2.NoxFind with a fixed id; a non-zero result is treated as
        /// the key being absent, and the application exits. The timer is disabled first so further
        /// ticks cannot open more boxes while this modal one is up. An exception from the key
        /// library is only logged to the output pane, and the check repeats on the next tick.
        /// </summary>
        private void tmrNox2_Tick(object sender, EventArgs e)
        {
            try
            {
                if (NOX2.NoxFind(1497781076u) != 0)
                {
                    tmrNox2.Enabled = false;
                    MessageBox.Show("KEY不存在，程序退出!", "CydeVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
            catch (Exception exp)
            {
                DumpToOutput("[USBKEY]" + exp.Message);
            }
        }

        /// <summary>
        /// Keeps the output pane bounded: once it passes 102400 characters, the whole text is
        /// cleared rather than trimmed. Clearing raises this event again, which then does nothing.
        /// </summary>
        private void richTextBoxOutput_TextChanged(object sender, EventArgs e)
        {
            if (richTextBoxOutput.Text.Length > 102400)
            {
                richTextBoxOutput.Text = "";
            }
        }

        /// <summary>
        /// Shows a progress message from the project in the status label. Application.DoEvents lets
        /// the label repaint during long work, but it also dispatches other pending UI messages, so
        /// other handlers can run re-entrantly at this point.
        /// </summary>
        private void ApplicationEvent(object sender, string info)
        {
            lblShowInfo_Info.Text = info;
            Application.DoEvents();
        }

        #region 文件历史记录
        /// <summary>
        /// Shortens a path for a menu caption. Paths of up to 32 characters are returned as they
        /// are. Longer ones keep the first 8 characters, then "...", then the last 32 characters,
        /// or the whole file name if that is longer. Example: a 60-character path ending in a
        /// 10-character name gives 8 + 3 + 32 = 43 characters.
        /// </summary>
        private string GetOmitFileName(string file)
        {
            FileInfo info = new FileInfo(file);
            if (file.Length > 32)
            {
                int length = info.Name.Length > 32 ? info.Name.Length : 32;
                return file.Substring(0, 8) + "..." + file.Substring(file.Length - length, length);
            }
            return file;
        }
        /// <summary>
        /// Fills the recent-projects menu from the history file in the local application data
        /// folder. CRLF is folded to CR before splitting, empty lines and files that no longer
        /// exist are skipped, and at most four entries are kept, in file order. Any error, such as
        /// the history file not existing yet, is swallowed; if it happens before the read
        /// completes, lstHistoryFile is left as it was. Menu items past the loaded count keep their
        /// previous state.
        /// </summary>
        private void LoadHistoryFile()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\CydeVo-Terminal-Manager\\HistoryFile.txt";
            try
            {
                StreamReader reader = new StreamReader(path);
                string text = reader.ReadToEnd().Replace("\r\n", "\r");
                reader.Close();
                lstHistoryFile.Clear();
                if (text.Length > 0)
                {
                    tssFile.Visible = true;
                    string[] files = text.Split('\r');
                    ToolStripMenuItem[] items = new ToolStripMenuItem[4];
                    items[0] = tsmFile01;
                    items[1] = tsmFile02;
                    items[2] = tsmFile03;
                    items[3] = tsmFile04;
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (files[i].Length > 0 && File.Exists(files[i]))
                        {
                            int index = lstHistoryFile.Count;
                            if (index >= items.Length)
                            {
                                break;
                            }
                            lstHistoryFile.Add(files[i]);
                            items[index].Text = GetOmitFileName(files[i]);
                            items[index].Visible = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves the file to the front of lstHistoryFile, adding it if it is new, so the list stays
        /// most-recent-first without duplicates. It then refreshes the first four menu items and
        /// saves. The list itself is not trimmed, but only its first four entries reach the menu or
        /// the file.
        /// </summary>
        private void AddHistoryFile(string file)
        {
            if (lstHistoryFile.Contains(file))
            {
                lstHistoryFile.Remove(file);
                lstHistoryFile.Insert(0, file);
            }
            else
            {
                lstHistoryFile.Insert(0, file);
            }
            tssFile.Visible = true;
            ToolStripMenuItem[] items = new ToolStripMenuItem[4];
            items[0] = tsmFile01;
            items[1] = tsmFile02;
            items[2] = tsmFile03;
            items[3] = tsmFile04;
            for (int i = 0; i < lstHistoryFile.Count; i++)
            {
                if (i >= items.Length)
                {
                    break;
                }
                items[i].Text = GetOmitFileName(lstHistoryFile[i]);
                items[i].Visible = true;
            }
            SaveHistoryFile();
        }
        /// <summary>
        /// Writes up to the first four history entries, each followed by CRLF, creating the folder
        /// first if needed. With an empty list nothing is written, so an existing history file is
        /// left unchanged. Write errors are ignored.
        /// </summary>
        private void SaveHistoryFile()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\CydeVo-Terminal-Manager";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\CydeVo-Terminal-Manager\\HistoryFile.txt";
            string text = "";
            for (int i = 0; i < lstHistoryFile.Count; i++)
            {
                if (i > 3)
                {
                    break;
                }
                text += lstHistoryFile[i] + "\r\n";
            }
            if (text.Length > 0)
            {
                try
                {
                    StreamWriter writer = new StreamWriter(path);
                    writer.Write(text);
                    writer.Close();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Maps the clicked menu item to a history entry by the last digit of its name: tsmFile03
        /// gives 3, so index 2. This relies on the items being named tsmFile01 to tsmFile04 and
        /// being filled in the same order as lstHistoryFile.
        /// </summary>
        private void tsmFile_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            string file = lstHistoryFile[int.Parse(item.Name.Substring(item.Name.Length - 1, 1)) - 1];
            OpenApplication(file);
        }

        /// <summary>
        /// Opens a project file. On failure the current project stays loaded and false is returned.
        /// </summary>
        private bool OpenApplication(string file)
        {
            YFIOS_Application app = YFIOS_Application.XMLDeserialize(file);
            // A null result means the project could not be deserialized.
            if (app == null)
            {
                MessageBox.Show("项目打开失败（文件内容有可能被破坏）", this.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // From here the new project replaces the shared one in CYDEVO_AppDomain, so every
            // handler that reads iosApplication sees it. The event subscription is added on the
            // new instance.
            CYDEVO_AppDomain.iosApplication = app;
            app.ApplicationEvent += new ApplicationEventHandler(iosApplication_ApplicationEvent);
            CYDEVO_AppDomain.ApplicationFile = file;
            this.Text = CYDEVO_AppDomain.CydeVo_Title + " - " + CYDEVO_AppDomain.ApplicationFile;
            CYDEVO_AppDomain.iosApplication.iConfig = null;
            txtCode.Text = CYDEVO_AppDomain.iosApplication.UserStrategy.Trim();
            // After the editor text, whose change event marks the project changed.
            CYDEVO_AppDomain.IsApplicationChange = false;
            // The tree click handler is rerun with null arguments against the new project, and the
            // driver and strategy file checks follow.
            tvItem_NodeMouseClick(null, null);
            CheckDriveFile();
            CheckStrategyFile();
            return true;
        }
        #endregion 文件历史记录.

        /// <summary>
        /// Builds three fixed gateway descriptions, each with its own list of serial, CAN or bus
        /// ports added in the order shown, and serializes them together to an XML file at a fixed
        /// path on drive D.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DeviceDescriptions descriptions = new DeviceDescriptions();

            DeviceDescription rs485 = new DeviceDescription("凌霄II物联网智能网关(标准版)-RS485", "YF3028-U4", "");
            DevicePort rs485Com6 = new DevicePort("COM6", "RS485-A4B4", 0, 5, "", "");
            DevicePort rs485Com5 = new DevicePort("COM5", "RS485-A3B4", 0, 4, "", "");
            DevicePort rs485Com2 = new DevicePort("COM2", "RS485-A2B2", 0, 1, "", "");
            DevicePort rs485Com1 = new DevicePort("COM1", "RS485-A1B1", 0, 0, "", "");
            rs485.Port.Add(rs485Com6);
            rs485.Port.Add(rs485Com5);
            rs485.Port.Add(rs485Com2);
            rs485.Port.Add(rs485Com1);

            DeviceDescription general = new DeviceDescription("凌霄II物联网智能网关(标准版)-综合通信", "YF3028-UL21", "");
            DevicePort generalCom6 = new DevicePort("COM6", "RS232-TX2RX2", 0, 5, "", "");
            DevicePort generalCom5 = new DevicePort("COM5", "RS232-TX1RX1", 0, 4, "", "");
            DevicePort generalCom1 = new DevicePort("COM1", "RS485-A1B1", 0, 0, "", "");
            DevicePort generalCan1 = new DevicePort("CAN1", "CAN-HL", 0, 5, "", "");
            general.Port.Add(generalCom6);
            general.Port.Add(generalCom5);
            general.Port.Add(generalCom1);
            general.Port.Add(generalCan1);

            DeviceDescription powerbus = new DeviceDescription("凌霄II物联网智能网关(标准版)-Powerbus", "YF3028-UL21", "");
            DevicePort powerbusCom2 = new DevicePort("COM2", "RS485-A2B2", 0, 1, "", "");
            DevicePort powerbusCom1 = new DevicePort("COM1", "RS485-A1B1", 0, 0, "", "");
            DevicePort powerbusCom5 = new DevicePort("COM5", "PB-L+L-", 0, 4, "", "");
            powerbus.Port.Add(powerbusCom2);
            powerbus.Port.Add(powerbusCom1);
            powerbus.Port.Add(powerbusCom5);

            descriptions.Device.Add(rs485);
            descriptions.Device.Add(general);
            descriptions.Device.Add(powerbus);
            descriptions.XMLSerializer("D:\\test.xml");
        }

        #region 提取程序
        /// <summary>
        /// Reads the application image, and the embedded project data if present, from device
        /// memory. The start address comes from bytes 4 to 7 of the YFIOs_Config block, or else
        /// from GetBlockAddr with 192, and is stored in the shared
        /// YFIOS_Application.g_ApplicationAddr. Returns the image size on success. It returns -10
        /// when no address is found, and -1 to -4 when the scan, image, header or project read
        /// fails. iosBuffer stays null when no marker header follows the image.
        /// </summary>
        private int GetPexSize(MFDevice dev, out byte[] pexBuffer, out byte[] iosBuffer)
        {
            pexBuffer = null;
            iosBuffer = null;
            int ffCount = 0;
            int matchCount = 0;
            int size = 0;
            int endFlag = 0;
            // An eight-byte marker; when found, it ends the image and starts a 12-byte header for
            // embedded project data.
            byte[] flag = new byte[] { 89, 70, 73, 79, 115, 105, 111, 115 };
            byte[] config = new byte[128];
            if (ReadErConfig("YFIOs_Config", config, 0, config.Length, dev))
            {
                // BitConverter uses host byte order, so on a little-endian PC the four bytes are
                // read low byte first.
                YFIOS_Application.g_ApplicationAddr = BitConverter.ToUInt32(config, 4);
            }
            else
            {
                YFIOS_Application.g_ApplicationAddr = GetBlockAddr(dev, 192u);
                if (YFIOS_Application.g_ApplicationAddr == uint.MaxValue)
                {
                    return -10;
                }
            }

            uint addr = YFIOS_Application.g_ApplicationAddr;
            byte[] buffer = new byte[4096];
            // Scans forward 4096 bytes per read, counting bytes until either a long run of 0xFF or
            // the full marker is seen; endFlag records which one stopped the scan.
            while (endFlag == 0)
            {
                if (!dev.DbgEngine.ReadMemory(addr, (uint)buffer.Length, out buffer))
                {
                    return -1;
                }
                for (int i = 0; i < buffer.Length; i++)
                {
                    size++;
                    // The post-increment compares the old count, so the scan stops on the 130th
                    // consecutive 0xFF byte. size then drops all 130, so the image ends before the
                    // run.
                    if (buffer[i] == 0xFF)
                    {
                        if (ffCount++ > 128)
                        {
                            size -= ffCount;
                            endFlag = 1;
                            break;
                        }
                    }
                    else
                    {
                        ffCount = 0;
                    }

                    // Marker matching runs alongside the 0xFF count. When all eight bytes match,
                    // size drops them, so it ends where the marker begins.
                    if (buffer[i] == flag[matchCount])
                    {
                        if (++matchCount == 8)
                        {
                            size -= matchCount;
                            endFlag = 2;
                            break;
                        }
                    }
                    else
                    {
                        matchCount = 0;
                    }
                }
                addr += (uint)buffer.Length;
            }

            // The image is reread in one piece now that its length is known, starting again at the
            // base address.
            pexBuffer = new byte[size];
            addr = YFIOS_Application.g_ApplicationAddr;
            if (!dev.DbgEngine.ReadMemory(addr, (uint)pexBuffer.Length, out pexBuffer))
            {
                return -2;
            }

            byte[] head = new byte[12];
            addr = (uint)(YFIOS_Application.g_ApplicationAddr + size);
            if (!dev.DbgEngine.ReadMemory(addr, 12u, out head))
            {
                return -3;
            }
            // Reading 12 bytes at base + size lands on the marker when the scan stopped on it.
            // After a 0xFF run the header holds 0xFF bytes, so no project data is read.
            if (head[0] == flag[0] && head[1] == flag[1] && head[2] == flag[2] && head[3] == flag[3] &&
                head[4] == flag[4] && head[5] == flag[5] && head[6] == flag[6] && head[7] == flag[7])
            {
                // The 32-bit length is little-endian: bytes 00 10 00 00 give 0x1000, so 4096 bytes
                // of project data are read right after the 12-byte header.
                uint length = (uint)(head[8] | head[9] << 8 | head[10] << 16 | head[11] << 24);
                addr += 12u;
                iosBuffer = new byte[length];
                if (!dev.DbgEngine.ReadMemory(addr, length, out iosBuffer))
                {
                    return -4;
                }
            }
            return size;
        }
        /// <summary>
        /// Saves the device's application image to a .pex file. After a successful connect, the
        /// device is paused for the memory reads and then resumed and disconnected on both the
        /// success and failure branches. A returned size of zero, as when the marker sits at the
        /// very start, also counts as failure.
        /// </summary>
        private void tsmLoadPex_Click(object sender, EventArgs e)
        {
            if (!Ping())
            {
                MessageBox.Show("通信失败，请检测相关硬件和通信线路！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SetInfoShow(false);
            MFDevice device = ConnectToSelectedDevice();
            if (device != null)
            {
                ViewDataRunFlag = false;
                device.DbgEngine.PauseExecution();
                byte[] pexBuffer, iosBuffer;
                if (GetPexSize(device, out pexBuffer, out iosBuffer) > 0)
                {
                    SaveFileDialog s = new SaveFileDialog();
                    s.Filter = CYDEVO_AppDomain.CydeVo_Title + "  Application（*.pex)|*.pex";
                    if (s.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            FileStream fs = new FileStream(s.FileName, FileMode.Create);
                            fs.Write(pexBuffer, 0, pexBuffer.Length);
                            fs.Close();
                            MessageBox.Show("提取成功！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show("提取失败！(" + exp.Message + ")", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("提取失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                device.DbgEngine.ResumeExecution();
                DisconnectFromSelectedDevice();
            }
        }
        /// <summary>
        /// Works like tsmLoadPex_Click but saves the embedded project bytes as an .ios file. When
        /// the image has no marker header, iosBuffer is null, so the handler warns, resumes and
        /// disconnects before returning. Other failures show GetPexSize's return code, e.g. ret=-3
        /// for a failed header read.
        /// </summary>
        private void tsmLoadIOsFile_Click(object sender, EventArgs e)
        {
            if (!Ping())
            {
                MessageBox.Show("通信失败，请检测相关硬件和通信线路！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SetInfoShow(false);
            MFDevice device = ConnectToSelectedDevice();
            if (device != null)
            {
                ViewDataRunFlag = false;
                device.DbgEngine.PauseExecution();
                byte[] pexBuffer, iosBuffer;
                int ret = GetPexSize(device, out pexBuffer, out iosBuffer);
                if (ret > 0)
                {
                    if (iosBuffer == null)
                    {
                        MessageBox.Show("YFIOs项目文件没有嵌入！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        device.DbgEngine.ResumeExecution();
                        DisconnectFromSelectedDevice();
                        return;
                    }
                    SaveFileDialog s = new SaveFileDialog();
                    s.Filter = CYDEVO_AppDomain.CydeVo_Title + "  Application（*.ios)|*.ios";
                    if (s.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            FileStream fs = new FileStream(s.FileName, FileMode.Create);
                            fs.Write(iosBuffer, 0, iosBuffer.Length);
                            fs.Close();
                            MessageBox.Show("提取成功！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show("提取失败！(" + exp.Message + ")", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("提取失败！(ret=" + ret.ToString() + ")", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                device.DbgEngine.ResumeExecution();
                DisconnectFromSelectedDevice();
            }
        }
        #endregion 提取程序.

        /// <summary>
        /// Reads the device's 104-byte network configuration block named by the dialog, lets the
        /// user edit it, and writes it back only when some byte differs. The dialog gets a copy, so
        /// config still holds the device's original bytes for the comparison. The success message
        /// is shown even when nothing changed and no write was made.
        /// </summary>
        private void tsmIPConfig_Click(object sender, EventArgs e)
        {
            byte[] config = new byte[104];
            IYFErConfig dialog = new MFIPConfigDialog();
            MFDevice device = ConnectToSelectedDevice();
            if (!ReadErConfig(dialog.ConfigName, config, 0, config.Length, device))
            {
                MessageBox.Show("读网络配置失败!", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            byte[] copy = new byte[config.Length];
            Array.Copy(config, copy, config.Length);
            dialog.SetConfig(copy);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                byte[] newConfig = dialog.GetConfig();
                bool same = true;
                // The loop runs over newConfig's length while indexing config, so the edited block
                // must not be longer than the 104 bytes read.
                for (int i = 0; i < newConfig.Length; i++)
                {
                    if (newConfig[i] != config[i])
                    {
                        same = false;
                        break;
                    }
                }
                if (!same && !WriteErConfig(dialog.ConfigName, newConfig, 0, newConfig.Length, device))
                {
                    MessageBox.Show("写网络配置失败!", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show("写网络配置成功!", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Disposes the designer-created components only when called with disposing true, then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
