using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using ICSharpCode.TextEditor;


namespace JaldeDor {
    public partial class frmRenraVik : Form {
        /// <summary>
        /// Supplies the command tree, the popup keywords and the member lists shown after a dot.
        /// InitCSharpInfo replaces this default-constructed instance when CSharpConfig.xml exists.
        /// If deserialization returns null, initialization stops before the tree and keyword lists
        /// are filled.
        /// </summary>
        private CSharpConfig csConfig = new CSharpConfig();
        /// <summary>
        /// Holds the text typed since the popup opened. DocumentAboutToBeChanged appends to it, and
        /// Backspace trims it. On accept, its length is the number of characters that the chosen
        /// keyword replaces, starting at InputOffset.
        /// </summary>
        private string InputData=string.Empty;//保存用户输入信息
        /// <summary>
        /// Dirty flag. Every DocumentChanged sets it, and New, Open and a completed Save or Save As
        /// clear it. After a Yes answer the callers read it again: a value still true means the
        /// save dialog was cancelled.
        /// </summary>
        private bool bSaveFlag;               //保存读取信息
        /// <summary>
        /// Keyword popup created in InitTextEditor. Most handlers hide it before acting, so it
        /// never stays over text that a command is about to change.
        /// </summary>
        private frmOnlineKey OnlineKey;       //在线提示
        /// <summary>
        /// Non-empty only right after PreviewKeyDown has inserted its own line break after a line
        /// ending in '{' or starting with '}'. KeyDown then suppresses the real Enter so the line
        /// is not broken twice.
        /// </summary>
        private string strWord=string.Empty;  //保存回车行的字符串来自动设置缩进

        //缺省为空的属性数据
        private string[] IOName =  {"APPName"};//数据名
        
        //相应关键字
        private string[] DefaultKey = null;//默认的关键字集合

        //当前文件类型
        private YFIOsFileType iosFileType;



        /// <summary>
        /// Field initializers, including the CSCFile4 and CSCFile2 paths, have already run when
        /// this body starts.
        /// </summary>
        public frmRenraVik() {
            InitializeComponent();
            // Prefers the v4 (or configured) compiler and falls back to v2. If neither exists, it
            // shows an error, calls Application.Exit and returns early, so the editor is never
            // initialized and OnlineKey stays null.
            if (System.IO.File.Exists(CSCFile4)) {
                CSCFile = CSCFile4;
            }else if (System.IO.File.Exists(CSCFile2)) {
                CSCFile = CSCFile2;
            }else {
                MessageBox.Show("CSC.exe文件不存在,请安装.NET Framework 4 SDK 或 .NET Framework 2 SDK!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            
            // InitTextEditor must run first: it creates OnlineKey, and InitCSharpInfo fills
            // OnlineKey.lstKey.
            InitTextEditor();
            InitCSharpInfo();

            // Starts clean, so the first New or Open does not ask to save an untouched document.
            bSaveFlag = false;
            txtCode.ActiveTextAreaControl.TextArea.IconBarMargin.MouseDown += new MarginMouseEventHandler(IconBarMargin_MouseDown);
            this.Text = "RenraVik - 未命名";

        }



        // 鼠标在指令列表单击的事件处理程序 **************************************************
        private void tvCommand_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {

            // Looks the command up by the node's display text. Group and root nodes get no command
            // here, so clicking them resets the status bar to the ready text.
            CSharpCommand command = csConfig.GetCSharpCommand(e.Node.Text);
            if (command != null) {
                toolInfo.Text = "双击可添加 [" + command.Name + "] -- " + command.Explain;
            }else {
                toolInfo.Text = "就绪";
            }
        }

        //选中的指令 --> 鼠标双击在控件指令的事件 ****************************************************
        private void tvCommand_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {

            CSharpCommand command = csConfig.GetCSharpCommand(e.Node.Text);
            if (command != null) {
                // Inserts the command's snippet at the caret. Focus then returns to the editor so
                // typing can go on straight away.
                txtCode.ActiveTextAreaControl.TextArea.InsertString(command.Command);
                txtCode.Focus();
            }
        }

        // 设定或取消文本标签  ************************************************************************
        private void toolTextLabel_Click(object sender, EventArgs e) {
            // Toggles a bookmark on the caret line: it removes the first mark found on that line,
            // or adds one if there is none. Exceptions are swallowed, so a failure leaves the
            // buttons as they were.
            OnlineKey.Visible = false;
            IDocument document;

            int line = 0;

            try {

                line = txtCode.ActiveTextAreaControl.Caret.Line;

                //得到文档
                document = txtCode.ActiveTextAreaControl.Document;

                //检测标签是否已经存在
                //如果存在，则取消
                bool removed = false;
                // Stops at the first match, so a line that somehow holds two marks loses only one
                // per click.
                for (int i = 0; i < document.BookmarkManager.Marks.Count; i++) {
                    if (document.BookmarkManager.Marks[i].LineNumber == line) {
                        document.BookmarkManager.RemoveMark(document.BookmarkManager.Marks[i]);
                        txtCode.ActiveTextAreaControl.TextArea.Refresh();
                        removed = true;
                        break;
                    }
                }

                //如果不存在则设定标签
                if (!removed) {
                    // Added only when no mark was removed, which is what makes one button both set
                    // and clear.
                    document.BookmarkManager.AddMark(new Bookmark(document, line, true));
                    txtCode.ActiveTextAreaControl.TextArea.Refresh();
                }

                //检测各个按键是否激活
                bool flag = txtCode.ActiveTextAreaControl.Document.BookmarkManager.Marks.Count > 0;

                // The up, down and delete buttons are enabled exactly when at least one mark
                // remains.
                toolUpLabel.Enabled = flag;
                toolDownLabel.Enabled = flag;
                toolDelLabel.Enabled = flag;
                

            }catch {
            }
            finally {
            }

        }


        //查找上一个标签  **************************************************************
        private void toolUpLabel_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;

            int CurLine;
            IDocument document;
            int[] Lines;
            int tmp;

            // Jumps to the nearest bookmark above the caret. If none is above, it wraps to the
            // bottom-most bookmark.
            try {
                //获取当前的行号
                CurLine = txtCode.ActiveTextAreaControl.Caret.Line;

                //得到文档
                document = txtCode.ActiveTextAreaControl.Document;

                //检测标签个数
                if (document.BookmarkManager.Marks.Count == 0)
                    return;

                //创建标签集合行号
                Lines = new int[document.BookmarkManager.Marks.Count];

                //赋值行号
                for (int i = 0; i < document.BookmarkManager.Marks.Count; i++) {
                    // Copies line numbers out of the mark list, because the marks are not kept in
                    // line order.
                    Lines[i] = document.BookmarkManager.Marks[i].LineNumber;
                }

                //对标签行号进行排序
                for (int i = 0; i < Lines.Length - 1; i++) {
                    // Exchange sort into ascending order, for example [7,2,5] becomes [2,5,7]. It
                    // is quadratic, which is fine for a handful of marks.
                    for (int j = i + 1; j < Lines.Length; j++) {
                        if (Lines[i] > Lines[j]) {
                            tmp = Lines[i];
                            Lines[i] = Lines[j];
                            Lines[j] = tmp;
                        }
                    }
                }


                //查找上一个标签
                //确定是否存在
                for (int i = Lines.Length - 1; i > -1; i--) {
                    // Scans from the largest line down and takes the first below the caret. With
                    // marks [2,5,7] and the caret on 4, it goes to 2; with the caret on 1, nothing
                    // is below, so the code after the loop goes to 7.
                    if (Lines[i] < CurLine) {
                        txtCode.ActiveTextAreaControl.Caret.Line = Lines[i];
                        txtCode.Refresh();
                        return;
                    }
                }

                //不存在直接跳转最后一个
                txtCode.ActiveTextAreaControl.Caret.Line = Lines[Lines.Length - 1];
                txtCode.Refresh();
            }catch {
            }
            finally {
            }
        }


        //查找下一个标签  **************************************************************
        private void toolDownLabel_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;

            int CurLine;
            IDocument document;
            int[] Lines;
            int tmp;

            // Mirror of the up search: the nearest bookmark below the caret, wrapping to the
            // top-most one.
            try {
                //获取当前的行号
                CurLine = txtCode.ActiveTextAreaControl.Caret.Line;

                //得到文档
                document = txtCode.ActiveTextAreaControl.Document;

                //检测标签个数
                if (document.BookmarkManager.Marks.Count == 0)
                    return;

                //创建标签集合行号
                Lines = new int[document.BookmarkManager.Marks.Count];

                //赋值行号
                for (int i = 0; i < document.BookmarkManager.Marks.Count; i++) {
                    Lines[i] = document.BookmarkManager.Marks[i].LineNumber;
                }

                //对标签行号进行排序
                for (int i = 0; i < Lines.Length - 1; i++) {
                    for (int j = i + 1; j < Lines.Length; j++) {
                        if (Lines[i] > Lines[j]) {
                            tmp = Lines[i];
                            Lines[i] = Lines[j];
                            Lines[j] = tmp;
                        }
                    }
                }


                //查找下一个标签
                //确定是否存在
                for (int i = 0; i < Lines.Length; i++) {
                    // Takes the first sorted line greater than the caret line. With marks [2,5,7]
                    // and the caret on 5, it goes to 7; with the caret on 7, it wraps to Lines[0],
                    // which is 2.
                    if (Lines[i] > CurLine) {
                        txtCode.ActiveTextAreaControl.Caret.Line = Lines[i];
                        txtCode.Refresh();
                        return;
                    }
                }

                //不存在直接跳转到第一个
                txtCode.ActiveTextAreaControl.Caret.Line = Lines[0];
                txtCode.Refresh();
            }catch {
            }
            finally {
            }
        }

        //删除所有标签  **************************************************************
        private void toolDelLabel_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;

            try {
                // Clears the mark list in place. The refresh then removes the bookmark glyphs from
                // the icon bar.
                txtCode.ActiveTextAreaControl.Document.BookmarkManager.Marks.Clear();
                txtCode.ActiveTextAreaControl.TextArea.Refresh();

                //屏蔽可能产生错误的按键
                toolUpLabel.Enabled = false;
                toolDownLabel.Enabled = false;
                toolDelLabel.Enabled = false;
            }catch {
            }
            finally {
            }
        }

        private void IconBarMargin_MouseDown(AbstractMargin iconBar, Point mousepos, MouseButtons mouseButtons) {
           
        }

        //判断[a-z,A-Z,0-9,]是否合法,以此来确保是否弹出关键字提示
        private bool IsValueName(Int32 KeyValue, bool bFlag) {
            // Tests WinForms Keys values, not characters. 65–90 are Keys.A–Keys.Z whatever the
            // Shift state, 48–57 are the top-row digits, and 92–117 take in NumPad0–NumPad9
            // (96–105) and F1–F6 (112–117). 189 is Keys.OemMinus and counts only when bFlag is
            // true; PreviewKeyDown passes Shift as bFlag, so only Shift+minus (the underscore)
            // qualifies there.
            if ((KeyValue == 189 && bFlag) || //负号
                (KeyValue >= 65 && KeyValue <= 90) ||  //大小写字母
                (KeyValue >= 92 && KeyValue <= 117) ||
                (KeyValue >= 48 && KeyValue <= 57)) {  //数字
                return true;
            }
            return false;
        }


        //判断[a-z,A-Z,0-9,]合法则返回(true)否则返回(false)
        private bool IsValueName(Int32 KeyValue) {
            // Counts the minus/underscore key as part of a name.
            return IsValueName(KeyValue, true);
        }

        //是否是分隔符 +-*/(){}[]'" :;<>?!@#$%^&=\.,`~|
        private bool IsSplitChar(string strChar) {
            // An empty string counts as a separator. GetOffsetChar returns "" past the end of the
            // document, so the caret at the very end counts as a word boundary.
            if (strChar.Length == 0)
                return true;
            // Includes space, CR and LF, so a line start or end also counts as a boundary when the
            // neighbouring character is tested.
            string strSplit = "+-*/(){}[]'\" :;<>?!@#$%^&=\\.,`~|\r\n"; //\r\n不要忘记
            if (strSplit.IndexOf(strChar, 0) > -1)
                return true;

            return false;
        }

        //返回制定偏移的字符
        private string GetOffsetChar(int intOffset) {
            // A negative offset or one past the end makes GetText throw. The caller gets ""
            // instead, which IsSplitChar treats as a boundary.
            try {
                return txtCode.ActiveTextAreaControl.Document.GetText(intOffset, 1);
            }catch {
                return "";
            }
        }

        //处理按键 *******************************************************************
        private void TextArea_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // Runs before KeyDown for the same key. It handles popup navigation and dismissal,
            // then auto-indent. Unlike most handlers, it reports exceptions in a message box.
            try {
                // While the popup is open, any key other than a name key, Down (40), Up (38),
                // Backspace (8) or Enter (13) closes it.
                if (OnlineKey.Visible) {
                    if (!IsValueName(e.KeyValue, e.Shift) && 
                        e.KeyValue != 40 &&
                        e.KeyValue != 38 &&
                        e.KeyValue != 8 &&
                        e.KeyValue != 13) {
                        OnlineKey.Visible = false;
                        // Space also accepts the current selection: InputFlag makes the following
                        // KeyDown replace the typed prefix, and the space itself is then typed
                        // after the inserted word. The return also skips auto-indent for this key.
                        if (e.KeyValue == 32) {
                            InputFlag = true;
                            return;
                        }
                    }

                    //在OnlineKey可见
                    //如果是向下的Delete键

                    if (e.KeyValue == 8) {
                        // Backspace shortens the tracked prefix in step with the editor. Once it
                        // is empty, the popup closes, because there is nothing left to match.
                        if (InputData.Length > 0) {
                            InputData = InputData.Remove(InputData.Length - 1, 1);
                            if (InputData.Length == 0) {
                                OnlineKey.Visible = false;
                            }else {
                                // FindString is a prefix search in the list, so going from "Pri"
                                // to "Pr" selects the first item starting with "Pr". A miss keeps
                                // the previous selection.
                                int iFind = OnlineKey.lstKey.FindString(InputData);
                                if (iFind > -1)
                                    OnlineKey.lstKey.SelectedIndex = iFind;
                            }
                        }
                    }
                    //回车
                    if (e.KeyValue == 13) {
                        // Closes the popup and leaves the insertion to KeyDown, which also
                        // suppresses the newline when an item is selected.
                        OnlineKey.Visible = false;
                        InputFlag = true;
                    }
                    //向下
                    if (e.KeyValue == 40) {
                        // Moves the list selection. The editor still moves its caret down a line
                        // for this key, so InputMoveFlag asks Caret_PositionChanged to put it
                        // back.
                        if (OnlineKey.lstKey.SelectedIndex < (OnlineKey.lstKey.Items.Count - 1))
                            OnlineKey.lstKey.SelectedIndex++;
                        InputMoveFlag = true;
                    }
                    //向上
                    if (e.KeyValue == 38) {
                        // Same as Down, but upward, and it stops at index 0.
                        if (OnlineKey.lstKey.SelectedIndex > 0)
                            OnlineKey.lstKey.SelectedIndex--;
                        InputMoveFlag = true;
                    }
                }  

                //在OnlineKey不公开的情况下执行自动缩进
                if (!OnlineKey.Visible) {
                   //根据空格键来设置是否要设置缩进
                    int intLines=txtCode.ActiveTextAreaControl.Caret.Line;
                    // Reads the whole caret line so the indent of the new line can be worked out
                    // from its leading spaces and its first and last non-blank characters.
                    int intOffset=txtCode.ActiveTextAreaControl.Caret.Offset;
                    String intCharValue = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(intLines));
                    String strTrim=intCharValue.Trim();
                   //是否为空行
                    if (strTrim != string.Empty){
                        //在空行中按回车
                        if (e.KeyValue == 13) {
                            // Enter on a non-blank line. strWord is set below only when one of the
                            // brace branches inserts its own line break.
                            strWord=string.Empty;
                            LineSegment lns=txtCode.ActiveTextAreaControl.Document.GetLineSegment(intLines);
                            //获取最基本的词汇
                            for (int i = 0; i < lns.Length; i++) {
                                // Takes the first non-empty word on the line. A non-empty strWord
                                // is the signal KeyDown uses to swallow the Enter.
                                if (lns.GetWord(i).Word != string.Empty) {
                                    strWord = lns.GetWord(i).Word;
                                    break;
                                }
                            }
                            //得到空行空格数量
                            int iSpaceForLine = 0;
                            // Counts leading spaces only; a tab stops the count. Tabs are
                            // converted to spaces in the editor, so in practice this is the indent
                            // width.
                            for (iSpaceForLine=0;iSpaceForLine<intCharValue.Length;iSpaceForLine++) {
                                if (intCharValue[iSpaceForLine] != ' ') {
                                    break;
                                }
                            }

                            //追加空格
                            string strValue=string.Empty;
                            // Line ends with '{': inserts a break plus one more indent level. With
                            // TabIndent 4, a line "    if (x) {" gives a new line with 8 spaces.
                            // The insert happens at the caret, wherever it is on the line.
                            if (strTrim[strTrim.Length - 1] == '{') {
                                txtCode.ActiveTextAreaControl.TextArea.InsertString("\r\n" +
                                    strValue.PadLeft(txtCode.TabIndent + iSpaceForLine));
                            }else if (strTrim[0] == '}') {
                                if (iSpaceForLine > 0) {
                                    // Line starts with '}': first pulls the brace line itself back
                                    // by up to TabIndent spaces. The removal starts at p, the last
                                    // iRemoveCount spaces of the indent, just before the brace.
                                    int iRemoveCount = txtCode.TabIndent > iSpaceForLine ? iSpaceForLine : txtCode.TabIndent;
                                    // The spaces removed are the last ones of the indent, just before the '}'.
                                    int p = lns.Offset + iSpaceForLine - iRemoveCount;
                                    // Caps the count by the caret's document offset, which only
                                    // matters near the start of the document. For example, "
                                    // }" at offset 100 with TabIndent 4 loses 4 spaces at offsets
                                    // 104–107 and becomes "    }".
                                    if (iRemoveCount > intOffset) {
                                        iRemoveCount = intOffset;
                                    }

                                    if (iRemoveCount > 0) {
                                        txtCode.ActiveTextAreaControl.Document.Replace(p, iRemoveCount, "");
                                    }
                                }
                                // The new line gets the outdented level, at least 0: leading 8
                                // minus TabIndent 4 gives 4 spaces, matching the moved brace.
                                txtCode.ActiveTextAreaControl.TextArea.InsertString("\r\n" + 
                                    strValue.PadLeft(iSpaceForLine - txtCode.TabIndent > 0 ? 
                                    iSpaceForLine - txtCode.TabIndent : 0));
                            }else {
                                // Any other line: no custom break is inserted, so strWord is
                                // cleared and KeyDown lets the Enter through normally.
                                strWord = string.Empty;
                            }
                        }
                        //在空行中按BackWord
                        if (strTrim.Length == 0 && e.KeyValue == 8) {
                            int StartIndent=intOffset - txtCode.TabIndent;
                            int EndIndent = txtCode.TabIndent - 1;
                            if (StartIndent < 0)
                                StartIndent = 0;
                            if (EndIndent > intOffset)
                                EndIndent = intOffset;
                            txtCode.ActiveTextAreaControl.Document.Replace(StartIndent, EndIndent, "");
                        }
                    }

                    //执行空格缩进
                    if (intCharValue == string.Empty || strTrim.Length == 0) {
                        // Space on a blank or whitespace-only line inserts TabIndent−1 spaces, and
                        // the typed space adds the last one. With TabIndent 4, one press gives a
                        // full 4-space indent.
                        if (e.KeyValue == 32) {
                            string strValue = string.Empty;
                            txtCode.ActiveTextAreaControl.TextArea.InsertString(strValue.PadLeft(txtCode.TabIndent - 1));
                        }
                    }
                }
            } catch (Exception e2) {
                // Reports rather than swallows, unlike the toolbar handlers.
                MessageBox.Show(e2.Message.ToString());
            }
        }



        public void TextArea_KeyDown(object sender, KeyEventArgs e) {
            // Swallows the Enter whose line break PreviewKeyDown already inserted after a brace,
            // and resets the marker for the next Enter.
            if (e.KeyValue == 13 && strWord.Length>0) {
                strWord = string.Empty;
                e.SuppressKeyPress = true;
            }
            // Enter that accepted a popup item: suppressing the key stops the accepted word from
            // being followed by a line break. If nothing is selected, the Enter goes through.
            if (e.KeyValue == 13 && InputFlag) {
                txtOutput.Text = strWord;
                if (OnlineKey.lstKey.SelectedIndex > -1) {
                    e.SuppressKeyPress = true;
                }
            }
            try {
                // CurLength is the caret's absolute document offset. CurColumn and CurLine are its
                // position within the line, and all three are recorded as the popup's anchor.
                int CurLength = txtCode.ActiveTextAreaControl.TextArea.Caret.Offset;
                int CurColumn = txtCode.ActiveTextAreaControl.TextArea.Caret.Column;
                int CurLine = txtCode.ActiveTextAreaControl.TextArea.Caret.Line;

                string BackChar = "*";
                string CheckChar = "*";
                //存储输入的字符串
                //如果按下·键
                //并且OnlineKey是不可见的
                if ((e.KeyValue == 190 || ((IsValueName((int)e.KeyCode, e.Shift) && (!OnlineKey.Visible))))) {
                    if (!OnlineKey.Visible) {
                        // Digit keys never open a popup, so typing numbers is not interrupted.
                        if ((int)e.KeyCode < 48 || (int)e.KeyCode > 57) {
                            // toolNew's Enabled state doubles as the switch for suggestions, and
                            // SetEnabled turns it off together with the other controls.
                            if (toolNew.Enabled) {
                                bool flag = false;
                                // Default keywords appear only at the start of a word: the
                                // characters before and after the caret must both be separators,
                                // or the caret must be at column 0. Typing 'P' at "x = |" opens
                                // the popup; typing 'c' after "ab" does not.
                                if (CurColumn > 0) {
                                    if (CurLength > 0) {
                                        BackChar = GetOffsetChar(CurLength - 1); //取得光标前的字符
                                        CheckChar = GetOffsetChar(CurLength);    //取得光标后的字符
                                        if (IsSplitChar(BackChar) && IsSplitChar(CheckChar)) {  //如果符合条件
                                            flag = true;
                                        }
                                    }
                                }else if (CurColumn == 0) {
                                    flag = true;
                                }
                                if (flag) {
                                    // Reloads the full keyword list, replacing any member list
                                    // left from a previous dot. The empty Tag means the accepted
                                    // text gets no prefix.
                                    OnlineKey.lstKey.Items.Clear();
                                    OnlineKey.lstKey.Items.AddRange(DefaultKey);
                                    OnlineKey.lstKey.Tag = "";
                                }
                                if (e.KeyValue == 190) {
                                    // Finds the word ending exactly at the caret column, for
                                    // example "APPName" at columns 0–6 when the caret is at 7, to
                                    // find which object the dot follows.
                                    LineSegment lsSeg = txtCode.ActiveTextAreaControl.Document.GetLineSegment(CurLine);
                                    string strObject = "";
                                    for (int i = 0; i < lsSeg.Length; i++) {
                                        TextWord txtWord = lsSeg.GetWord(i);
                                        if (!txtWord.IsWhiteSpace && txtWord.Length + txtWord.Offset == CurColumn) {
                                            strObject = txtWord.Word;
                                        }
                                    }

                                    flag = false;
                                    // Skips words starting with a digit, so a decimal point such
                                    // as "3." does not open a member list.
                                    if (strObject.Length > 0 && !char.IsNumber(strObject[0])) {
                                        string[] strKeys=GetObjectInfo(strObject);
                                        if (strKeys != null) {
                                            OnlineKey.lstKey.Items.Clear();
                                            OnlineKey.lstKey.Items.AddRange(strKeys);
                                            // The typed dot itself lands in InputData, and
                                            // accepting replaces that whole span. Tag "." puts the
                                            // dot back in front of the chosen member.
                                            OnlineKey.lstKey.Tag = ".";
                                            flag = true;
                                        }
                                    }
                                }
                                if (flag) {
                                    //获得格式坐标服务
                                    Point pt = txtCode.ActiveTextAreaControl.Caret.ScreenPosition;
                                    //获得
                                    Point LocPt = txtCode.PointToScreen(txtCode.Location);

                                    //进行坐标计算
                                    int x = LocPt.X + pt.X;
                                    // Places the popup 20 pixels below the caret, in screen
                                    // coordinates.
                                    int y = txtCode.PointToScreen(txtCode.Location).Y + pt.Y + 20;

                                    //判断超出边界
                                    if (x + OnlineKey.Width > Screen.PrimaryScreen.WorkingArea.Right) {
                                        // Keeps the popup inside the right edge of the primary
                                        // screen's working area.
                                        x = Screen.PrimaryScreen.WorkingArea.Right - OnlineKey.Width;
                                    }
                                    if (y + OnlineKey.Height > Screen.PrimaryScreen.WorkingArea.Bottom) {
                                        // Flips the popup above the caret if it would run off the
                                        // bottom. With y 900, height 200 and bottom 1040, 1100 is
                                        // over the limit, so y becomes 900 − 200 − 20 = 680.
                                        y = y - OnlineKey.Height - 20;
                                    }
                                    //显示OnlineKey
                                    OnlineKey.Visible = true;

                                    //设定未知坐标
                                    OnlineKey.Location = new Point(x, y);

                                    //提升当前Form的焦点
                                    txtCode.Focus();

                                    // Records the anchor before the key's character is inserted.
                                    // InputOffset is where the replacement will start, and
                                    // InputData starts empty so the first character typed is its
                                    // first entry.
                                    InputData = ""; //初始化输出数据
                                    InputLine = CurLine;
                                    InputCol = CurColumn;
                                    InputOffset = CurLength;
                                    InputFlag = false;
                                }
                            }
                        }
                    }
                }

                ///
                /// 处理InputFlag
                ///
                if (InputFlag) {
                    // Set by Enter or Space in PreviewKeyDown. It is reset at once so a single
                    // accept cannot repeat.
                    InputFlag = false;
                    if (OnlineKey.lstKey.SelectedIndex > -1) {
                        // Builds the inserted text as the Tag prefix plus the selected item, for
                        // example "." + "Print" gives ".Print".
                        string str = OnlineKey.lstKey.Tag.ToString() + OnlineKey.lstKey.Text;
                        // Replaces exactly what was typed since the anchor. With InputOffset 50
                        // and InputData ".Pr" (3 characters), offsets 50–52 become ".Print".
                        txtCode.ActiveTextAreaControl.Document.Replace(InputOffset, InputData.Length, str);
                        txtCode.ActiveTextAreaControl.TextArea.Caret.Line = InputLine;
                        // Puts the caret after the inserted text: with InputCol 10 and ".Print",
                        // column 16.
                        txtCode.ActiveTextAreaControl.TextArea.Caret.Column = InputCol + str.Length;
                        txtCode.ActiveTextAreaControl.TextArea.Refresh();
                    }
                    return;
                }
            } catch {
            }
        }

        //当文档正在更改的时候
        //如果OnlineKey可见输入的数据被定位到控件中
        private void Document_DocumentAboutToBeChanged(object sender, DocumentEventArgs e) {
            //如果KeyOnline可见
            if (OnlineKey.Visible) {
                // Fires before each edit while the popup is open and records the inserted text
                // into the tracked prefix.
                InputData += e.Text; //保存输入数据
                // Dots are removed before matching, because after a dot the list holds bare member
                // names. A miss clears the selection, so a later Enter or Space inserts nothing.
                int i = OnlineKey.lstKey.FindString(InputData.Replace(".", ""));
                if (i > -1) {
                    OnlineKey.lstKey.SelectedIndex = i;
                }else {
                    OnlineKey.lstKey.SelectedIndex = -1;
                }
            }
        }

        //当鼠标按下的时候
        private void TextArea_MouseDown(object sender, MouseEventArgs e) {
            OnlineKey.Visible = false;
        }

        //当控制板失去焦点的时候
        private void txtCode_Leave(object sender, EventArgs e) {
            // Keeps the popup when focus moved into the popup itself, so clicking an item does not
            // hide it.
            if (!OnlineKey.Focused)
                OnlineKey.Visible = false;
        }

        //当坐标改变的时候
        private void Caret_PositionChanged(object sender, EventArgs e) {
            try {
                // The caret is zero-based; the status bar shows one-based line and column numbers.
                int iLine = txtCode.ActiveTextAreaControl.Caret.Line + 1;
                int iCol = txtCode.ActiveTextAreaControl.Caret.Column + 1;
                toolXY.Text = "行 " + iLine.ToString() + " 列 " + iCol.ToString();

                //针对向上或向下键移动
                if (InputMoveFlag) {
                    // The flag is cleared before the caret is moved, because moving it raises this
                    // event again. The caret goes back to the anchor line, after the typed prefix:
                    // column InputCol + InputData.Length, for example 10 + 2 = 12.
                    InputMoveFlag = false;
                    txtCode.ActiveTextAreaControl.TextArea.Caret.Line = InputLine;
                    txtCode.ActiveTextAreaControl.TextArea.Caret.Column = InputCol + InputData.Length;
                    txtCode.ActiveTextAreaControl.TextArea.Refresh();
                }
            } catch {
            }
        }

        //当窗体大小发生变化的时候
        private void frmCSharp_SizeChanged(object sender, EventArgs e) {
            // Under Mono the form is scaled inside InitializeComponent, before OnlineKey exists.
            if (OnlineKey != null)
                OnlineKey.Visible = false;
        }

        private enum YFIOsFileType {
            Strategy,
            Driver
        }

        //新建
        private void toolNew_Click(object sender, EventArgs e) {
            // Asks first if the text is dirty. Yes runs Save, and the flag still being set
            // afterwards means the save dialog was cancelled, so the text is kept.
            OnlineKey.Visible = false;
            if (bSaveFlag) {
                DialogResult result = MessageBox.Show("内容已改变，是否保存?", "警告", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                    toolProjectSave_Click(sender, e);

                // Cancel, or Yes followed by a cancelled save, keeps the current text. No discards
                // it.
                if (result == DialogResult.Cancel || (result == DialogResult.Yes && bSaveFlag))
                    return;
            }
            txtCode.Text = string.Empty;
            txtCode.FileName = string.Empty;
            txtOutput.Text = string.Empty;
            txtCode.Refresh();
            // Reset after the text is cleared, so any change event raised by the clearing does not
            // mark the empty document dirty.
            bSaveFlag = false;
            iosFileType = YFIOsFileType.Strategy;
            this.Text = "RenraVik(用户策略) - 未命名";
        }

        //打开 ***************************************************************
        private void toolOpen_Click(object sender, EventArgs e) {
            //当前OnlineKey设置为不可见
            OnlineKey.Visible = false;
            if (bSaveFlag) {
                DialogResult result = MessageBox.Show("内容已改变，是否保存?", "警告", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                    toolProjectSave_Click(sender, e);

                if (result == DialogResult.Cancel || (result == DialogResult.Yes && bSaveFlag))
                    return;
            }
            //设定位可选
            using (OpenFileDialog dlg = new OpenFileDialog()) {
                dlg.Filter = "YFIOs Strategy(*.ioss)|*.ioss";
                dlg.FilterIndex = 0;
                // LoadFile also sets txtCode.FileName, which the title and Save use.
                if (DialogResult.OK == dlg.ShowDialog()) {
                    txtCode.LoadFile(dlg.FileName);
                    bSaveFlag = false;
                }
            }
            // Runs whether or not a file was chosen; after a cancelled dialog the title shows the
            // existing file name.
            iosFileType = YFIOsFileType.Strategy;
            this.Text = "RenraVik(用户策略) - " + txtCode.FileName;
            txtOutput.Text = string.Empty;
        }

        //保存  ***************************************************************
        private void toolProjectSave_Click(object sender, EventArgs e) {
            // Saves in place when the current file exists on disk. Otherwise it prompts, which
            // covers a new document and a file deleted since opening.
            if (iosFileType == YFIOsFileType.Strategy) {
                OnlineKey.Visible = false;
                //检测存在
                if (File.Exists(txtCode.FileName)) {
                    txtCode.SaveFile(txtCode.FileName);
                }else {
                    using (SaveFileDialog dlg = new SaveFileDialog()) {
                        dlg.Filter = "YFIOs Strategy(*.ioss)|*.ioss";
                        dlg.FilterIndex = 0;
                        if (DialogResult.OK == dlg.ShowDialog()) {
                            txtCode.SaveFile(dlg.FileName);
                            // Saved under the new name first, then remembered, so a later Save
                            // writes to it without asking.
                            txtCode.FileName = dlg.FileName;
                        }else {
                            return;
                        }
                    }
                }
                // Reached only after a successful save. A cancelled dialog returns above with the
                // flag still set, which is what New, Open and FormClosing check.
                bSaveFlag = false;
                this.Text = "RenraVik(用户策略) - " + txtCode.FileName;
            }
        }

        private void MenuSaveFileAs_Click(object sender, EventArgs e) {
            if (iosFileType == YFIOsFileType.Strategy) {
                // Always prompts, even when the document already has a file name.
                using (SaveFileDialog dlg = new SaveFileDialog()) {
                    dlg.Filter = "YFIOs Strategy(*.ioss)|*.ioss";
                    dlg.FilterIndex = 0;
                    if (DialogResult.OK == dlg.ShowDialog()) {
                        txtCode.SaveFile(dlg.FileName);
                        txtCode.FileName = dlg.FileName;
                    }else {
                        return;
                    }
                }
                bSaveFlag = false;
                this.Text = "RenraVik(用户策略) - " + txtCode.FileName;
            }
        }

        //当编辑发生改变时
        private void Document_DocumentChanged(object sender, DocumentEventArgs e) {
            // Any edit marks the document dirty and syncs the undo and redo buttons and menu items
            // with the undo stack. It also clears the yellow error lines from the last Build, so
            // they vanish on the first edit.
            bSaveFlag = true;
            //恢复
            toolProjectResume.Enabled = txtCode.ActiveTextAreaControl.Document.UndoStack.CanUndo;
            //反操作
            toolProjectRedo.Enabled = txtCode.ActiveTextAreaControl.Document.UndoStack.CanRedo;

            mnuProjectRedo.Enabled = toolProjectRedo.Enabled;
            mnuProjectResume.Enabled = toolProjectResume.Enabled;

            //清除编辑位置
            txtCode.ActiveTextAreaControl.Document.CustomLineManager.Clear();
        }

        //关闭窗体时发生保存
        private void frmCSharp_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            OnlineKey.Visible = false;
            if (bSaveFlag) {
                DialogResult result = MessageBox.Show("内容已改变，是否保存?", "警告", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes) {
                    toolProjectSave_Click(sender, e);
                }
                // Cancel, or a cancelled save, keeps the form open.
                if (result == DialogResult.Cancel || (result == DialogResult.Yes && bSaveFlag)) {
                    // Setting Cancel keeps the form open. A No answer lets it close without
                    // saving.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Set by the constructor to whichever of the two compiler paths exists.
        /// </summary>
        private string CSCFile = "";
        /// <summary>
        /// A connection string named "CSC" in the application config overrides the default .NET 4
        /// compiler path.
        /// </summary>
        private string CSCFile4 = System.Configuration.ConfigurationManager.ConnectionStrings["CSC"] != null ? System.Configuration.ConfigurationManager.ConnectionStrings["CSC"].ConnectionString : @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\csc.exe";
        /// <summary>
        /// Fallback used only when the v4 or configured path is missing.
        /// </summary>
        private string CSCFile2 = @"C:\Windows\Microsoft.NET\Framework\v2.0.50727\csc.exe";
        //编译策略的代码
        private const string Strategy_Top =
            "using System;\r\n" +
            "using System.Threading;\r\n" +
            "using System.Collections;\r\n" +
            "using System.Reflection;\r\n" +
            "using JaldeDor.Utility;\r\n" +
            "[assembly: AssemblyVersion(\"1.0.0.0\")]\r\n" +
            "namespace JaldeDor\r\n" +
            "{\r\n" +
            "    public class %YFUserStrategy% : MarshalByRefObject, IStrategy\r\n" +
            "    {\r\n" +
            "        public string Name = \"%YFUserStrategy%\";\r\n" +
            "        public StrategyInfo GetStrategyInfo()\r\n" +
            "        {\r\n" +
            "            StrategyInfo info = new StrategyInfo();\r\n" +
            "            info.Name = Name;\r\n" +
            "            info.ConfigSize = 0;\r\n" +
            "            return info;\r\n" +
            "        }\r\n" +
            "        public int OnLoad(IOperate op, object arg)\r\n" +
            "        {\r\n" +
            "            op.Print(MessageType.Debug, \"OnInit\", Name);\r\n" +
            "            return 0;\r\n" +
            "        }\r\n" +
            "        public int OnRun(IOperate op, StrategyMode mode, object arg)\r\n" +
            "        {\r\n";

        /// <summary>
        /// Closes the OnRun body opened at the end of Strategy_Top with return 0. It then adds
        /// OnUnload and two BCD helpers that script code can call: B2BCD(42) returns 0x42, and
        /// BCD2B(0x42) returns 42.
        /// </summary>
        public const string Strategy_Bottom_1 =
            "\r\n" +
            "            return 0;\r\n" +
            "        }\r\n" +
            "        public int OnUnload(IOperate op, object arg)\r\n" +
            "        {\r\n" +
            "            return 0;\r\n" +
            "        }\r\n" +
            "        private byte B2BCD(byte value)\r\n" +
            "        {\r\n" +
            "            byte H = (byte)(value / 10);\r\n" +
            "            byte L = (byte)(value % 10);\r\n" +
            "            return (byte)((H << 4) | L);\r\n" +
            "        }\r\n" +
            "        private byte BCD2B(byte value)\r\n" +
            "        {\r\n" +
            "           byte H = (byte)((value >> 4) & 0xF);\r\n" +
            "           byte L = (byte)(value & 0xF);\r\n" +
            "           return (byte)(H * 10 + L);\r\n" +
            "        }\r\n";
        /// <summary>
        /// Closes the class and namespace. Build puts the script's '#' header lines between
        /// Bottom_1 and this part, so they are compiled as class members.
        /// </summary>
        public const string Strategy_Bottom_2 = 
            "    }\r\n" +
            "}\r\n";

        /// <summary>
        /// Opens the wizard modally; nothing it returns is used here.
        /// </summary>
        private void tsmModbusDriver_Click(object sender, EventArgs e) {
            frmModbusDriver frm = new frmModbusDriver();
            frm.ShowDialog();
        }

        private void tsmSR188Driver_Click(object sender, EventArgs e) {
            frmSR188Driver frm = new frmSR188Driver();
            frm.ShowDialog();
        }

        //减少缩进--------------------------------------------------------
        private void toolIndent1_Click(object sender, EventArgs e) {
            // Outdents the selected lines, or the caret line, by rebuilding their text and pasting
            // it over a whole-line selection. The clipboard ends up holding the pasted text.
            OnlineKey.Visible = false;
            //减少缩进
            try {
                //修改代码的缩进
                Point StartPt, EndPt;
                string sText = "";
                //处理选定区域
                if (txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection.Count > 0) {
                    ISelection iSelection = txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0];
                    //修改缩进
                    StartPt = iSelection.StartPosition;
                    EndPt = iSelection.EndPosition;

                    // Widens the selection to whole lines: column 0 on the first line, and column
                    // 1024 as the end of the last line.
                    StartPt.X = 0;
                    EndPt.X = 1024;

                    for (int i = StartPt.Y; i < (EndPt.Y + 1); i++) {

                        String sa = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(i));
                        String saClone = sa;
                        // Removes up to TabIndent leading spaces. The index guard stops at
                        // TabIndent or the original length, so "      x" becomes "  x" with
                        // TabIndent 4, and an all-space line shorter than the indent just empties.
                        for (int j = 0; j < sa.Length; j++) {
                            //查找前部分非空格字符
                            if (j >= txtCode.TabIndent)
                                break;

                            if (saClone[0] == ' ' ) {
                                saClone = saClone.Remove(0, 1);
                            }
                        }
                        sText += saClone;

                        // Joins the rebuilt lines with CRLF, with no break after the last, so the
                        // paste keeps the line count.
                        if (i < EndPt.Y)
                            sText += "\r\n";
                    }
                }else {
                    //获取当前行
                    int CurLine = txtCode.ActiveTextAreaControl.Caret.Line;
                    String sa = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(CurLine));
                    String saClone = sa;
                    //修改前置符
                    for (int j = 0; j < sa.Length; j++) {
                        if (j >= txtCode.TabIndent)
                            break;

                        if (saClone[0] == ' ') {
                            saClone = saClone.Remove(0, 1);
                        }
                    }
                    sText = saClone;

                    //获得指定行的内容
                    StartPt = new Point(0, CurLine);
                    EndPt = new Point(1024, CurLine);
                }
                //设定选择集合
                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);

                //开始粘贴
                Clipboard.Clear();
                // The paste is the edit that replaces the selection, which also makes it a single
                // undo step in the document.
                Clipboard.SetText(sText);

                //调用替换
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(sender, e);

                // Reselects the same whole-line range so repeated clicks keep acting on the same
                // lines.
                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);

            }catch {
            }
            finally {
            }
        }

        //增加缩进 --------------------------------------------------------
        private void toolIndent2_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            //增加缩进
            try {
                //修改代码的缩进
                Point StartPt, EndPt;
                string sText = "";
                string sSpace = "";
                // One indent unit of spaces, TabIndent wide.
                sSpace = sSpace.PadLeft(txtCode.TabIndent);

                //处理选定区域
                if (txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection.Count > 0) {
                    ISelection iSelection = txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0];
                    //修改缩进
                    StartPt = iSelection.StartPosition;
                    EndPt = iSelection.EndPosition;

                    StartPt.X = 0;
                    EndPt.X = 1024;

                    for (int i = StartPt.Y; i < (EndPt.Y + 1); i++) {
                        // Prefixes each selected line with one indent unit and joins them the same
                        // way as the outdent.
                        sText = sText + sSpace + txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(i));

                        if (i < EndPt.Y)
                            sText += "\r\n";
                    }
                }else {
                    //获取当前行
                    int CurLine = txtCode.ActiveTextAreaControl.Caret.Line;
                    sText = sSpace + txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(CurLine));
                    //获得指定行的内容
                    StartPt = new Point(0, CurLine);
                    EndPt = new Point(1024, CurLine);
                }
                //设定选择集合
                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);

                //开始粘贴
                Clipboard.Clear();
                Clipboard.SetText(sText);

                //调用替换
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(sender, e);

                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);
                
            }catch {
            }
            finally {
            }
        }

        //注释选定行 ---------------------------------------------------------
        private void toolinject1_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            //选定行的注释
            try {
                Point StartPt, EndPt;
                string sText = "";
                //处理选定区域
                if (txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection.Count > 0) {
                    ISelection iSelection = txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0];
                    //修改缩进
                    StartPt = iSelection.StartPosition;
                    EndPt = iSelection.EndPosition;

                    StartPt.X = 0;
                    EndPt.X = 1024;

                    for (int i = StartPt.Y; i < (EndPt.Y + 1); i++) {
                        // Puts "//" at column 0, before any indent, so "    x;" becomes "//
                        // x;".
                        sText = sText + "//" + txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(i));

                        if (i < EndPt.Y)
                            sText += "\r\n";
                    }
                }else {

                    //获取当前行
                    int CurLine = txtCode.ActiveTextAreaControl.Caret.Line;
                    sText = "//" + txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(CurLine));
                    //获得指定行的内容
                    StartPt = new Point(0, CurLine);
                    EndPt = new Point(1024, CurLine);
                }
                //设定选择集合
                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);

                //开始粘贴
                Clipboard.Clear();
                Clipboard.SetText(sText);

                //调用替换
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(sender, e);

                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);
            }catch {
            }
            finally {
            }
        }

        //取消选定行的注释 --------------------------------------------------
        private void toolinject2_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            //选定行的注释
            try {
                Point StartPt, EndPt;
                string sText = "";
                //处理选定区域
                if (txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection.Count > 0) {
                    ISelection iSelection = txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SelectionCollection[0];
                    //修改缩进
                    StartPt = iSelection.StartPosition;
                    EndPt = iSelection.EndPosition;

                    StartPt.X = 0;
                    EndPt.X = 1024;

                    for (int i = StartPt.Y; i < (EndPt.Y + 1); i++) {
                        string sa = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(i));
                        // Only lines whose first non-space characters are "//" change. A line like
                        // "x; // note" contains "//" later on and is left as it is. Substring(0,
                        // 2) cannot fail here, because the trimmed text still contains the "//".
                        if (sa.IndexOf("//") > -1) {
                            string sb = sa.TrimStart(' ');
                            if (sb.Substring(0, 2) == "//") {
                                sb = sb.Remove(0, 2);
                                // Removes the slashes and right-pads back to the original width
                                // minus 2. "//    x;" returns to "    x;", and "    // x;" (9
                                // characters) becomes "     x;" (7).
                                sa = sb.PadLeft(sa.Length - 2, ' ');
                            }
                        }

                        sText += sa;
                        if (i < EndPt.Y)
                            sText += "\r\n";
                    }

                }else {
                    //获取当前行
                    int CurLine = txtCode.ActiveTextAreaControl.Caret.Line;
                    string sa = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(CurLine));
                    if (sa.IndexOf("//") > -1) {
                        string sb = sa.TrimStart(' ');
                        if (sb.Substring(0, 2) == "//") {
                            sb = sb.Remove(0, 2);
                            sa = sb.PadLeft(sa.Length - 2, ' ');
                        }
                    }
                    sText = sa;
                    //获得指定行的内容
                    StartPt = new Point(0, CurLine);
                    EndPt = new Point(1024, CurLine);
                }
                //设定选择集合
                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);

                //开始粘贴
                Clipboard.Clear();
                Clipboard.SetText(sText);

                //调用替换
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(sender, e);

                txtCode.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(StartPt, EndPt);
            }catch {
            }
            finally {
            }
        }

        //恢复 ***************************************************************
        private void toolProjectResume_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            try {
                // Undo changes the document, so DocumentChanged refreshes the undo and redo button
                // states.
                txtCode.ActiveTextAreaControl.Document.UndoStack.Undo();
                txtCode.ActiveTextAreaControl.Refresh();
            }catch {
            }
            finally {
            }
        }

        //反操作 *************************************************************
        private void toolProjectRedo_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            try {
                txtCode.ActiveTextAreaControl.Document.UndoStack.Redo();
                txtCode.ActiveTextAreaControl.Refresh();
            }catch {
            }
            finally {
            }
        }

        //剪切 ***************************************************************
        private void toolMetaCut_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            try {
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(sender, e);
            }catch {
            }
            finally {
            }
        }

        //拷贝 ***************************************************************
        private void toolMetaCopy_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            try {
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(sender, e);
            }catch {
            }
            finally {
            }
        }

        //拷贝覆盖 ************************************************************
        private void toolMetaPlaster_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            try {
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(sender, e);
            }catch {
            }
            finally {
            }
        }

        //删除 *****************************************************************
        private void toolMetaDelete_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            try {
                // Deletes the selection through the editor's clipboard handler. The menu item
                // bound here has the Delete key as its shortcut.
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.Delete(sender, e);
            }catch {
            }
            finally {
            }
        }

        //全选 ** **************************************************************
        private void MenuMetaAll_Click(object sender, EventArgs e) {
            try {
                txtCode.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(sender, e);
            }catch {
            }
            finally {
            }
        }

        //推出 ** **************************************************************
        private void MenuExit_Click(object sender, EventArgs e) {
            // Close raises FormClosing, which asks to save dirty text.
            Close();
        }

        //关于 ******************************************************************
        private void MenuAbout_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
            string text = ""; ;
            {
                text = "Name:RenraVik" + "\r\n" +
                    "Ver:" + Application.ProductVersion.ToString() + "\r\n" +
                    "Author:JaldeDor" + "\r\n";
            }
            MessageBox.Show(text, "About");
        }

        //帮助 ******************************************************************
        private void MenuHelp_Click(object sender, EventArgs e) {
            OnlineKey.Visible = false;
        }

        //设置各菜单的状态
        private void SetEnabled(bool Flag) {
            // Switches the editing controls, menus and command tree together. toolNew's state also
            // decides whether KeyDown may open the popup.
            toolNew.Enabled = Flag;
            toolOpen.Enabled = Flag;
            toolProjectSave.Enabled = Flag;
            toolMetaCut.Enabled = Flag;
            toolMetaCopy.Enabled = Flag;
            toolMetaPlaster.Enabled = Flag;
            toolMetaDelete.Enabled = Flag;
            toolProjectResume.Enabled = Flag;
            toolProjectRedo.Enabled = Flag;

            MenuFile.Enabled = Flag;
            MenuEdit.Enabled = Flag;
            MenuRuns.Enabled = Flag;
            MenuHelp.Enabled = Flag;

            tvCommand.Enabled = Flag;

            toolinject1.Enabled = Flag;
            toolinject2.Enabled = Flag;
            toolIndent1.Enabled = Flag;
            toolIndent2.Enabled = Flag;
        }

        //当窗体关闭的时候
        //退出应用程序
        private void frmCSharp_FormClosed(object sender, FormClosedEventArgs e) {
            // Closing this form ends the application.
            Application.Exit();
        }



        //初始化文本编辑器
        private void InitTextEditor() {
            // Created before any handler uses it. Most handlers dereference OnlineKey without a
            // null check.
            OnlineKey = new frmOnlineKey(this);

            //获得编辑器的着色方案
            txtCode.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
            //基础编辑属性
            txtCode.Encoding = Encoding.Default;
            // These settings override the designer's ShowSpaces, ShowTabs, ShowEOLMarkers and
            // ShowVRuler values of true.
            txtCode.ShowInvalidLines = false;
            txtCode.ShowHRuler = false;
            txtCode.ShowMatchingBracket = false;
            txtCode.ShowVRuler = false;
            txtCode.ShowSpaces = false;
            txtCode.ShowEOLMarkers = false;
            txtCode.ShowTabs = false;
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.IsIconBarVisible = true;
            txtCode.ShowLineNumbers = true;
            // Custom lines must be enabled for the yellow error lines that Build adds through
            // CustomLineManager.
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.UseCustomLine = true;
            // Tabs become spaces, which auto-indent and the outdent tool rely on, since they count
            // and remove spaces only.
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.ConvertTabsToSpaces = true;
            txtCode.ActiveTextAreaControl.Document.TextEditorProperties.LineViewerStyle = LineViewerStyle.None;
            //为这个控件p添加事件
            txtCode.ActiveTextAreaControl.Caret.PositionChanged += new EventHandler(Caret_PositionChanged);
            // DocumentChanged drives the dirty flag and the undo and redo button states.
            txtCode.ActiveTextAreaControl.Document.DocumentChanged += new DocumentEventHandler(Document_DocumentChanged);
            // PreviewKeyDown fires before KeyDown for each key, so navigation, dismissal and brace
            // indentation run before popup opening and acceptance.
            txtCode.ActiveTextAreaControl.TextArea.PreviewKeyDown += new PreviewKeyDownEventHandler(TextArea_PreviewKeyDown);
            txtCode.ActiveTextAreaControl.TextArea.KeyDown += new KeyEventHandler(TextArea_KeyDown);
            txtCode.ActiveTextAreaControl.TextArea.MouseDown += new MouseEventHandler(TextArea_MouseDown);
            // Fires before each edit is applied. While the popup is open, it is how typed text
            // reaches InputData.
            txtCode.ActiveTextAreaControl.Document.DocumentAboutToBeChanged += new DocumentEventHandler(Document_DocumentAboutToBeChanged);
            //当TextArea区域中按鼠标右键时弹出的菜单
            txtCode.ActiveTextAreaControl.TextArea.ContextMenuStrip = txtCodeMenu;
        }

        //启动系统软件，并读入IOS功能代码信息
        private void InitCSharpInfo() {
            //关键字的排序形式
            OnlineKey.lstKey.Sorted = true;

            //配置文件路径
            string configFile = System.Windows.Forms.Application.StartupPath + "\\CSharpConfig.xml";
            //检测配置文件的存在
            if (File.Exists(configFile)) {
                // Replaces the default configuration with the XML content when the file exists.
                csConfig = CSharpConfig.XMLDeserialize(configFile);
            }
            //如果初始化文件不存在
            if (csConfig == null) {
                // Without a configuration, the tree and keyword list stay empty and DefaultKey
                // stays null.
                MessageBox.Show("CSharpConfig.xml文件丢失!", "RenraVik", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            //初始化函数列表
            tvCommand.BeginUpdate();
            tvCommand.Nodes.Clear();

            //指令集
            TreeNode parent = tvCommand.Nodes.Add("YFIOs", "YFIOs指令集", 1, 1);
            for (int i = 0; i < csConfig.Item.Count; i++) {
                // One group node per configuration item, under a root that uses image 1. Group
                // keys are zero-padded, so item 3 gets key "item03" and its command 12 gets
                // "cmd0312".
                TreeNode node = parent.Nodes.Add("item" + i.ToString("D2"), csConfig.Item[i].Name, 2, 2);
                for (int j = 0; j < csConfig.Item[i].Commands.Count; j++) {
                    node.Nodes.Add("cmd" + i.ToString("D2") + j.ToString("D2"), csConfig.Item[i].Commands[j].Name, 5, 5);
                    // Commands that also appear in a member list are left out of the top-level
                    // keywords, so they are offered only after a dot.
                    if (!IsClassProperty(csConfig.Item[i].Commands[j].Name)) {
                        OnlineKey.lstKey.Items.Add(csConfig.Item[i].Commands[j].Name);
                    }
                }
            }
            // Expanding everything and then collapsing each group leaves the root open with its
            // groups closed.
            parent.ExpandAll();
            for (int i = 0; i < parent.Nodes.Count; i++) {
                parent.Nodes[i].Collapse();
            }

            tvCommand.EndUpdate();

            //写入默认关键字
            OnlineKey.lstKey.Items.Add("a");
            // Fixed short names join the top-level keywords. The list is sorted, so insertion
            // order does not matter.
            OnlineKey.lstKey.Items.Add("b");
            OnlineKey.lstKey.Items.Add("c");
            OnlineKey.lstKey.Items.Add("i");
            OnlineKey.lstKey.Items.Add("j");
            OnlineKey.lstKey.Items.Add("x");
            OnlineKey.lstKey.Items.Add("y");
            OnlineKey.lstKey.Items.Add("s");

            //特殊函数
            if (csConfig.ClassKeys != null) {
                // Class names join the keywords, and a dot after one of them shows that class's
                // member list.
                for (int i = 0; i < csConfig.ClassKeys.Count; i++) {
                    OnlineKey.lstKey.Items.Add(csConfig.ClassKeys[i].Name);
                }
            }

            //增加方法名
            OnlineKey.lstKey.Items.AddRange(IOName);

            // Copied last, after every add, so DefaultKey holds the complete sorted list that
            // popups reload.
            DefaultKey=new string[OnlineKey.lstKey.Items.Count];
            OnlineKey.lstKey.Items.CopyTo(DefaultKey,0);
        }

        //获取并初始化当前file的对象属性
        private string[] GetObjectInfo(string strObject) {
            //检测对象是否是没有属性的数据对象
            int i;
            // Lookup order: class names first, then IOName, then a string declaration in the text,
            // and otherwise the numeric member list.
            for (i = 0; i < csConfig.ClassKeys.Count; i++) {
                if (strObject == csConfig.ClassKeys[i].Name) {
                    return csConfig.ClassKeys[i].Keys;
                }
            }
            //检测IO数据
            if(IOName!=null){
                // Any name in IOName gets the shared IoKeys member list.
                for (i = 0; i < IOName.Length; i++) {
                    if (IOName[i] == strObject) {
                        return csConfig.IoKeys.Keys;
                    }
                }
            }
            //检测字符串
            string strLine=string.Empty;
            string strTrim = string.Empty;
            int iRows = InputLine > 0 ? InputLine : txtCode.ActiveTextAreaControl.Document.TotalNumberOfLines;
            for (int j = 0; j < iRows; j++) {
                strLine = txtCode.ActiveTextAreaControl.Document.GetText(txtCode.ActiveTextAreaControl.Document.GetLineSegment(j));
                strTrim = strLine.Trim();
                if(strTrim.Length>0){
                    // Matches a declaration at the start of a trimmed line: for "msg", the line
                    // "string msg = ..." matches, so msg gets the string member list.
                    Match m = Regex.Match(strTrim, "^string +"+strObject);
                    if (m.Success) {
                        return csConfig.StringKeys.Keys;
                    }
                }
            }
            // Fallback for any other name, so the caller gets the numeric member list unless an
            // earlier rule matched.
            return csConfig.ValueKeys.Keys;
        }

        //添加系统指令集每条指令(是否是已定义的属性)
        private bool IsClassProperty(string name) {
            //添加类指令
            for (int i = 0; i < csConfig.ClassKeys.Count; i++) {
                // True when the name is a member of any class. The string, IO and value lists
                // below are checked the same way.
                for (int j = 0; j < csConfig.ClassKeys[i].Keys.Length; j++) {
                    if (name == csConfig.ClassKeys[i].Keys[j]) {
                        return true;
                    }
                }
            }
            //添加字符串类指令
            for (int i = 0; i < csConfig.StringKeys.Keys.Length; i++) {
                if (csConfig.StringKeys.Keys[i] == name) {
                    return true;
                }
            }
            //添加参数集合
            for (int i = 0; i < csConfig.IoKeys.Keys.Length; i++) {
                if (csConfig.IoKeys.Keys[i] == name) {
                    return true;
                }
            }
            //添加数值类指令
            for (int i = 0; i < csConfig.ValueKeys.Keys.Length; i++) {
                if (csConfig.ValueKeys.Keys[i] == name) {
                    return true;
                }
            }
            // Names found in no member list go into the top-level popup keywords.
            return false;
        }

        //开始编译========================================================= 
        private void Build(string fileName){
            //清除前次编译的行数
            txtCode.ActiveTextAreaControl.Document.CustomLineManager.Clear();
            // Clears the error highlights of the previous build before compiling.
            txtCode.Refresh();

            string strCode = txtCode.Text;
            // An empty editor compiles nothing and leaves the previous output in place.
            if (strCode.Length == 0)
                return;

            txtOutput.Text = "";
            string strLine;
            string strCs = "";
            string strCmt = "";
            //去除标题部分
            string[] strCodes = strCode.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            // Counts the header lines, leading blank lines and '#' lines, which are kept out of
            // the OnRun body and later offset the line mapping.
            int WordIndex = 0;
            int i;
            // The first non-blank line that does not start with '#' ends the header. Lines "#a",
            // "" and "int x=0;" give WordIndex 2 and strCmt "a".
            for (i = 0; i < strCodes.Length; i++) {  
                strLine = strCodes[i].Trim();
                if (strLine.Length > 0 && strLine[0]!='#') {
                    break;
                }else if (strLine.Length == 0 || (strLine.Length > 0 && strLine[0]=='#')) {
                    if (strLine.Length > 0) {
                        // The header text is kept without its '#'.
                        strCmt = strCmt + strLine.Substring(1) + "\r\n";
                    }
                    WordIndex++;
                }else if (WordIndex > 0) {
                    break;
                }
            }
            //除去首部的注释，取脚本部分
            int j;
            // The rest of the script, rejoined with CRLF, becomes the body of OnRun.
            for (j = WordIndex; j < strCodes.Length; j++) {
                strCs = strCs + strCodes[j] + "\r\n";
            }
            //=========拼接 =========
            //添加第一部分
            string strYFUserStrategy = Strategy_Top.Replace("%YFUserStrategy%", fileName);
            // The class name comes from the file name. toolBuild checks that it is a valid
            // identifier before calling here.
            strCode = strYFUserStrategy + strCs + Strategy_Bottom_1;
            if (strCmt.Length > 0){
                // Header text goes after Bottom_1, inside the class but outside any method.
                strCode = strCode + strCmt + "\r\n";
            }
            //=代码结果
            strCode += Strategy_Bottom_2;



            //创建namespace类表
            string strCsFile = Application.StartupPath + "\\Build\\Strategy.cs";
            //是否存在
            if (File.Exists(strCsFile)) {
                // The previous generated source is deleted before the new one is written. The
                // Build folder under the startup path must exist for the write to succeed.
                System.IO.File.Delete(strCsFile);
            }

            // StreamWriter writes UTF-8 by default. The file is closed before csc runs so the
            // compiler can read it.
            TextWriter tw = new StreamWriter(strCsFile);
            tw.Write(strCode);
            tw.Close();
            //编译函数
            Application.DoEvents();

            // The same Process object is reused for MetaDataProcessor below, with the same
            // redirect settings.
            Process p = new Process();
            string CurDir = Directory.GetCurrentDirectory();
            // Switches to the Build folder so the relative /r, /out and source names resolve
            // there. The previous directory is restored at the end.
            Directory.SetCurrentDirectory(Application.StartupPath + "\\Build\\");
            p.StartInfo.FileName = CSCFile;
            // /nostdlib with an explicit mscorlib reference, plus the two support DLLs from the
            // Build folder. The output is always YFUserStrategy.dll, which the post-processor step
            // reads.
            p.StartInfo.Arguments = "/nologo /nostdlib /debug /r:mscorlib.dll;JaldeDor.IOI.dll;JaldeDor.Utility.dll  /target:library /out:YFUserStrategy.dll Strategy.cs";
            p.StartInfo.ErrorDialog = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            // Redirecting output requires UseShellExecute to be false.
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.Start();

            int iErr = 0;
            int iWarn = 0;
            //等待进程退出
            Cursor OldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor; //设置鼠标等待状态
            //捕获结果错误信息
            string strErr = p.StandardError.ReadToEnd() + p.StandardOutput.ReadToEnd();
            // Both streams have been read to the end before waiting, so the compiler is never left
            // blocked on a full pipe.
            p.WaitForExit();
            this.Cursor = OldCursor;

            //如果有编译输出
            //添加爆红功能
            if (strErr.Length > 0) {
                //初始化Asc重复行数
                string[] RawLines = txtCode.Text.Split(new char[]{(char)13});
                // Splits the editor text on CR to count its lines, which are the valid range for
                // mapped line numbers.
                int RawLinesCount = RawLines.Length;
                string StrapBegin = Strategy_Top;

                int cCodeLines = StrapBegin.Split(new char[] {(char)13}).Length - WordIndex;

                //=去掉前面的标题
                strErr = Regex.Replace(strErr, @"Strategy.cs*\(([^).]*)\)", "行号$1");
                // The previous replace turned "Strategy.cs(30,5)" into "行号30,5". This one removes
                // the column, giving "行号30:", so each location is the two-character marker, a line
                // number and a colon.
                strErr = Regex.Replace(strErr, @", *\d+:", ":");
                //需要获得第一个行数位置
                int CurrentError = strErr.IndexOf("行号");
                // IndexOfStart is where the last location's colon was. The text after it, up to
                // the next marker, is that location's message.
                int IndexOfColon = 0;
                int IndexOfStart = 0; //True结果起始位置
                int PreLine = 0;      //前部份行数
                int CurLine = 0;      //后部行数
                //存储最后信息
                // Messages before the first line number (a missing reference, say) carry no line:
                // they are shown as they are and counted.
                string LastMessage = CurrentError < 0 ? strErr : strErr.Substring(0, CurrentError);
                // A message before the first location counts as one error if it contains "error ".
                if (LastMessage.IndexOf("error ") >= 0) {
                    iErr++;
                }
                //循环过程
                while (CurrentError >= 0) {
                    //计算实际行数
                    IndexOfColon = strErr.IndexOf(":", CurrentError + 2);
                    // Parses the number between the two-character marker and the colon, then
                    // applies the template offset.
                    CurLine = int.Parse(strErr.Substring(CurrentError + 2, IndexOfColon - CurrentError - 2)) - (cCodeLines - 1);

                    //判断CurLine是否小于0
                    if (CurLine < 1) {
                        // Lines in the template before the script clamp to the first editor line.
                        CurLine = 1;
                    }

                    //判断CurLine是否大于总行数
                    if (CurLine > RawLinesCount) {
                        // Lines past the script, in the template's closing part, clamp to the last
                        // editor line.
                        CurLine = RawLinesCount;
                    }

                    //检测LastMessage是否有值
                    if (LastMessage.Length == 0) {
                        //发生在行首,检测当前是否在代码区
                        if (CurLine >= 1 && CurLine <= RawLinesCount) {
                            // When nothing came before the first location, the output starts with
                            // its mapped label.
                            LastMessage = "行号" + CurLine.ToString() + ":";
                        }
                    }else {
                        //发生在信息首,检测当前是否在代码区
                        if (PreLine >= 1 && PreLine <= RawLinesCount) {
                            //截去信息
                            string strExtendA = strErr.Substring(IndexOfStart + 1, CurrentError - IndexOfStart - 1);
                            //记录参数
                            LastMessage += strExtendA;
                            // The text between the previous location's colon and this marker is
                            // that location's message. It is added to the output and counted as a
                            // warning or an error.
                            if (strExtendA.IndexOf(" warning ") >= 0) {
                                iWarn++;
                            }
                            if (strExtendA.IndexOf(" error ") >= 0) {
                                iErr++;
                            }
                        }
                        
                        //检测当前的错误输出
                        if (CurLine >= 1 && CurLine <= RawLinesCount) {
                            // Rewrites the location with the mapped editor line number in place of
                            // the compiler's.
                            LastMessage += "行号" + CurLine.ToString() + ":";
                        }
                    }

                    //发生在代码区
                    if (CurLine > 0 && CurLine <= txtCode.ActiveTextAreaControl.Document.TotalNumberOfLines) {
                        // Moves the caret to each mapped line, so it ends on the last reported
                        // one.
                        txtCode.ActiveTextAreaControl.Caret.Line = CurLine - 1;
                        txtCode.ActiveTextAreaControl.Caret.Column = 0;
                        // Marks the line in yellow. The next build and any edit clear these marks.
                        txtCode.ActiveTextAreaControl.Document.CustomLineManager.AddCustomLine(CurLine - 1, Color.Yellow, false);
                        txtCode.Refresh();
                    }

                    //跳转到下一行
                    CurrentError = strErr.IndexOf("行号", IndexOfColon);
                    // The next search starts after this colon. PreLine keeps the mapped line that
                    // the upcoming message text belongs to.
                    IndexOfStart = IndexOfColon;
                    PreLine = CurLine;
                }
                //增加最后信息
                if (CurLine >= 1 && CurLine <= RawLinesCount && strErr.Length > IndexOfStart + 1) {
                    // The text after the last location's colon is the final message. It is counted
                    // the same way as the others.
                    string strExtendB = strErr.Substring(IndexOfStart + 1);
                    LastMessage += strExtendB;
                    if (strExtendB.IndexOf(" warning ") >= 0) {
                        iWarn++;
                    }
                    if (strExtendB.IndexOf(" error ") >= 0) {
                        iErr++;
                    }
                }
                // Replaces the output with the rewritten compiler messages.
                txtOutput.Text = LastMessage + "\r\n";

            }
            // Warnings alone still go on to the post-processing step; any counted error skips it.
            if (iErr == 0) {

                //获取MetaDataProcessor.exe结果
                p.StartInfo.FileName = Application.StartupPath + "\\Build\\MetaDataProcessor.exe";

                // Reached when the compile counted no error (warnings alone still build the .pe).
                // The .pe file goes next to the .ioss, and only the all-lowercase and
                // all-uppercase extensions are replaced.
                string FileName = txtCode.FileName.Replace(".ioss", ".pe").Replace(".IOSS", ".pe");
                // Reads YFUserStrategy.dll from the Build folder, which is still the current
                // directory, and writes the .pe next to the .ioss.
                p.StartInfo.Arguments = "-parse YFUserStrategy.dll -endian le -minimize -compile \"" + FileName + "\"";
                p.Start();
                //等待进程退出
                OldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor; //设置鼠标等待状态
                //捕获结果错误信息
                strErr = p.StandardOutput.ReadToEnd();
                // Only standard output is read from this tool, and it is appended after the
                // compiler messages.
                p.WaitForExit();
                this.Cursor = OldCursor;

                //添加错误信息
                if (strErr.Length > 0) {
                    txtOutput.Text += strErr + "\r\n";
                }
            }

            // Restores the working directory saved before the compile.
            Directory.SetCurrentDirectory(CurDir);
            // Always appends the warning and error counts.
            txtOutput.Text += "warning: " + iWarn + " error: " + iErr + "\r\n";
            // The finished message follows whenever no error was counted.
            if (iErr == 0 || txtOutput.Text.Length==0) {
                txtOutput.Text += "编译完毕\r\n";
            }
            
        }

        private void toolBuild_Click(object sender, EventArgs e) {
            // Building needs a file name, both for the class name and for where the .pe goes. The
            // compiled text is the editor's current content, including unsaved edits.
            if (txtCode.FileName == null || txtCode.FileName.Length == 0) {
                MessageBox.Show("文件没有保存，编译前请保存!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FileInfo FileInfo = new FileInfo(txtCode.FileName);
            
            // Strips the all-lowercase or all-uppercase extension, so "pump_1.ioss" gives
            // "pump_1".
            string fileName = FileInfo.Name.Replace(".ioss", "").Replace(".IOSS", "");

            // The class name must start with a letter, followed by letters, digits or underscores:
            // "pump_1" passes, while "1pump" and "my-file" are rejected.
            if (!Regex.IsMatch(fileName, @"^[a-zA-Z]+[\da-zA-Z_]*$")) {
                MessageBox.Show("文件名不适合为用户策略的类名，请改名!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The file's base name becomes the strategy class name and the Name string inside the
            // generated class.
            Build(fileName);
        }

        
        //在线提示的输入状态 --------------------------------------------------------
        int InputLine=0;      //当前行号
        /// <summary>
        /// Column where the popup opened. The caret returns to this column plus the typed or
        /// accepted length.
        /// </summary>
        int InputCol=0;       //用于检测键盘当前所在列
        /// <summary>
        /// Document offset where the accepted text replaces the typed prefix.
        /// </summary>
        int InputOffset=0;    //当前偏移量
        /// <summary>
        /// Set by Enter or Space while the popup is open, and consumed by the next KeyDown, which
        /// inserts the selected item.
        /// </summary>
        public bool InputFlag=false;//bool标清，True为按下回车键，此时标签以选择
        /// <summary>
        /// Set by Up or Down in the popup. It makes the next caret move snap back to the anchor
        /// line.
        /// </summary>
        bool InputMoveFlag=false;//标记是否是向上或下移动
    }
}
