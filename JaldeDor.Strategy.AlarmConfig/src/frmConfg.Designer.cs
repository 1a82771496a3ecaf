namespace JaldeDor
{
    partial class frmConfg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority3;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority4;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority2;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority5;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority6;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority1;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority0;
        private System.Windows.Forms.ContextMenuStrip cmsPriority;
        private System.Windows.Forms.ToolStripMenuItem tsmPriority7;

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
            this.components = new System.ComponentModel.Container();
            this.tsmPriority3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPriority0 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsPriority = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmPriority7 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigPanel = new System.Windows.Forms.Panel();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.cmbOutIO = new System.Windows.Forms.ComboBox();
            this.txtAlarm = new System.Windows.Forms.TextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.lstIOAlarm = new System.Windows.Forms.ListBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.chkEventInput = new System.Windows.Forms.CheckBox();
            this.cmbInIO = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmsPriority.SuspendLayout();
            this.ConfigPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsmPriority3
            // 
            this.tsmPriority3.Name = "tsmPriority3";
            this.tsmPriority3.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority3.Tag = "3";
            this.tsmPriority3.Text = "优先级组3";
            // 
            // tsmPriority4
            // 
            this.tsmPriority4.Name = "tsmPriority4";
            this.tsmPriority4.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority4.Tag = "4";
            this.tsmPriority4.Text = "优先级组4";
            // 
            // tsmPriority2
            // 
            this.tsmPriority2.Name = "tsmPriority2";
            this.tsmPriority2.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority2.Tag = "2";
            this.tsmPriority2.Text = "优先级组2";
            // 
            // tsmPriority5
            // 
            this.tsmPriority5.Name = "tsmPriority5";
            this.tsmPriority5.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority5.Tag = "5";
            this.tsmPriority5.Text = "优先级组5";
            // 
            // tsmPriority6
            // 
            this.tsmPriority6.Name = "tsmPriority6";
            this.tsmPriority6.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority6.Tag = "6";
            this.tsmPriority6.Text = "优先级组6";
            // 
            // tsmPriority1
            // 
            this.tsmPriority1.Name = "tsmPriority1";
            this.tsmPriority1.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority1.Tag = "1";
            this.tsmPriority1.Text = "优先级组1";
            // 
            // tsmPriority0
            // 
            this.tsmPriority0.Name = "tsmPriority0";
            this.tsmPriority0.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority0.Tag = "0";
            this.tsmPriority0.Text = "优先级组0";
            // 
            // cmsPriority
            // 
            this.cmsPriority.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmPriority0,
            this.tsmPriority1,
            this.tsmPriority2,
            this.tsmPriority3,
            this.tsmPriority4,
            this.tsmPriority5,
            this.tsmPriority6,
            this.tsmPriority7});
            this.cmsPriority.Name = "cmsPriority";
            this.cmsPriority.Size = new System.Drawing.Size(132, 180);
            // 
            // tsmPriority7
            // 
            this.tsmPriority7.Name = "tsmPriority7";
            this.tsmPriority7.Size = new System.Drawing.Size(131, 22);
            this.tsmPriority7.Tag = "7";
            this.tsmPriority7.Text = "优先级组7";
            // 
            // ConfigPanel
            // 
            this.ConfigPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ConfigPanel.Controls.Add(this.txtDeviceName);
            this.ConfigPanel.Controls.Add(this.cmbInIO);
            this.ConfigPanel.Controls.Add(this.label1);
            this.ConfigPanel.Controls.Add(this.chkEventInput);
            this.ConfigPanel.Controls.Add(this.btnAlarm);
            this.ConfigPanel.Controls.Add(this.cmbOutIO);
            this.ConfigPanel.Controls.Add(this.txtAlarm);
            this.ConfigPanel.Controls.Add(this.btnUpdate);
            this.ConfigPanel.Controls.Add(this.label17);
            this.ConfigPanel.Controls.Add(this.lstIOAlarm);
            this.ConfigPanel.Controls.Add(this.label16);
            this.ConfigPanel.Controls.Add(this.btnDel);
            this.ConfigPanel.Controls.Add(this.btnAdd);
            this.ConfigPanel.Location = new System.Drawing.Point(12, 7);
            this.ConfigPanel.Name = "ConfigPanel";
            this.ConfigPanel.Size = new System.Drawing.Size(319, 203);
            this.ConfigPanel.TabIndex = 5;
            this.ConfigPanel.Tag = "报警配置";
            // 
            // btnAlarm
            // 
            this.btnAlarm.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAlarm.Location = new System.Drawing.Point(283, 35);
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.Size = new System.Drawing.Size(26, 23);
            this.btnAlarm.TabIndex = 43;
            this.btnAlarm.Text = "...";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnExprParser_Click);
            // 
            // cmbOutIO
            // 
            this.cmbOutIO.FormattingEnabled = true;
            this.cmbOutIO.Location = new System.Drawing.Point(227, 9);
            this.cmbOutIO.Name = "cmbOutIO";
            this.cmbOutIO.Size = new System.Drawing.Size(81, 20);
            this.cmbOutIO.TabIndex = 42;
            // 
            // txtAlarm
            // 
            this.txtAlarm.Location = new System.Drawing.Point(77, 36);
            this.txtAlarm.Name = "txtAlarm";
            this.txtAlarm.ReadOnly = true;
            this.txtAlarm.Size = new System.Drawing.Size(206, 21);
            this.txtAlarm.TabIndex = 19;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(270, 171);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(40, 23);
            this.btnUpdate.TabIndex = 25;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 40);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 12);
            this.label17.TabIndex = 23;
            this.label17.Text = "报警配置项:";
            // 
            // lstIOAlarm
            // 
            this.lstIOAlarm.FormattingEnabled = true;
            this.lstIOAlarm.ItemHeight = 12;
            this.lstIOAlarm.Location = new System.Drawing.Point(10, 65);
            this.lstIOAlarm.Name = "lstIOAlarm";
            this.lstIOAlarm.Size = new System.Drawing.Size(299, 100);
            this.lstIOAlarm.TabIndex = 22;
            this.lstIOAlarm.SelectedIndexChanged += new System.EventHandler(this.lstIOExpressions_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(181, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 12);
            this.label16.TabIndex = 18;
            this.label16.Text = "输出IO:";
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(229, 171);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(40, 23);
            this.btnDel.TabIndex = 17;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(188, 171);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(112, 172);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(73, 21);
            this.txtDeviceName.TabIndex = 45;
            // 
            // chkEventInput
            // 
            this.chkEventInput.AutoSize = true;
            this.chkEventInput.Location = new System.Drawing.Point(10, 175);
            this.chkEventInput.Name = "chkEventInput";
            this.chkEventInput.Size = new System.Drawing.Size(108, 16);
            this.chkEventInput.TabIndex = 46;
            this.chkEventInput.Text = "事件输出 设备:";
            this.chkEventInput.UseVisualStyleBackColor = true;
            // 
            // cmbInIO
            // 
            this.cmbInIO.FormattingEnabled = true;
            this.cmbInIO.Location = new System.Drawing.Point(77, 9);
            this.cmbInIO.Name = "cmbInIO";
            this.cmbInIO.Size = new System.Drawing.Size(97, 20);
            this.cmbInIO.TabIndex = 49;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 48;
            this.label1.Text = "报警输入IO:";
            // 
            // frmConfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(341, 222);
            this.Controls.Add(this.ConfigPanel);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmConfg";
            this.Text = "Config";
            this.cmsPriority.ResumeLayout(false);
            this.ConfigPanel.ResumeLayout(false);
            this.ConfigPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel ConfigPanel;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lstIOAlarm;
        private System.Windows.Forms.TextBox txtAlarm;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnAlarm;
        private System.Windows.Forms.ComboBox cmbOutIO;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.CheckBox chkEventInput;
        private System.Windows.Forms.ComboBox cmbInIO;
        private System.Windows.Forms.Label label1;
    }
}
