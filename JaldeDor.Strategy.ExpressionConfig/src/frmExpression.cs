/*
 * A dialog for composing an expression string, which the caller reads back through Value after the
 * dialog closes. The user can type into txtInput or insert text from three sources: IO variable
 * names from lstValue (wrapped in braces), operators from the sixteen btnMath buttons (display
 * glyphs are mapped to ASCII), and function calls from the tvMath tree (name plus "()"). Passing
 * bExpression as false turns the form into a single-variable picker: the text box becomes
 * read-only, operator and function input are disabled, and a double-clicked variable replaces the
 * whole text. Mouse enter, hover and leave handlers share lblInfo as a status line; each leave
 * handler resets it to "就绪". btnOK and btnCancel close the form through their DialogResult values
 * set in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// 表达式编辑器
    /// </summary>
    public class frmExpression : Form
    {
        /// <summary>
        /// Leaves lstValue empty and bExpression at its default of true, so the form opens in full
        /// expression-editing mode with nothing to insert from the variable list.
        /// </summary>
        public frmExpression()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 参数化构造函数
        /// </summary>
        /// <param name="strExpression"></param>
        /// <param name="ioNames"></param>
        /// <param name="bExpression"></param>
        public frmExpression(string strExpression, string[] ioNames, bool bExpression = true)
        {
            InitializeComponent();
            // Seeds the editor with the existing expression so the user edits it rather than
            // starting over.
            txtInput.Text = strExpression;
            // Clears the list before filling it, so only the names passed in can be chosen; a null
            // ioNames leaves it empty, and the double-click handler then returns early.
            lstValue.Items.Clear();
            if (ioNames!=null)
                lstValue.Items.AddRange(ioNames);
            // Stored for lstValue_MouseDoubleClick, which uses it to choose between inserting at
            // the caret and replacing all the text.
            this.bExpression = bExpression;
            if(!bExpression)
            {
                // In picker mode the text can only change through a variable double-click, which
                // assigns Text directly.
                this.txtInput.ReadOnly = true;
                // Disabling the tree and every operator button stops their click handlers from
                // running, so no operators or functions can enter the text in picker mode.
                this.tvMath.Enabled = false;
                this.btnMath01.Enabled = false;
                this.btnMath02.Enabled = false;
                this.btnMath03.Enabled = false;
                this.btnMath04.Enabled = false;
                this.btnMath05.Enabled = false;
                this.btnMath06.Enabled = false;
                this.btnMath07.Enabled = false;
                this.btnMath08.Enabled = false;
                this.btnMath09.Enabled = false;
                this.btnMath10.Enabled = false;
                this.btnMath11.Enabled = false;
                this.btnMath12.Enabled = false;
                this.btnMath13.Enabled = false;
                this.btnMath14.Enabled = false;
                this.btnMath15.Enabled = false;
                this.btnMath16.Enabled = false;
                this.Text = "IO连接";
            }
        }
        /// <summary>
        /// 表达式值
        /// </summary>
        public string Value
        {
            get
            {
                // Read live from the text box, so callers should read it before the form is
                // disposed.
                return txtInput.Text;
            }
        }
        /// <summary>
        /// 是否进行表达式编辑
        /// </summary>
        private bool bExpression = true;
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 清除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears all text in either mode.
            txtInput.Text = "";
        }
        /// <summary>
        /// 运算符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMath_Click(object sender, EventArgs e)
        {
            // Starts from the button caption so captions that are already valid ASCII ( > < = ^ \
            // % ( ) ) fall through the default case and are inserted as shown.
            string strValue = ((Button)sender).Text;
            switch (((Button)sender).Text)
            {
                // Full-width and math glyphs are shown on the buttons but written as ASCII
                // operators, e.g. "×" becomes "*" and "≠" becomes "<>".
                case "＋":
                    strValue = "+";
                    break;
                case "－":
                    strValue = "-";
                    break;
                case "×":
                    strValue = "*";
                    break;
                case "÷":
                    strValue = "/";
                    break;
                case "≥":
                    strValue = ">=";
                    break;
                case "≤":
                    strValue = "<=";
                    break;
                case "≠":
                    strValue = "<>";
                    break;
                // π is inserted as the literal number, so the expression holds 3.1415926 rather
                // than a symbol.
                case "π":
                    strValue = "3.1415926";
                    break;
                default:
                    break;
            }
            // Assigning SelectedText replaces any highlighted text, or inserts at the caret when
            // nothing is selected, so operators land where the user is editing.
            txtInput.SelectedText = strValue;
        }
        /// <summary>
        /// 函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMath_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The three category nodes are headings, not functions, so double-clicking them
            // inserts nothing.
            if (e.Node.Text == "三角函数" || e.Node.Text == "数学函数" || e.Node.Text == "其它")
            {
                return;
            }
            // A leaf such as "sqrt" is inserted as "sqrt()", leaving the argument for the user to
            // type.
            txtInput.SelectedText = e.Node.Text + "()";
        }
        /// <summary>
        /// 变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstValue_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Guards against an empty list, for example when ioNames was null.
            if (lstValue.Items.Count == 0)
                return;
            // A double-click on empty space with nothing selected gives SelectedIndex -1, which
            // would fail as an item index.
            if (lstValue.SelectedIndex < 0)
                return;
            // Chosen by the mode set in the constructor: picker mode keeps exactly one braced
            // variable in the text.
            if (!bExpression)
            {
                // Replaces everything, e.g. selecting "X1" makes the text exactly "{X1}".
                this.txtInput.Text = "{" + lstValue.Items[lstValue.SelectedIndex].ToString() + "}";
            }
            else
            {
                // Inserts at the caret, so repeated double-clicks build up expressions such as
                // "{X1}+{X2}".
                txtInput.SelectedText = "{" + lstValue.Items[lstValue.SelectedIndex].ToString() + "}";
            }            
        }
        /// <summary>
        /// 运算符鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMath_MouseEnter(object sender, EventArgs e)
        {
            // The hint always begins with the braced caption, e.g. "＋" gives "{＋}" and then
            // "{＋}加号" after the switch; a caption with no case shows only the braces.
            string strInfo = "{" + ((Button)sender).Text + "}";
            switch (((Button)sender).Text)
            {
                case "＋":
                    strInfo += "加号";
                    break;
                case "－":
                    strInfo += "减号";
                    break;
                case "×":
                    strInfo += "乘号";
                    break;
                case "÷":
                    strInfo += "除号";
                    break;
                case "≥":
                    strInfo += "大于等于号";
                    break;
                case "≤":
                    strInfo += "小于等于号";
                    break;
                case "≠":
                    strInfo += "不等于号";
                    break;
                case ">":
                    strInfo += "大于号";
                    break;
                case "<":
                    strInfo += "小于号";
                    break;
                case "=":
                    strInfo += "等号";
                    break;
                case "π":
                    strInfo += "常数π=3.1415926";
                    break;
                case "^":
                    strInfo += "乘方运算，语法：X^Y";
                    break;
                case "\\":
                    strInfo += "整除";
                    break;
                case "%":
                    strInfo += "求余数，语法：X%Y";
                    break;
                case "(":
                    strInfo += "左括号";
                    break;
                case ")":
                    strInfo += "右括号";
                    break;
                default:
                    break;
            }
            // Stays until btnMath_MouseLeave resets it.
            lblInfo.Text = strInfo;
        }
        /// <summary>
        /// 鼠标离开运算符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMath_MouseLeave(object sender, EventArgs e)
        {
            // Each MouseLeave handler writes the same idle text, so whichever control the pointer
            // leaves, the status line goes back to idle.
            lblInfo.Text = "就绪";
        }
        /// <summary>
        /// 鼠标进入输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInput_MouseEnter(object sender, EventArgs e)
        {
            lblInfo.Text = "变量表达式编辑区";
        }
        /// <summary>
        /// 鼠标离开输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInput_MouseLeave(object sender, EventArgs e)
        {
            lblInfo.Text = "就绪";
        }
        /// <summary>
        /// 变量鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstValue_MouseEnter(object sender, EventArgs e)
        {
            lblInfo.Text = "双击选项，即可添加变量";
        }
        /// <summary>
        /// 变量鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstValue_MouseLeave(object sender, EventArgs e)
        {
            lblInfo.Text = "就绪";
        }
        /// <summary>
        /// 鼠标进入函数选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMath_MouseEnter(object sender, EventArgs e)
        {
            lblInfo.Text = "双击函数选项，即可添加函数";
        }
        /// <summary>
        /// 鼠标离开函数选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMath_MouseLeave(object sender, EventArgs e)
        {
            lblInfo.Text = "就绪";
        }
        /// <summary>
        /// 函数鼠标提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMath_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            // Leaf hints follow the same "{name}" prefix pattern as the operator hints; nodes with
            // no case, such as b2bcd and bcd2b, show only "{b2bcd}" or "{bcd2b}".
            string strInfo = "{" + e.Node.Text + "}";
            switch (e.Node.Text)
            {
                // Category headings replace the prefix entirely with the double-click instruction.
                case "三角函数":
                case "数学函数":
                case "其它":
                    strInfo = "双击函数选项，即可添加函数";
                    break;
                case "sin":
                    strInfo += "正弦函数，语法：sin(x)";
                    break;
                case "cos":
                    strInfo += "余弦函数，语法：cos(x)";
                    break;
                case "tan":
                    strInfo += "正切函数，语法：tan(x)";
                    break;
                case "asin":
                    strInfo += "反正弦函数，语法：asin(x)";
                    break;
                case "acos":
                    strInfo += "反余弦函数，语法：acos(x)";
                    break;
                case "atan":
                    strInfo += "反正切函数，语法：atan(x)";
                    break;
                case "log":
                    strInfo += "自然对数（以e为底），语法：log(x)";
                    break;
                case "log10":
                    strInfo += "常用对数（以10为底），语法：log10(x)";
                    break;
                case "sqrt":
                    strInfo += "开平方，语法：sqrt(x)";
                    break;
                case "abs":
                    strInfo += "取绝对值，语法：abs(x)";
                    break;
                case "sign":
                    strInfo += "取数的符号（正=1,负=-1,0=0），语法：sign(x)";
                    break;
                case "dtor":
                    strInfo += "角度转换成弧度，语法：dtor(x)";
                    break;
                case "rtod":
                    strInfo += "弧度转换成角度，语法：rtod(x)";
                    break;
                default:
                    break;
            }
            // Stays until the pointer leaves the tree, when tvMath_MouseLeave resets it.
            lblInfo.Text = strInfo;
        }

        #region 释放资源

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds imageList1, which was created with it as its container, so
            // disposing it releases the tree's images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, so the base form releases its own resources even when components is
            // null.
            base.Dispose(disposing);
        }

        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("sin");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("cos");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("tan");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("asin");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("acos");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("atan");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("三角函数", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("log");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("log10");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("sqrt");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("abs");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("数学函数", new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("sign");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("dtor");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("rtod");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("b2bcd");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("bcd2b");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("其它", new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExpression));
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMath16 = new System.Windows.Forms.Button();
            this.btnMath15 = new System.Windows.Forms.Button();
            this.btnMath14 = new System.Windows.Forms.Button();
            this.btnMath13 = new System.Windows.Forms.Button();
            this.btnMath12 = new System.Windows.Forms.Button();
            this.btnMath11 = new System.Windows.Forms.Button();
            this.btnMath10 = new System.Windows.Forms.Button();
            this.btnMath09 = new System.Windows.Forms.Button();
            this.btnMath08 = new System.Windows.Forms.Button();
            this.btnMath07 = new System.Windows.Forms.Button();
            this.btnMath06 = new System.Windows.Forms.Button();
            this.btnMath05 = new System.Windows.Forms.Button();
            this.btnMath04 = new System.Windows.Forms.Button();
            this.btnMath03 = new System.Windows.Forms.Button();
            this.btnMath02 = new System.Windows.Forms.Button();
            this.btnMath01 = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tvMath = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lstValue = new System.Windows.Forms.ListBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBar1 = new System.Windows.Forms.TabPage();
            this.tabBar2 = new System.Windows.Forms.TabPage();
            this.groupBox1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabBar1.SuspendLayout();
            this.tabBar2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInput
            // 
            this.txtInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtInput.Location = new System.Drawing.Point(8, 19);
            this.txtInput.Multiline = true;
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(242, 79);
            this.txtInput.TabIndex = 2;
            this.txtInput.WordWrap = false;
            this.txtInput.MouseEnter += new System.EventHandler(this.txtInput_MouseEnter);
            this.txtInput.MouseLeave += new System.EventHandler(this.txtInput_MouseLeave);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(332, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(271, 178);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(58, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClear.Location = new System.Drawing.Point(139, 178);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(69, 26);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "清除(&C)";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox1.Controls.Add(this.btnMath16);
            this.groupBox1.Controls.Add(this.btnMath15);
            this.groupBox1.Controls.Add(this.btnMath14);
            this.groupBox1.Controls.Add(this.btnMath13);
            this.groupBox1.Controls.Add(this.btnMath12);
            this.groupBox1.Controls.Add(this.txtInput);
            this.groupBox1.Controls.Add(this.btnMath11);
            this.groupBox1.Controls.Add(this.btnMath10);
            this.groupBox1.Controls.Add(this.btnMath09);
            this.groupBox1.Controls.Add(this.btnMath08);
            this.groupBox1.Controls.Add(this.btnMath07);
            this.groupBox1.Controls.Add(this.btnMath06);
            this.groupBox1.Controls.Add(this.btnMath05);
            this.groupBox1.Controls.Add(this.btnMath04);
            this.groupBox1.Controls.Add(this.btnMath03);
            this.groupBox1.Controls.Add(this.btnMath02);
            this.groupBox1.Controls.Add(this.btnMath01);
            this.groupBox1.Location = new System.Drawing.Point(137, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(258, 156);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "表达式(&E)";
            // 
            // btnMath16
            // 
            this.btnMath16.Location = new System.Drawing.Point(223, 127);
            this.btnMath16.Name = "btnMath16";
            this.btnMath16.Size = new System.Drawing.Size(29, 22);
            this.btnMath16.TabIndex = 16;
            this.btnMath16.Text = ")";
            this.btnMath16.UseVisualStyleBackColor = true;
            this.btnMath16.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath16.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath16.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath15
            // 
            this.btnMath15.Location = new System.Drawing.Point(192, 127);
            this.btnMath15.Name = "btnMath15";
            this.btnMath15.Size = new System.Drawing.Size(29, 22);
            this.btnMath15.TabIndex = 15;
            this.btnMath15.Text = "(";
            this.btnMath15.UseVisualStyleBackColor = true;
            this.btnMath15.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath15.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath15.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath14
            // 
            this.btnMath14.Location = new System.Drawing.Point(161, 127);
            this.btnMath14.Name = "btnMath14";
            this.btnMath14.Size = new System.Drawing.Size(29, 22);
            this.btnMath14.TabIndex = 14;
            this.btnMath14.Text = "≠";
            this.btnMath14.UseVisualStyleBackColor = true;
            this.btnMath14.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath14.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath14.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath13
            // 
            this.btnMath13.Location = new System.Drawing.Point(130, 127);
            this.btnMath13.Name = "btnMath13";
            this.btnMath13.Size = new System.Drawing.Size(29, 22);
            this.btnMath13.TabIndex = 13;
            this.btnMath13.Text = "<";
            this.btnMath13.UseVisualStyleBackColor = true;
            this.btnMath13.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath13.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath13.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath12
            // 
            this.btnMath12.Location = new System.Drawing.Point(99, 127);
            this.btnMath12.Name = "btnMath12";
            this.btnMath12.Size = new System.Drawing.Size(29, 22);
            this.btnMath12.TabIndex = 12;
            this.btnMath12.Text = "≤";
            this.btnMath12.UseVisualStyleBackColor = true;
            this.btnMath12.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath12.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath12.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath11
            // 
            this.btnMath11.Location = new System.Drawing.Point(68, 127);
            this.btnMath11.Name = "btnMath11";
            this.btnMath11.Size = new System.Drawing.Size(29, 22);
            this.btnMath11.TabIndex = 11;
            this.btnMath11.Text = "=";
            this.btnMath11.UseVisualStyleBackColor = true;
            this.btnMath11.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath11.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath11.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath10
            // 
            this.btnMath10.Location = new System.Drawing.Point(37, 127);
            this.btnMath10.Name = "btnMath10";
            this.btnMath10.Size = new System.Drawing.Size(29, 22);
            this.btnMath10.TabIndex = 10;
            this.btnMath10.Text = "≥";
            this.btnMath10.UseVisualStyleBackColor = true;
            this.btnMath10.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath10.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath10.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath09
            // 
            this.btnMath09.Location = new System.Drawing.Point(6, 127);
            this.btnMath09.Name = "btnMath09";
            this.btnMath09.Size = new System.Drawing.Size(29, 22);
            this.btnMath09.TabIndex = 9;
            this.btnMath09.Text = ">";
            this.btnMath09.UseVisualStyleBackColor = true;
            this.btnMath09.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath09.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath09.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath08
            // 
            this.btnMath08.Location = new System.Drawing.Point(223, 103);
            this.btnMath08.Name = "btnMath08";
            this.btnMath08.Size = new System.Drawing.Size(29, 22);
            this.btnMath08.TabIndex = 8;
            this.btnMath08.Text = "π";
            this.btnMath08.UseVisualStyleBackColor = true;
            this.btnMath08.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath08.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath08.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath07
            // 
            this.btnMath07.Location = new System.Drawing.Point(192, 103);
            this.btnMath07.Name = "btnMath07";
            this.btnMath07.Size = new System.Drawing.Size(29, 22);
            this.btnMath07.TabIndex = 7;
            this.btnMath07.Text = "^";
            this.btnMath07.UseVisualStyleBackColor = true;
            this.btnMath07.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath07.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath07.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath06
            // 
            this.btnMath06.Location = new System.Drawing.Point(161, 103);
            this.btnMath06.Name = "btnMath06";
            this.btnMath06.Size = new System.Drawing.Size(29, 22);
            this.btnMath06.TabIndex = 6;
            this.btnMath06.Text = "%";
            this.btnMath06.UseVisualStyleBackColor = true;
            this.btnMath06.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath06.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath06.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath05
            // 
            this.btnMath05.Location = new System.Drawing.Point(130, 103);
            this.btnMath05.Name = "btnMath05";
            this.btnMath05.Size = new System.Drawing.Size(29, 22);
            this.btnMath05.TabIndex = 5;
            this.btnMath05.Text = "\\";
            this.btnMath05.UseVisualStyleBackColor = true;
            this.btnMath05.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath05.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath05.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath04
            // 
            this.btnMath04.Location = new System.Drawing.Point(99, 103);
            this.btnMath04.Name = "btnMath04";
            this.btnMath04.Size = new System.Drawing.Size(29, 22);
            this.btnMath04.TabIndex = 4;
            this.btnMath04.Text = "÷";
            this.btnMath04.UseVisualStyleBackColor = true;
            this.btnMath04.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath04.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath04.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath03
            // 
            this.btnMath03.Location = new System.Drawing.Point(68, 103);
            this.btnMath03.Name = "btnMath03";
            this.btnMath03.Size = new System.Drawing.Size(29, 22);
            this.btnMath03.TabIndex = 3;
            this.btnMath03.Text = "×";
            this.btnMath03.UseVisualStyleBackColor = true;
            this.btnMath03.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath03.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath03.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath02
            // 
            this.btnMath02.Location = new System.Drawing.Point(37, 103);
            this.btnMath02.Name = "btnMath02";
            this.btnMath02.Size = new System.Drawing.Size(29, 22);
            this.btnMath02.TabIndex = 2;
            this.btnMath02.Text = "－";
            this.btnMath02.UseVisualStyleBackColor = true;
            this.btnMath02.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath02.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath02.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // btnMath01
            // 
            this.btnMath01.Location = new System.Drawing.Point(6, 103);
            this.btnMath01.Name = "btnMath01";
            this.btnMath01.Size = new System.Drawing.Size(29, 22);
            this.btnMath01.TabIndex = 1;
            this.btnMath01.Text = "＋";
            this.btnMath01.UseVisualStyleBackColor = true;
            this.btnMath01.Click += new System.EventHandler(this.btnMath_Click);
            this.btnMath01.MouseEnter += new System.EventHandler(this.btnMath_MouseEnter);
            this.btnMath01.MouseLeave += new System.EventHandler(this.btnMath_MouseLeave);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.Control;
            this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfo.ForeColor = System.Drawing.Color.Green;
            this.lblInfo.Location = new System.Drawing.Point(8, 210);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(387, 16);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "就绪";
            // 
            // tvMath
            // 
            this.tvMath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvMath.ImageIndex = 0;
            this.tvMath.ImageList = this.imageList1;
            this.tvMath.Location = new System.Drawing.Point(0, 3);
            this.tvMath.Name = "tvMath";
            treeNode1.ImageKey = "VSObject_Method.bmp";
            treeNode1.Name = "节点3";
            treeNode1.SelectedImageKey = "VSObject_Method.bmp";
            treeNode1.Text = "sin";
            treeNode1.ToolTipText = "正弦函数";
            treeNode2.ImageKey = "VSObject_Method.bmp";
            treeNode2.Name = "节点6";
            treeNode2.SelectedImageKey = "VSObject_Method.bmp";
            treeNode2.Text = "cos";
            treeNode2.ToolTipText = "余弦函数";
            treeNode3.ImageKey = "VSObject_Method.bmp";
            treeNode3.Name = "节点7";
            treeNode3.SelectedImageKey = "VSObject_Method.bmp";
            treeNode3.Text = "tan";
            treeNode3.ToolTipText = "正切函数";
            treeNode4.ImageKey = "VSObject_Method.bmp";
            treeNode4.Name = "节点8";
            treeNode4.SelectedImageKey = "VSObject_Method.bmp";
            treeNode4.Text = "asin";
            treeNode4.ToolTipText = "反正弦函数";
            treeNode5.ImageKey = "VSObject_Method.bmp";
            treeNode5.Name = "节点10";
            treeNode5.SelectedImageKey = "VSObject_Method.bmp";
            treeNode5.Text = "acos";
            treeNode5.ToolTipText = "反余弦函数";
            treeNode6.ImageKey = "VSObject_Method.bmp";
            treeNode6.Name = "节点11";
            treeNode6.SelectedImageKey = "VSObject_Method.bmp";
            treeNode6.Text = "atan";
            treeNode6.ToolTipText = "反正切函数";
            treeNode7.ImageKey = "VSProject_script.bmp";
            treeNode7.Name = "节点0";
            treeNode7.SelectedImageKey = "VSProject_script.bmp";
            treeNode7.Text = "三角函数";
            treeNode8.ImageKey = "VSObject_Method.bmp";
            treeNode8.Name = "节点12";
            treeNode8.SelectedImageKey = "VSObject_Method.bmp";
            treeNode8.Text = "log";
            treeNode8.ToolTipText = "自然对数";
            treeNode9.ImageKey = "VSObject_Method.bmp";
            treeNode9.Name = "节点13";
            treeNode9.SelectedImageKey = "VSObject_Method.bmp";
            treeNode9.Text = "log10";
            treeNode9.ToolTipText = "对数";
            treeNode10.ImageKey = "VSObject_Method.bmp";
            treeNode10.Name = "节点14";
            treeNode10.SelectedImageKey = "VSObject_Method.bmp";
            treeNode10.Text = "sqrt";
            treeNode10.ToolTipText = "开平方";
            treeNode11.ImageKey = "VSObject_Method.bmp";
            treeNode11.Name = "节点15";
            treeNode11.SelectedImageKey = "VSObject_Method.bmp";
            treeNode11.Text = "abs";
            treeNode11.ToolTipText = "绝对值";
            treeNode12.ImageKey = "VSProject_script.bmp";
            treeNode12.Name = "节点1";
            treeNode12.SelectedImageKey = "VSProject_script.bmp";
            treeNode12.Text = "数学函数";
            treeNode13.ImageKey = "VSObject_Method.bmp";
            treeNode13.Name = "节点16";
            treeNode13.SelectedImageKey = "VSObject_Method.bmp";
            treeNode13.Text = "sign";
            treeNode13.ToolTipText = "取符号";
            treeNode14.ImageKey = "VSObject_Method.bmp";
            treeNode14.Name = "节点17";
            treeNode14.SelectedImageKey = "VSObject_Method.bmp";
            treeNode14.Text = "dtor";
            treeNode14.ToolTipText = "角度转弧度";
            treeNode15.ImageKey = "VSObject_Method.bmp";
            treeNode15.Name = "节点18";
            treeNode15.SelectedImageKey = "VSObject_Method.bmp";
            treeNode15.Text = "rtod";
            treeNode15.ToolTipText = "弧度转角度";
            treeNode16.ImageKey = "VSObject_Method.bmp";
            treeNode16.Name = "节点1";
            treeNode16.SelectedImageKey = "VSObject_Method.bmp";
            treeNode16.Text = "b2bcd";
            treeNode16.ToolTipText = "字节转BCD码";
            treeNode17.ImageKey = "VSObject_Method.bmp";
            treeNode17.Name = "节点2";
            treeNode17.SelectedImageKey = "VSObject_Method.bmp";
            treeNode17.Text = "bcd2b";
            treeNode17.ToolTipText = "BCD码转字节";
            treeNode18.ImageKey = "VSProject_script.bmp";
            treeNode18.Name = "节点2";
            treeNode18.SelectedImageKey = "VSProject_script.bmp";
            treeNode18.Text = "其它";
            this.tvMath.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode12,
            treeNode18});
            this.tvMath.SelectedImageIndex = 0;
            this.tvMath.Size = new System.Drawing.Size(120, 172);
            this.tvMath.TabIndex = 10;
            this.tvMath.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tvMath_NodeMouseHover);
            this.tvMath.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMath_NodeMouseDoubleClick);
            this.tvMath.MouseEnter += new System.EventHandler(this.tvMath_MouseEnter);
            this.tvMath.MouseLeave += new System.EventHandler(this.tvMath_MouseLeave);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "VSObject_Method.bmp");
            this.imageList1.Images.SetKeyName(1, "VSProject_script.bmp");
            this.imageList1.Images.SetKeyName(2, "Webcontrol_Objectdatasrc.bmp");
            // 
            // lstValue
            // 
            this.lstValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lstValue.BackColor = System.Drawing.Color.White;
            this.lstValue.ForeColor = System.Drawing.Color.Black;
            this.lstValue.FormattingEnabled = true;
            this.lstValue.ItemHeight = 12;
            this.lstValue.Location = new System.Drawing.Point(0, 3);
            this.lstValue.Name = "lstValue";
            this.lstValue.Size = new System.Drawing.Size(120, 172);
            this.lstValue.TabIndex = 12;
            this.lstValue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstValue_MouseDoubleClick);
            this.lstValue.MouseEnter += new System.EventHandler(this.lstValue_MouseEnter);
            this.lstValue.MouseLeave += new System.EventHandler(this.lstValue_MouseLeave);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBar1);
            this.tabControl.Controls.Add(this.tabBar2);
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(130, 203);
            this.tabControl.TabIndex = 12;
            // 
            // tabBar1
            // 
            this.tabBar1.Controls.Add(this.lstValue);
            this.tabBar1.Location = new System.Drawing.Point(4, 22);
            this.tabBar1.Name = "tabBar1";
            this.tabBar1.Padding = new System.Windows.Forms.Padding(3);
            this.tabBar1.Size = new System.Drawing.Size(122, 177);
            this.tabBar1.TabIndex = 0;
            this.tabBar1.Text = "IO变量";
            this.tabBar1.UseVisualStyleBackColor = true;
            // 
            // tabBar2
            // 
            this.tabBar2.Controls.Add(this.tvMath);
            this.tabBar2.Location = new System.Drawing.Point(4, 22);
            this.tabBar2.Name = "tabBar2";
            this.tabBar2.Padding = new System.Windows.Forms.Padding(3);
            this.tabBar2.Size = new System.Drawing.Size(122, 177);
            this.tabBar2.TabIndex = 1;
            this.tabBar2.Text = "函数";
            this.tabBar2.UseVisualStyleBackColor = true;
            // 
            // frmExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 230);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExpression";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IO连接";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabBar1.ResumeLayout(false);
            this.tabBar2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The single source of the expression text, read by Value and written by every insert
        /// handler.
        /// </summary>
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Holds three category nodes; only their leaf nodes insert text.
        /// </summary>
        private System.Windows.Forms.TreeView tvMath;
        /// <summary>
        /// Shared status line written by every mouse enter, hover and leave handler.
        /// </summary>
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnMath04;
        private System.Windows.Forms.Button btnMath03;
        private System.Windows.Forms.Button btnMath02;
        private System.Windows.Forms.Button btnMath01;
        private System.Windows.Forms.Button btnMath16;
        private System.Windows.Forms.Button btnMath15;
        private System.Windows.Forms.Button btnMath14;
        private System.Windows.Forms.Button btnMath13;
        private System.Windows.Forms.Button btnMath12;
        private System.Windows.Forms.Button btnMath11;
        private System.Windows.Forms.Button btnMath10;
        private System.Windows.Forms.Button btnMath09;
        private System.Windows.Forms.Button btnMath08;
        private System.Windows.Forms.Button btnMath07;
        private System.Windows.Forms.Button btnMath06;
        private System.Windows.Forms.Button btnMath05;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Items are the ioNames strings passed to the constructor, and each is inserted wrapped in
        /// braces.
        /// </summary>
        private System.Windows.Forms.ListBox lstValue;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBar1;
        private System.Windows.Forms.TabPage tabBar2;
        /// <summary>
        /// Null until InitializeComponent creates it; Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
