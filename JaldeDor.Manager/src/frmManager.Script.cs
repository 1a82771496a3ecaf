/*
 * Runs the script editor of the manager form. InitTextEditor picks a csc.exe, creates the
 * completion popup OnlineKey and hooks the editor events; InitCSharpInfo, which uses OnlineKey,
 * then fills the command tree and the completion lists from CSharpConfig.xml. BuildScript wraps
 * the user's code in the Strategy_Top/Strategy_Bottom templates, compiles it with csc and then
 * MetaDataProcessor into a .pe file, and marks reported lines in the editor. The key, caret and
 * document handlers share the Input* fields and strWord to open, filter and accept completions and
 * to auto-indent. AddUserStrategy and DelUserStrategy keep an entry for that .pe at the end of the
 * application's strategy list.
 */
namespace JaldeDor
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Timers;
	using System.Windows.Forms;

	using ICSharpCode.TextEditor;
	using ICSharpCode.TextEditor.Document;

	using Microsoft.Win32;



    /// <summary>
    /// Описание для frmManager.
    /// </summary>
    public partial class frmManager : System.Windows.Forms.Form
	{
        /// <summary>
        /// Chooses the compiler, creates the completion popup and sets up the editor; nothing after
        /// the compiler check runs if neither compiler exists.
        /// </summary>
        private void InitTextEditor()
        {
            // CSCFile4 is tried first, so the .NET 4 compiler wins whenever both are installed.
            if (File.Exists(CSCFile4))
                CSCFile = CSCFile4;
            else if (File.Exists(CSCFile2))
                CSCFile = CSCFile2;
            else
            {
                MessageBox.Show("CSC.exe文件不存在,请安装.NET Framework 4 SDK 或 .NET Framework 2 SDK!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit only starts closing the application, so the return is what
                // keeps the rest of the set-up from running.
                Application.Exit();
                return;
            }

            // OnlineKey must exist before InitCSharpInfo runs, because that method fills
            // OnlineKey.lstKey.
            OnlineKey = new frmOnlineKey(this);

            // 设置语法高亮文件
            txtCode.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
            // Encoding.Default is the system ANSI code page, not UTF-8.
            txtCode.Encoding = Encoding.Default;
            txtCode.ShowInvalidLines = false;
            txtCode.ShowHRuler = false;
            txtCode.ShowMatchingBracket = false;
            txtCode.ShowVRuler = false;
            txtCode.ShowSpaces = false;
            txtCode.ShowEOLMarkers = false;
            txtCode.ShowTabs = false;
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.IsIconBarVisible = true;
            txtCode.ShowLineNumbers = true;
            // UseCustomLine turns on the CustomLineManager that BuildScript uses to paint error
            // lines yellow.
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.UseCustomLine = true;
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.ConvertTabsToSpaces = true;
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.LineViewerStyle = LineViewerStyle.None;
            // The handlers below carry the completion and auto-indent logic: PreviewKeyDown runs
            // before KeyDown, and DocumentAboutToBeChanged sees each insertion before it lands.
            txtCode.ActiveTextAreaControl.Caret.PositionChanged += new System.EventHandler(Caret_PositionChanged);
            txtCode.ActiveTextAreaControl.Document.DocumentChanged += new DocumentEventHandler(Document_DocumentChanged);
            txtCode.ActiveTextAreaControl.TextArea.PreviewKeyDown += new PreviewKeyDownEventHandler(TextArea_PreviewKeyDown);
            txtCode.ActiveTextAreaControl.TextArea.KeyDown += new KeyEventHandler(TextArea_KeyDown);
            txtCode.ActiveTextAreaControl.TextArea.MouseDown += new MouseEventHandler(TextArea_MouseDown);
            txtCode.ActiveTextAreaControl.Document.DocumentAboutToBeChanged += new DocumentEventHandler(Document_DocumentAboutToBeChanged);
        }

        /// <summary>
        /// Loads CSharpConfig.xml and builds the command tree and the completion word lists from
        /// it.
        /// </summary>
        private void InitCSharpInfo()
        {
            OnlineKey.lstKey.Sorted = true;

            string strConfigPath = Application.StartupPath + "\\Tools\\F-RenraVik\\CSharpConfig.xml";
            if (File.Exists(strConfigPath))
            {
                csConfig = CSharpConfig.XMLDeserialize(strConfigPath);
            }

            // Without a configuration the method stops here, so the tree, the completion list and
            // DefaultKey are not built.
            if (csConfig == null)
            {
                MessageBox.Show("CSharpConfig.xml文件丢失!", "CydeVo IDE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            tvCommand.BeginUpdate();
            tvCommand.Nodes.Clear();
            TreeNode nodeMain = tvCommand.Nodes.Add("CydeVo", "YFIOs指令集", 1, 1);
            for (int i = 0; i < csConfig.Item.Count; i++)
            {
                // Node keys are zero-padded: category 3 gets "item03", and its command 5 gets
                // "cmd0305".
                TreeNode nodeItem = nodeMain.Nodes.Add("item" + i.ToString("D2"), csConfig.Item[i].Name, 2, 2);
                for (int j = 0; j < csConfig.Item[i].Commands.Count; j++)
                {
                    nodeItem.Nodes.Add("cmd" + i.ToString("D2") + j.ToString("D2"), csConfig.Item[i].Commands[j].Name, 5, 5);
                    //添加到归集列表中
                    if(!IsClassProperty(csConfig.Item[i].Commands[j].Name))
                        OnlineKey.lstKey.Items.Add(csConfig.Item[i].Commands[j].Name);
                }
            }
            // ExpandAll followed by collapsing each category leaves only the root open, showing
            // the categories without their commands.
            nodeMain.ExpandAll();
            for (int nIndex = 0; nIndex < nodeMain.Nodes.Count; nIndex++)
            {
                nodeMain.Nodes[nIndex].Collapse();
            }
            tvCommand.EndUpdate();

            //添加类关键词归集
            OnlineKey.lstKey.Items.AddRange(BaseKey);
            if (csConfig.ClassKeys != null)
            {
                for (int nIndex = 0; nIndex < csConfig.ClassKeys.Count; nIndex++)
                {
                    OnlineKey.lstKey.Items.Add(csConfig.ClassKeys[nIndex].Name);
                }
            }

            // DefaultKey holds the list before the IO names are added; TextArea_KeyDown rebuilds
            // the list from DefaultKey plus IOName.
            DefaultKey = new string[OnlineKey.lstKey.Items.Count];
            OnlineKey.lstKey.Items.CopyTo(DefaultKey, 0);
            
            if (IOName != null)
            {
                OnlineKey.lstKey.Items.AddRange(IOName);
            }
        }

        /// <summary>
        /// Returns 0 when the script is empty or when no error was counted, even with warnings;
        /// otherwise -1 after compiler errors or -2 when MetaDataProcessor printed anything.
        /// </summary>
        private int BuildScript()
        {
            int nRet = 0;

            //清空代码行段颜色
            txtCode.ActiveTextAreaControl.Document.CustomLineManager.Clear();
            // Yellow marks from an earlier build are removed first, so only lines reported by this
            // build stay painted.
            this.txtCode.Refresh();

            //获取脚本代码
            string strScript = this.txtCode.Text;
            if (strScript.Length == 0)
                return nRet;

            string strPartScript = "";      //函数中的代码体
            string strClassInfo = "";       //属性类的配置信息
            // Splitting on both "\r\n" and "\n" keeps line indexes equal to the editor's lines
            // whatever the line endings.
            string[] arrLine = strScript.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            int nLine = 0;
            // Leading blank lines and lines starting with '#' form a header: their text without
            // the '#' goes into strClassInfo, and nLine counts them. For "#a", "", "int x;" the
            // header is "a\r\n" and nLine is 2.
            for (int i = 0; i < arrLine.Length; i++)
            {
                string strLine = arrLine[i].Trim();
                if (strLine.Length > 0 && strLine[0] != '#')
                {
                    break;
                }
                else if (strLine.Length == 0 || (strLine.Length > 0 && strLine[0] == '#'))
                {
                    if (strLine.Length > 0)
                    {
                        strClassInfo += strLine.Substring(1) + "\r\n";
                    }
                    nLine++;
                }
                else if (nLine > 0)
                {
                    break;
                }
            }

            // The body is everything after the header, joined again with "\r\n".
            for (int i = nLine; i < arrLine.Length; i++)
            {
                strPartScript += arrLine[i] + "\r\n";
            }
            richTextBoxOutput.Text = "";

            //生成完整代码
            strScript = Strategy_Top.Replace("%YFUserStrategy%", "YFUserStrategy_System") + strPartScript + Strategy_Bottom_1;
            if (strClassInfo.Length > 0)
            {
                strScript += strClassInfo + "\r\n";
            }
            strScript += Strategy_Bottom_2;

            string strFile = Application.StartupPath + "\\Tools\\F-RenraVik\\Build\\Strategy.cs";
            if (File.Exists(strFile))
                File.Delete(strFile);
            StreamWriter sw = new StreamWriter(strFile);
            sw.Write(strScript);
            sw.Close();
            Application.DoEvents();

            //编译 Strategy.cs 为 YFUserStrategy.dll
            Process process = new Process();
            //获取当前路径
            string strCurrentPath = Directory.GetCurrentDirectory();
            // csc runs in the Build folder so that the relative reference names, Strategy.cs and
            // the output DLL all resolve there; the old directory is restored after both tools
            // have run.
            Directory.SetCurrentDirectory(Application.StartupPath + "\\Tools\\F-RenraVik\\Build\\");
            process.StartInfo.FileName = CSCFile;
            // /nostdlib stops csc from adding its default mscorlib, so mscorlib.dll is named in /r
            // together with the two JaldeDor libraries.
            process.StartInfo.Arguments = "/nologo /nostdlib /debug /r:mscorlib.dll;JaldeDor.IOI.dll;JaldeDor.Utility.dll  /target:library /out:YFUserStrategy.dll Strategy.cs";
            process.StartInfo.ErrorDialog = true;
            // Standard error (where Mono's compiler writes its messages) and standard output are
            // read; the messages are marked on their lines, and only errors stop the .pe step.
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            int error = 0;
            int warning = 0;
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            process.WaitForExit();
            this.Cursor = oldCursor;
            // Both streams are joined into one text, which the parsing below scans for line
            // markers.
            string strError = process.StandardError.ReadToEnd() + process.StandardOutput.ReadToEnd();
            if (strError.Length > 0)
            {
                //检查脚本起始位置
                int nLastLine = txtCode.Text.Split('\n').Length;
                int nStartLine = Strategy_Top.Split('\n').Length - nLine;

                //处理错误输出信息(\n)
                strError = Regex.Replace(strError, @"Strategy.cs*\(([^).]*)\)", "行号$1");
                strError = Regex.Replace(strError, @", *\d+:", ":");

                // nIndex is the current marker, nLast the colon that ends its number, and
                // nLastLine1 that colon for the previous marker; nMarkLine is the previous
                // remapped line.
                int nIndex = strError.IndexOf("行号");
                int nLast = 0;
                int nLine1 = 0;
                int nLastLine1 = 0;
                int nMarkLine = 0;
                // Messages before the first line number (a missing reference, say) carry no line:
                // they are shown as they are and counted.
                string strMessage = nIndex < 0 ? strError : strError.Substring(0, nIndex);
                if (strMessage.IndexOf("error ") >= 0)
                    error++;
                while (nIndex >= 0)
                {
                    // The number starts two characters after the marker, which has two characters,
                    // and runs up to the next ':'.
                    nLast = strError.IndexOf(":", nIndex + 2);
                    nLine1 = int.Parse(strError.Substring(nIndex + 2, nLast - nIndex - 2)) - (nStartLine - 1);
                    if (nLine1 < 1) 
                        nLine1 = 1;
                    if (nLine1 > nLastLine)
                        nLine1 = nLastLine;

                    // When no text came before the first marker, the message starts with the
                    // remapped marker alone.
                    if (strMessage.Length == 0)
                    {
                        if (nLine1 >= 1 && nLine1 <= nLastLine)
                            strMessage = "行号" + nLine1.ToString() + ":";
                    }
                    else
                    {
                        if (nMarkLine >= 1 && nMarkLine <= nLastLine)
                        {
                            //上一行的错误信息
                            string strOld = strError.Substring(nLastLine1 + 1, nIndex - nLastLine1 - 1);
                            strMessage += strOld;
                            if (strOld.IndexOf(" warning ") >= 0)
                                warning++;
                            if (strOld.IndexOf(" error ") >= 0)
                                error++;
                        }

                        if (nLine1 >= 1 && nLine1 <= nLastLine)
                            strMessage = strMessage + "行号" + nLine1.ToString() + ":"; 
                    }					
                    // The caret and yellow mark are set for each reported line in turn, so the
                    // caret ends on the last one.
                    if (nLine1 > 0 && nLine1 <= txtCode.ActiveTextAreaControl.Document.TotalNumberOfLines)
                    {
                        //选中当前行并定位到最前边
                        txtCode.ActiveTextAreaControl.Caret.Line = nLine1 - 1;
                        txtCode.ActiveTextAreaControl.Caret.Column = 0;
                        //标记出错行的颜色
                        txtCode.ActiveTextAreaControl.Document.CustomLineManager.AddCustomLine(nLine1 - 1, Color.Yellow, false);
                        this.txtCode.Refresh();
                    }

                    nIndex = strError.IndexOf("行号", nLast);
                    nLastLine1 = nLast;
                    nMarkLine = nLine1;
                }

                // The text after the last marker's colon is the final message and is added and
                // counted here.
                if (nMarkLine >= 1 && nMarkLine <= nLastLine && strError.Length > nLastLine1 + 1)
                {
                    string strOld = strError.Substring(nLastLine1 + 1);       //最后一行错误信息
                    strMessage += strOld;
                    if(strOld.IndexOf(" warning ") >= 0)
                        warning++;
                    if (strOld.IndexOf(" error ") >= 0)
                        error++;
                }

                richTextBoxOutput.Text = strMessage + "\r\n";
                nRet = -1;
            }
            // The .pe step runs only when no error was counted, so warnings alone do not block it.
            if (error == 0)
            {
                //编译 YFUserStrategy.dll 为 YFUserStrategy_System.pe
                process.StartInfo.FileName = Application.StartupPath + "\\Tools\\F-RenraVik\\Build\\MetaDataProcessor.exe";
                string strOutFile = Application.StartupPath + "\\Tools\\F-RenraVik\\Build\\YFUserStrategy_System.pe";
                process.StartInfo.Arguments = "-parse YFUserStrategy.dll -endian le -minimize -compile \"" + strOutFile + "\"";
                process.Start();
                oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                process.WaitForExit();
                this.Cursor = oldCursor;
                // Any standard output from MetaDataProcessor is taken as a failure, counted as one
                // error, and shown.
                strError = process.StandardOutput.ReadToEnd();
                if (strError.Length > 0)
                {
                    error++;
                    richTextBoxOutput.Text += strError + "\r\n";
                    nRet = -2;
                }
            }

            //装载当前目录
            Directory.SetCurrentDirectory(strCurrentPath); 
            richTextBoxOutput.Text += "warning: " + warning.ToString() + " error: " + error.ToString() + "\r\n";
            // After the summary line the output box is never empty, so this resets the result to 0
            // exactly when no error was counted.
            if (error == 0 || richTextBoxOutput.Text.Length == 0)
            {
                richTextBoxOutput.Text += "脚本编译完毕\r\n\r\n";
                nRet = 0;
            }

            return nRet;
        }

        /// <summary>
        /// Picks the member list for the word before a typed ".": a class name gives its own keys,
        /// an IO name gives IoKeys, a variable declared as string gives StringKeys, and anything
        /// else gives ValueKeys.
        /// </summary>
        private string[] GetObjectInfo(string strObject)
        {
            for (int i = 0; i < csConfig.ClassKeys.Count; i++)
            {
                if (strObject == csConfig.ClassKeys[i].Name)
                    return csConfig.ClassKeys[i].Keys;
            }

            //查找IO
            if (IONameKey != null)
            {
                for (int i = 0; i < IONameKey.Length; i++)
                {
                    if (IONameKey[i] == strObject)
                        return csConfig.IoKeys.Keys;
                }
            }

            string strCommand = string.Empty, strLine = string.Empty;

            //查找属性定义
            int nLine = 0;
            // Lines are searched up to InputLine when it is positive, otherwise through the whole
            // document.
            while (nLine < (InputLine > 0 ? InputLine : txtCode.ActiveTextAreaControl.Document.TotalNumberOfLines))
            {
                strLine = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(nLine)).Trim();
                // The pattern is not anchored after the name, so for "msg" a line "string msgText"
                // also matches, and the name is placed into the pattern unescaped.
                if (strLine.Length > 0 && Regex.Match(strLine, @"^string +" + strObject).Success)
                {
                    return csConfig.StringKeys.Keys;
                }
                nLine++;
            }

            return csConfig.ValueKeys.Keys;
        }

        /// <summary>
        /// True when the name is a member key of any class or of the string, IO or value key lists.
        /// </summary>
        private bool IsClassProperty(string name)
        {
            for (int i = 0; i < csConfig.ClassKeys.Count; i++)
            {
                for (int j = 0; j < csConfig.ClassKeys[i].Keys.Length; j++)
                {
                    if (name == csConfig.ClassKeys[i].Keys[j])
                        return true;
                }
            }

            for (int j = 0; j < csConfig.StringKeys.Keys.Length; j++)
            {
                if (csConfig.StringKeys.Keys[j] == name)
                    return true;
            }
            for (int j = 0; j < csConfig.IoKeys.Keys.Length; j++)
            {
                if (csConfig.IoKeys.Keys[j] == name)
                    return true;
            }
            for (int j = 0; j < csConfig.ValueKeys.Keys.Length; j++)
            {
                if (csConfig.ValueKeys.Keys[j] == name)
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Tests Keys codes for name characters: 48–57 are D0–D9, 65–90 are A–Z, 92–117 include
        /// NumPad0–NumPad9 (96–105), and 189 (OemMinus) counts only when bFlag is true.
        /// </summary>
        private bool IsValueName(int KeyValue, bool bFlag)
        {
            if ((KeyValue == 189 && bFlag == true) || (KeyValue >= 65 && KeyValue <= 90) || (KeyValue >= 92 && KeyValue <= 117) || (KeyValue >= 48 && KeyValue <= 57))
                return true;

            return false;
        }

        /// <summary>
        /// Uses bFlag = true, so the minus key counts as a name character here.
        /// </summary>
        private bool IsValueName(int KeyValue)
        {
            return IsValueName(KeyValue, true);
        }

        /// <summary>
        /// Single characters in the list, and the empty string that GetOffsetChar returns outside
        /// the document, count as word boundaries.
        /// </summary>
        private bool IsSplitChar(string strChar)
        {
            if (strChar.Length == 0)
                return true;

            if ("+-*/(){}[]'\" :;<>?!@#$%^&=\\.,`~|\r\n".IndexOf(strChar, 0) > -1)
                return true;

            return false;
        }

        /// <summary>
        /// Any failure reading the document, such as an offset at its end, gives an empty string,
        /// which IsSplitChar treats as a boundary.
        /// </summary>
        private string GetOffsetChar(int intOffset)
        {
            try
            {
                return txtCode.ActiveTextAreaControl.Document.GetText(intOffset, 1);
            }
            catch
            {
                return "";
            }
        }

        #region txtCodeEvent

        // 文本编辑器的文本发生变化
        private void Document_DocumentChanged(object sender, DocumentEventArgs e)
        {
            // Any edit marks the application as changed and clears the yellow compile marks, so
            // they last only until the next edit.
            CYDEVO_AppDomain.IsApplicationChange  = true;

            //清空编译错误行段的颜色
            txtCode.ActiveTextAreaControl.Document.CustomLineManager.Clear();
        }

        /// <summary>
        /// Runs before KeyDown. With the popup open it handles Backspace (8), Enter (13), Up (38)
        /// and Down (40) and closes the popup on other non-name keys; with it closed it does
        /// auto-indent.
        /// </summary>
        private void TextArea_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (OnlineKey.Visible)
                {
                    if (IsValueName(e.KeyValue, e.Shift) == false && e.KeyValue != 40 && e.KeyValue != 38 && e.KeyValue != 8 && e.KeyValue != 13)
                    {
                        OnlineKey.Visible = false;

                        //加入一个空格的情况下,不显示下拉菜单,返回后有个空格
                        if (e.KeyValue == 32)
                        {
                            // InputFlag makes TextArea_KeyDown insert the selected word at once;
                            // the space itself is typed after it.
                            InputFlag = true;
                            return;
                        }
                    }
                    else if (e.KeyValue == 8 && InputData.Length > 0)
                    {
                        // Backspace removes the last character of the typed prefix and selects the
                        // first list entry starting with what is left.
                        InputData = InputData.Remove(InputData.Length - 1, 1);
                        if (InputData.Length == 0)
                        {
                            OnlineKey.Visible = false;
                        }
                        else
                        {
                            int nIndex = OnlineKey.lstKey.FindString(InputData);
                            if (nIndex > -1)
                                OnlineKey.lstKey.SelectedIndex = nIndex;
                        }
                    }
                    else if (e.KeyValue == 13)
                    {
                        OnlineKey.Visible = false;
                        // TextArea_KeyDown sees InputFlag, inserts the selected word and
                        // suppresses this Enter.
                        InputFlag = true;
                    }
                    else if (e.KeyValue == 40)
                    {
                        if (OnlineKey.lstKey.SelectedIndex < OnlineKey.lstKey.Items.Count - 1)
                            OnlineKey.lstKey.SelectedIndex = OnlineKey.lstKey.SelectedIndex + 1;
                        // The editor also moves the caret on arrow keys; InputMoveFlag makes
                        // Caret_PositionChanged put it back.
                        InputMoveFlag = true;
                    }
                    else if (e.KeyValue == 38)
                    {
                        if (OnlineKey.lstKey.SelectedIndex > 0)
                            OnlineKey.lstKey.SelectedIndex = OnlineKey.lstKey.SelectedIndex - 1;
                        InputMoveFlag = true;
                    }
                }

                // This block also runs right after Enter closes the popup above.
                if (OnlineKey.Visible == false)
                {
                    //当前光标行
                    int line = this.txtCode.ActiveTextAreaControl.Caret.Line;
                    //文本偏移量
                    int offset = this.txtCode.ActiveTextAreaControl.Caret.Offset;
                    //得到行内容
                    string strRow = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(line));
                    string strCmd = strRow.Trim();

                    if (strCmd != string.Empty)     //不为空
                    {
                        if (e.KeyValue == 13)     //输入命令回车
                        {
                            // strWord set to the line's first word tells TextArea_KeyDown to
                            // suppress the Enter, because the newline is inserted here.
                            strWord = string.Empty;
                            //得到光标停留处单词
                            LineSegment lineSegment = txtCode.ActiveTextAreaControl.Document.GetLineSegment(line);
                            for (int i = 0; i < lineSegment.Length; i++)
                            {
                                if (lineSegment.GetWord(i).Word != string.Empty)
                                {
                                    strWord = lineSegment.GetWord(i).Word;
                                    break;
                                }
                            }
                            //得到字符串所处列数
                            int nPlace = 0; //字符串格式
                            // nPlace counts the line's leading spaces, its indent.
                            for (nPlace = 0; nPlace < strRow.Length; nPlace++)
                            {
                                if (strRow[nPlace] != ' ')
                                    break;
                            }
                            //向代码中插入空字符串
                            string strInsert = string.Empty;
                            if (strCmd[strCmd.Length - 1] == '{')
                            {
                                // After a line ending in '{' the new line is indented one step
                                // deeper: with nPlace 4 and TabIndent 4 it starts with 8 spaces.
                                this.txtCode.ActiveTextAreaControl.TextArea.InsertString("\r\n" + strInsert.PadLeft(this.txtCode.TabIndent + nPlace));
                            }
                            else if (strCmd[0] == '}')
                            {
                                // For a line starting with '}' up to TabIndent spaces of its
                                // indent are removed, limited by the caret offset; with nPlace 8
                                // and TabIndent 4 the brace moves to column 4 and the new line
                                // gets 4 spaces.
                                if (nPlace > 0)
                                {
                                    int index = this.txtCode.TabIndent > nPlace ? nPlace : this.txtCode.TabIndent;
                                    // The spaces removed are the last ones of the indent, just before the '}'.
                                    int start = lineSegment.Offset + nPlace - index;
                                    if (index > offset)
                                        index = offset;
                                    if (index > 0)
                                        this.txtCode.ActiveTextAreaControl.Document.Replace(start, index, "");
                                }
                                this.txtCode.ActiveTextAreaControl.TextArea.InsertString("\r\n" + strInsert.PadLeft(nPlace - this.txtCode.TabIndent > 0 ? nPlace - this.txtCode.TabIndent : 0));
                            }
                            else
                            {
                                // For other lines strWord is cleared, so the editor handles the
                                // Enter itself.
                                strWord = string.Empty;
                            }
                        }
                        else if (strCmd.Length == 0 && e.KeyValue == 8)
                        {
                            int start = offset - this.txtCode.TabIndent;
                            int len = this.txtCode.TabIndent - 1;
                            if (start < 0)
                                start = 0;
                            if (len > offset)
                                len = offset;
                            this.txtCode.ActiveTextAreaControl.Document.Replace(start, len, "");
                        }
                    }

                    // On a blank line Space inserts TabIndent - 1 spaces and the key adds one
                    // more: with TabIndent 4 that is a full 4-space step.
                    if (strRow == string.Empty || strCmd.Length == 0)     //为空
                    {
                        if (e.KeyValue == 32)
                        {
                            string strInsert = string.Empty;
                            this.txtCode.ActiveTextAreaControl.TextArea.InsertString(strInsert.PadLeft(this.txtCode.TabIndent - 1));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures here are shown in a message box instead of leaving the handler.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the completion popup when a name character or "." is typed at a word boundary, and
        /// inserts the selected entry when PreviewKeyDown has set InputFlag.
        /// </summary>
        public void TextArea_KeyDown(object sender, KeyEventArgs e)
        {
            //控制回车
            if (e.KeyValue == 13 && strWord.Length > 0)
            {
                strWord = string.Empty;
                e.SuppressKeyPress = true;
            }
            // An Enter that accepts a completion must not also add a newline.
            if (e.KeyValue == 13 && InputFlag && OnlineKey.lstKey.SelectedIndex > -1)
            {
                e.SuppressKeyPress = true;
            }

            try
            {
                //当前光位
                int offset = this.txtCode.ActiveTextAreaControl.TextArea.Caret.Offset;
                int col = this.txtCode.ActiveTextAreaControl.TextArea.Caret.Column;
                int line = this.txtCode.ActiveTextAreaControl.TextArea.Caret.Line;

                // "*" is not a boundary, so these start values alone never open the popup.
                string strCurrentChar = "*", strNiextChar = "*";

                // 190 is Keys.OemPeriod, the "." key.
                if (e.KeyValue == 190 || IsValueName((int)e.KeyCode, e.Shift))       //小数点
                {
                    if (OnlineKey.Visible == false)
                    {
                        // Digits never open the popup. KeyDown comes before the character is
                        // inserted, so the caret sits between the characters around the one being
                        // typed.
                        if ((int)e.KeyCode < 48 || (int)e.KeyCode > 57)      //如果不是数字光标前或光标后的字符需要是空格或结束符
                        {
                            bool flag = false;

                            if (col > 0)
                            {
                                if (offset > 0)
                                {
                                    strCurrentChar = GetOffsetChar(offset - 1);
                                    strNiextChar = GetOffsetChar(offset);

                                    // The popup opens only when both neighbours of the caret are
                                    // boundaries, or at column 0.
                                    if (IsSplitChar(strCurrentChar) && IsSplitChar(strNiextChar))
                                    {
                                        flag = true;
                                    }
                                }
                            }
                            else if (col == 0)
                            {
                                flag = true;
                            }

                            if (flag)
                            {
                                OnlineKey.lstKey.Items.Clear();
                                OnlineKey.lstKey.Items.AddRange(DefaultKey);
                                if (IOName != null)
                                    OnlineKey.lstKey.Items.AddRange(IOName);
                                // Tag is the prefix put before the chosen word; it is empty for
                                // plain words.
                                OnlineKey.lstKey.Tag = "";      //在取字符串后添加的前置字符				
                            }

                            // After a "." the list becomes the members of the word that ends at
                            // the caret.
                            if (e.KeyValue == 190)      //小数点
                            {
                                //得到当前输入的字符串的属性
                                LineSegment lineSegment = txtCode.ActiveTextAreaControl.Document.GetLineSegment(line);
                                string strCurWord = "";
                                for (int i = 0; i < lineSegment.Length; i++)
                                {
                                    TextWord textWord = lineSegment.GetWord(i);
                                    // The word whose end matches the caret column is the one just
                                    // before the "."; if several match, the last one wins.
                                    if (!textWord.IsWhiteSpace && textWord.Length + textWord.Offset == col)
                                    {
                                        strCurWord = textWord.Word;
                                    }
                                }
                                flag = false;
                                // A word starting with a digit, such as "3" in "3.5", is a number,
                                // so no member list is shown.
                                if (strCurWord.Length > 0 && !Char.IsNumber(strCurWord[0]))
                                {
                                    string[] arrKey = GetObjectInfo(strCurWord);
                                    if (arrKey != null)
                                    {
                                        OnlineKey.lstKey.Items.Clear();
                                        OnlineKey.lstKey.Items.AddRange(arrKey);
                                        // The typed "." is appended to InputData, so the
                                        // replacement of InputData must put it back: the accepted
                                        // text is "." plus the word.
                                        OnlineKey.lstKey.Tag = ".";
                                        flag = true;
                                    }
                                }
                            }

                            if (flag)
                            {
                                //得到屏幕坐标
                                Point point = this.txtCode.ActiveTextAreaControl.Caret.ScreenPosition;
                                // The popup goes 20 pixels below the caret, is moved left to stay
                                // on the primary screen, and goes above the caret when it would
                                // pass the bottom.
                                int x = this.txtCode.PointToScreen(this.txtCode.Location).X + point.X;
                                int y = this.txtCode.PointToScreen(this.txtCode.Location).Y + point.Y + 20;

                                //判断是否超出屏幕
                                if (x + OnlineKey.Width > Screen.PrimaryScreen.WorkingArea.Right)
                                    x = Screen.PrimaryScreen.WorkingArea.Right - OnlineKey.Width;
                                if (y + OnlineKey.Height > Screen.PrimaryScreen.WorkingArea.Bottom)
                                    y = y - OnlineKey.Height - 20;

                                OnlineKey.Visible = true;
                                OnlineKey.Location = new Point(x, y);
                                this.txtCode.Focus();
                                // The typed text starts empty here and grows in
                                // Document_DocumentAboutToBeChanged, starting with the key now
                                // being pressed.
                                InputData = "";
                                InputLine = line;
                                InputCol = col;
                                InputOffset = offset;
                                InputFlag = false;
                            }
                        }
                    }
                }

                //输入
                if (InputFlag)
                {
                    InputFlag = false;
                    if (OnlineKey.lstKey.SelectedIndex > -1)
                    {
                        string strText = OnlineKey.lstKey.Tag.ToString() + OnlineKey.lstKey.Text;

                        txtCode.ActiveTextAreaControl.Document.Replace(InputOffset, InputData.Length, strText);
                        txtCode.ActiveTextAreaControl.TextArea.Caret.Line = InputLine;
                        txtCode.ActiveTextAreaControl.TextArea.Caret.Column = InputCol + strText.Length;
                        txtCode.ActiveTextAreaControl.TextArea.Refresh();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Any click in the text closes the popup.
        /// </summary>
        private void TextArea_MouseDown(object sender, MouseEventArgs e)
        {
            OnlineKey.Visible = false;
        }

        /// <summary>
        /// Undoes the caret move the editor makes on Up/Down while the popup is open, putting the
        /// caret after the typed prefix.
        /// </summary>
        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                int line = this.txtCode.ActiveTextAreaControl.Caret.Line;
                int col = this.txtCode.ActiveTextAreaControl.Caret.Column;

                if (InputMoveFlag)
                {
                    InputMoveFlag = false;
                    txtCode.ActiveTextAreaControl.TextArea.Caret.Line = InputLine;
                    txtCode.ActiveTextAreaControl.TextArea.Caret.Column = InputCol + InputData.Length;
                    txtCode.ActiveTextAreaControl.TextArea.Refresh();
                }
            }
            catch { }
        }

        /// <summary>
        /// The popup stays open when focus has gone to the popup itself.
        /// </summary>
        private void txtCode_Leave(object sender, EventArgs e)
        {
            if (OnlineKey.Focused == false)
                OnlineKey.Visible = false;
        }

        // 文本编辑器的文本即将发生变化
        private void Document_DocumentAboutToBeChanged(object sender, DocumentEventArgs e)
        {
            if (OnlineKey.Visible)
            {
                InputData += e.Text;
                // "." is stripped because member names in the list do not contain it.
                int nIndex = OnlineKey.lstKey.FindString(InputData.Replace(".", ""));
                if (nIndex > -1)
                {
                    OnlineKey.lstKey.SelectedIndex = nIndex;
                }
                else
                {
                    OnlineKey.lstKey.SelectedIndex = -1;
                }
            }
        }

        //双击 CydeVo 命令集的节点 将命令填到"脚本代码"文本框的光标处
        private void tvCommand_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a command node inserts its command text at the caret; nodes with no
            // matching command do nothing.
            CSharpCommand csCommand = csConfig.GetCSharpCommand(e.Node.Text);
            if (csCommand != null)
            {
                txtCode.ActiveTextAreaControl.TextArea.InsertString(csCommand.Command);
                txtCode.Focus();
            }
        }

        private void tvCommand_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Shows the command's name and explanation in the status bar, or "就绪" for nodes with
            // no command.
            CSharpCommand csCommand = csConfig.GetCSharpCommand(e.Node.Text);
            if (csCommand != null)
            {
                toolInfo.Text = "双击可添加 [" + csCommand.Name + "] -- " + csCommand.Explain;
            }
            else
            {
                toolInfo.Text = "就绪";
            }
        }
        #endregion

        #region 用户脚本
        //添加用户脚本配置
        private void AddUserStrategy()
        {
            // Any earlier user-script entry at the end of the list is removed first, so rebuilding
            // replaces it instead of adding another.
            DelUserStrategy();

            // A script shorter than 8 characters is treated as empty, and no entry is added.
            if (txtCode.Text.Length < 8)            //空脚本
                return;

            DumpToOutput("添加用户脚本配置...");
            YFIOS_Strategy yStrategy = new YFIOS_Strategy();
            // The entry points to the .pe file that BuildScript writes.
            yStrategy.FileName = Application.StartupPath + "\\Tools\\F-RenraVik\\Build\\YFUserStrategy_System.pe";
            // The "[YFUserStrategy]" prefix of Explanation is what DelUserStrategy looks for.
            yStrategy.Explanation = "[YFUserStrategy]用户脚本";
            yStrategy.head.Disabled = 0;
            yStrategy.head.ConfigSize = 0;
            yStrategy.Config = null;
            yStrategy.head.ModeCount = 1;
            yStrategy.head.Name = "YFUserStrategy_System";
            yStrategy.InternalName = "YFUserStrategy_System";

            //设置模式为模块方式1
            StrategyMode stMode = new StrategyMode(StrategyRunMode.Loop, "", 200);
            yStrategy.lstMode.Add(stMode);

            CYDEVO_AppDomain.iosApplication.lstStrategy.Add(yStrategy);
            DumpToOutput("创建户脚本配置成功!");
        }

        //删除用户脚本配置
        private void DelUserStrategy()
        {
            // Only the last strategy is checked, so an entry with the prefix elsewhere in the list
            // stays.
            if (CYDEVO_AppDomain.iosApplication.lstStrategy.Count > 0)
            { 
                //只判断最后一个
                int nIndex = CYDEVO_AppDomain.iosApplication.lstStrategy.Count - 1; 
                if (CYDEVO_AppDomain.iosApplication.lstStrategy[nIndex].Explanation.IndexOf("[YFUserStrategy]") == 0)
                {
                    CYDEVO_AppDomain.iosApplication.lstStrategy.RemoveAt(nIndex);
                }
            }
        }
        #endregion
    }
}
