using System;
using System.Windows.Forms;
namespace JaldeDor
{
    public partial class frmConfg : Form
    {
        private System.ComponentModel.IContainer components = null;

         /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.txtID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIOName = new System.Windows.Forms.ComboBox();
            this.lblValueName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ConfigPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.txtID);
            this.ConfigPanel.Controls.Add(this.label3);
            this.ConfigPanel.Controls.Add(this.label2);
            this.ConfigPanel.Controls.Add(this.cmbIOName);
            this.ConfigPanel.Controls.Add(this.lblValueName);
            this.ConfigPanel.Controls.Add(this.label1);
            this.ConfigPanel.Location = new System.Drawing.Point(12, 12);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanel.TabIndex = 0;
            this.ConfigPanel.Tag = "显示变量";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(106, 154);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(186, 21);
            this.txtID.TabIndex = 5;
            this.txtID.Text = "XXXX-YYYY-ZZZZ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "驱动授权ID：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "IO变量列表：";
            // 
            // cmbIOName
            // 
            this.cmbIOName.FormattingEnabled = true;
            this.cmbIOName.Location = new System.Drawing.Point(106, 50);
            this.cmbIOName.Name = "cmbIOName";
            this.cmbIOName.Size = new System.Drawing.Size(186, 20);
            this.cmbIOName.TabIndex = 2;
            this.cmbIOName.SelectedIndexChanged += new System.EventHandler(this.cmbIOName_SelectedIndexChanged);
            // 
            // lblValueName
            // 
            this.lblValueName.AccessibleDescription = "";
            this.lblValueName.AutoSize = true;
            this.lblValueName.Location = new System.Drawing.Point(104, 21);
            this.lblValueName.Name = "lblValueName";
            this.lblValueName.Size = new System.Drawing.Size(29, 12);
            this.lblValueName.TabIndex = 1;
            this.lblValueName.Text = "none";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选中的变量：";
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(346, 239);
            this.Controls.Add(this.ConfigPanel);
            this.Name = "frmConfg";
            this.Text = "Config";
            this.ConfigPanel.ResumeLayout(false);
            this.ConfigPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public Panel ConfigPanel;
        public Label lblValueName;
        public TextBox txtID;
        private Label label2;
        private ComboBox cmbIOName;
        private Label label1;
        private Label label3;
    }
}
