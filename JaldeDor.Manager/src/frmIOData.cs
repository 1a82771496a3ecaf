using System;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// 数据项对话框: the fields of one IOData, for a new item (null) or the one given.
    /// </summary>
    public class frmIOData : Form
    {
        /// <summary>
        /// Type codes in the order of YFIOS_Application.GetDataTypeIndex: internal, then external.
        /// </summary>
        private static readonly string[] Types = new string[] { "b", "i", "f", "s", "B", "I", "F", "S" };
        /// <summary>
        /// Null for a new item until OK creates it and adds it.
        /// </summary>
        private IOData data;
        private TextBox txtName = new TextBox();
        private ComboBox cmbType = new ComboBox();
        private TextBox txtValue = new TextBox();
        private TextBox txtComment = new TextBox();
        private ComboBox cmbRWMode = new ComboBox();
        private TextBox txtRWFlag = new TextBox();
        private TextBox txtLO = new TextBox();
        private TextBox txtHO = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public frmIOData(IOData data)
        {
            this.data = data;
            InitializeComponent();
            foreach (string t in Types)
            {
                cmbType.Items.Add(YFIOS_Application.GetDataTypeExplain(t));
            }
            for (int i = 0; i < 5; i++)
            {
                cmbRWMode.Items.Add(YFIOS_Application.GetDataRWModeExplain(i.ToString()));
            }
            if (data == null)
            {
                this.Text = "新建数据项";
                // Index 5 is "I" in Types. Mode 2 with flag "R" matches the mode-to-flag mapping
                // that frmStrategy uses.
                cmbType.SelectedIndex = 5;
                cmbRWMode.SelectedIndex = 2;
                txtRWFlag.Text = "R";
            }
            else
            {
                this.Text = "编辑数据项";
                // As for devices, the name is kept when editing, so device bindings stay valid.
                txtName.Text = data.Name;
                txtName.ReadOnly = true;
                // An empty type shows as "I".
                cmbType.SelectedIndex = data.Type.Length == 0 ? 5 : YFIOS_Application.GetDataTypeIndex(data.Type);
                txtValue.Text = data.Value;
                txtComment.Text = data.Comment;
                // Anything other than a single digit 0-4 shows as mode 2.
                cmbRWMode.SelectedIndex = data.RWMode.Length == 1 && data.RWMode[0] >= '0' && data.RWMode[0] <= '4' ? data.RWMode[0] - '0' : 2;
                txtRWFlag.Text = data.RWFlag;
                txtLO.Text = data.LO;
                txtHO.Text = data.HO;
            }
        }

        private void InitializeComponent()
        {
            string[] labels = new string[] { "名称", "类型", "初值", "说明", "读写属性", "读写标志", "下限", "上限" };
            Control[] boxes = new Control[] { txtName, cmbType, txtValue, txtComment, cmbRWMode, txtRWFlag, txtLO, txtHO };
            for (int i = 0; i < labels.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = labels[i];
                lbl.Location = new Point(12, 15 + i * 28);
                lbl.Size = new Size(80, 20);
                boxes[i].Location = new Point(96, 12 + i * 28);
                boxes[i].Size = new Size(220, 21);
                this.Controls.Add(lbl);
                this.Controls.Add(boxes[i]);
            }
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRWMode.DropDownStyle = ComboBoxStyle.DropDownList;
            btnOK.Text = "确定";
            btnOK.Location = new Point(160, 245);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(241, 245);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(330, 280);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name rules of the XML import: not empty, a letter first, not used by another item.
            string name = txtName.Text.Trim();
            string error = null;
            if (name.Length == 0)
            {
                error = "数据名称不能为空！";
            }
            else if (name.ToUpper()[0] < 'A' || name.ToUpper()[0] > 'Z')
            {
                error = "数据名称不合法，必须以字母开头！";
            }
            else if (CYDEVO_AppDomain.iosApplication.GetIOData(name) != null && CYDEVO_AppDomain.iosApplication.GetIOData(name) != data)
            {
                error = "数据名称已存在！";
            }
            else if (data == null && CYDEVO_AppDomain.iosApplication.lstIOData.Count >= CYDEVO_AppDomain.iosApplication.head.MaxDBCount)
            {
                error = "最大IO数据库条目数为" + CYDEVO_AppDomain.iosApplication.head.MaxDBCount + "个！";
            }
            if (error != null)
            {
                MessageBox.Show(error, CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtName.Focus();
                return;
            }
            // The item joins lstIOData only after every check passes, so Cancel adds nothing.
            if (data == null)
            {
                data = new IOData();
                CYDEVO_AppDomain.iosApplication.lstIOData.Add(data);
            }
            data.Name = name;
            // The order of Types matches the combo items added in the constructor.
            data.Type = Types[cmbType.SelectedIndex];
            data.Value = txtValue.Text;
            data.Comment = txtComment.Text;
            // Stored as one of the digits "0" to "4".
            data.RWMode = cmbRWMode.SelectedIndex.ToString();
            data.RWFlag = txtRWFlag.Text;
            data.LO = txtLO.Text;
            data.HO = txtHO.Text;
            CYDEVO_AppDomain.IsApplicationChange = true;
            this.DialogResult = DialogResult.OK;
        }
    }
}
