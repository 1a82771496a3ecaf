/*
 * Turns an alarm settings string of '#'-separated records into checkboxes, up-down boxes and text
 * boxes, and turns the edited controls back into such a string. The string constructor parses with
 * GetItem into the shared item field and copies its values into the controls. The CheckedChanged
 * handlers enable each alarm's inputs only while its box is ticked. btnOK_Click copies the
 * controls back into item, and GetItemText then serialises item. GetItemText reads item rather
 * than the controls, so it reflects edits only once btnOK_Click has run. item.ValueType selects
 * the analog or the switch records at every step.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// Edits one alarm settings string. The ValueType flag picks either the on/off section (codes
    /// 30 and 31) or the analog sections (limit, deviation and rate of change). The delay and
    /// cycle-count fields apply to both.
    /// </summary>
    public class frmAlarm : Form
    {
        #region 设计器生成
        private IContainer components;
        private Button btnOK;
        private Button btnCanel;
        /// <summary>
        /// Holds the switch-alarm controls for codes 30 and 31; the string constructor decides
        /// whether it is shown.
        /// </summary>
        private GroupBox boolGroup;
        private Label label11;
        private TextBox txtOpen;
        private TextBox txtClose;
        private CheckBox chkOpen;
        private CheckBox chkClose;
        /// <summary>
        /// Delay for the code 40 record; its text is converted only while chkTime is checked.
        /// </summary>
        private DomainUpDown udTime;
        private CheckBox chkTime;
        private GroupBox ChangeGroup;
        private DomainUpDown udTimeChange;
        private Label label13;
        private Label label5;
        private TextBox txtChange;
        /// <summary>
        /// Rate value for code 20; udTimeChange beside it holds that record's field 3, which must
        /// be a whole number.
        /// </summary>
        private DomainUpDown udChange;
        private CheckBox chkChange;
        private GroupBox groupBox2;
        /// <summary>
        /// Target value written as field 3 of both offset records, codes 10 and 11.
        /// </summary>
        private DomainUpDown udValue;
        private Label label7;
        private DomainUpDown udDeadPlaceOffset;
        private CheckBox chkDeadPlaceOffset;
        private TextBox txtLowOffset;
        private DomainUpDown udLowOffset;
        private CheckBox chkLowOffset;
        private Label label6;
        private TextBox txtHighOffset;
        private DomainUpDown udHighOffset;
        private CheckBox chkHighOffset;
        /// <summary>
        /// Limit-alarm controls for codes 00 to 04; groupBox2 holds the offset codes 10 to 12.
        /// </summary>
        private GroupBox GPBOX1;
        private DomainUpDown udDeadPlace;
        private CheckBox chkDeadPlace;
        private TextBox txtHighest;
        private DomainUpDown udHighest;
        private CheckBox chkHighest;
        private TextBox txtHigh;
        private DomainUpDown udHigh;
        private CheckBox chkHigh;
        private TextBox txtLow;
        private DomainUpDown udLow;
        private CheckBox chkLow;
        private Label label8;
        private TextBox txtLowest;
        private DomainUpDown udLowest;
        private CheckBox chkLowest;
        /// <summary>
        /// Cycle-count list filled by the string constructor; the selected index plus one is the
        /// code 50 value.
        /// </summary>
        private ComboBox cmbPRI;
        private Label label2;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Every DomainUpDown gets udText_KeyPress as its key filter, and each checkbox gets the
        /// handler that enables its own inputs. The Text values set here are only starting values,
        /// because the string constructor overwrites them in the mode it loads. btnCanel closes the
        /// dialog through DialogResult.Cancel without running btnOK_Click, so item keeps the loaded
        /// values.
        /// </summary>
        private void InitializeComponent()
		{
            this.boolGroup = new System.Windows.Forms.GroupBox();
            this.chkOpen = new System.Windows.Forms.CheckBox();
            this.chkClose = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOpen = new System.Windows.Forms.TextBox();
            this.txtClose = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCanel = new System.Windows.Forms.Button();
            this.udTime = new System.Windows.Forms.DomainUpDown();
            this.chkTime = new System.Windows.Forms.CheckBox();
            this.ChangeGroup = new System.Windows.Forms.GroupBox();
            this.udTimeChange = new System.Windows.Forms.DomainUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtChange = new System.Windows.Forms.TextBox();
            this.udChange = new System.Windows.Forms.DomainUpDown();
            this.chkChange = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.udValue = new System.Windows.Forms.DomainUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.udDeadPlaceOffset = new System.Windows.Forms.DomainUpDown();
            this.chkDeadPlaceOffset = new System.Windows.Forms.CheckBox();
            this.txtLowOffset = new System.Windows.Forms.TextBox();
            this.udLowOffset = new System.Windows.Forms.DomainUpDown();
            this.chkLowOffset = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHighOffset = new System.Windows.Forms.TextBox();
            this.udHighOffset = new System.Windows.Forms.DomainUpDown();
            this.chkHighOffset = new System.Windows.Forms.CheckBox();
            this.GPBOX1 = new System.Windows.Forms.GroupBox();
            this.udDeadPlace = new System.Windows.Forms.DomainUpDown();
            this.chkDeadPlace = new System.Windows.Forms.CheckBox();
            this.txtHighest = new System.Windows.Forms.TextBox();
            this.udHighest = new System.Windows.Forms.DomainUpDown();
            this.chkHighest = new System.Windows.Forms.CheckBox();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.udHigh = new System.Windows.Forms.DomainUpDown();
            this.chkHigh = new System.Windows.Forms.CheckBox();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.udLow = new System.Windows.Forms.DomainUpDown();
            this.chkLow = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtLowest = new System.Windows.Forms.TextBox();
            this.udLowest = new System.Windows.Forms.DomainUpDown();
            this.chkLowest = new System.Windows.Forms.CheckBox();
            this.cmbPRI = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.boolGroup.SuspendLayout();
            this.ChangeGroup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.GPBOX1.SuspendLayout();
            this.SuspendLayout();
            // 
            // boolGroup
            // 
            this.boolGroup.Controls.Add(this.chkOpen);
            this.boolGroup.Controls.Add(this.chkClose);
            this.boolGroup.Controls.Add(this.label11);
            this.boolGroup.Controls.Add(this.txtOpen);
            this.boolGroup.Controls.Add(this.txtClose);
            this.boolGroup.Location = new System.Drawing.Point(7, 280);
            this.boolGroup.Name = "boolGroup";
            this.boolGroup.Size = new System.Drawing.Size(454, 222);
            this.boolGroup.TabIndex = 7;
            this.boolGroup.TabStop = false;
            this.boolGroup.Text = "开关量报警";
            this.boolGroup.Visible = false;
            // 
            // chkOpen
            // 
            this.chkOpen.AutoSize = true;
            this.chkOpen.Location = new System.Drawing.Point(73, 127);
            this.chkOpen.Name = "chkOpen";
            this.chkOpen.Size = new System.Drawing.Size(72, 16);
            this.chkOpen.TabIndex = 11;
            this.chkOpen.Text = "接通(=1)";
            this.chkOpen.UseVisualStyleBackColor = true;
            this.chkOpen.CheckedChanged += new System.EventHandler(this.chkOpen_CheckedChanged);
            // 
            // chkClose
            // 
            this.chkClose.AutoSize = true;
            this.chkClose.Location = new System.Drawing.Point(73, 88);
            this.chkClose.Name = "chkClose";
            this.chkClose.Size = new System.Drawing.Size(72, 16);
            this.chkClose.TabIndex = 10;
            this.chkClose.Text = "关断(=0)";
            this.chkClose.UseVisualStyleBackColor = true;
            this.chkClose.CheckedChanged += new System.EventHandler(this.chkClose_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(153, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "报警文本";
            // 
            // txtOpen
            // 
            this.txtOpen.Location = new System.Drawing.Point(150, 124);
            this.txtOpen.Name = "txtOpen";
            this.txtOpen.Size = new System.Drawing.Size(81, 21);
            this.txtOpen.TabIndex = 3;
            this.txtOpen.Text = "打开";
            // 
            // txtClose
            // 
            this.txtClose.Location = new System.Drawing.Point(150, 84);
            this.txtClose.Name = "txtClose";
            this.txtClose.Size = new System.Drawing.Size(81, 21);
            this.txtClose.TabIndex = 2;
            this.txtClose.Text = "关断";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(280, 264);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCanel
            // 
            this.btnCanel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCanel.Location = new System.Drawing.Point(355, 264);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(69, 28);
            this.btnCanel.TabIndex = 2;
            this.btnCanel.Text = "取消";
            this.btnCanel.UseVisualStyleBackColor = true;
            // 
            // udTime
            // 
            this.udTime.Location = new System.Drawing.Point(85, 236);
            this.udTime.Name = "udTime";
            this.udTime.Size = new System.Drawing.Size(51, 21);
            this.udTime.TabIndex = 33;
            this.udTime.Text = "0";
            this.udTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkTime
            // 
            this.chkTime.AutoSize = true;
            this.chkTime.Location = new System.Drawing.Point(9, 239);
            this.chkTime.Name = "chkTime";
            this.chkTime.Size = new System.Drawing.Size(78, 16);
            this.chkTime.TabIndex = 34;
            this.chkTime.Text = "报警延时:";
            this.chkTime.UseVisualStyleBackColor = true;
            this.chkTime.CheckedChanged += new System.EventHandler(this.chkTime_CheckedChanged);
            // 
            // ChangeGroup
            // 
            this.ChangeGroup.Controls.Add(this.udTimeChange);
            this.ChangeGroup.Controls.Add(this.label13);
            this.ChangeGroup.Controls.Add(this.label5);
            this.ChangeGroup.Controls.Add(this.txtChange);
            this.ChangeGroup.Controls.Add(this.udChange);
            this.ChangeGroup.Controls.Add(this.chkChange);
            this.ChangeGroup.Location = new System.Drawing.Point(240, 159);
            this.ChangeGroup.Name = "ChangeGroup";
            this.ChangeGroup.Size = new System.Drawing.Size(221, 96);
            this.ChangeGroup.TabIndex = 30;
            this.ChangeGroup.TabStop = false;
            this.ChangeGroup.Text = "变化报警";
            // 
            // udTimeChange
            // 
            this.udTimeChange.Location = new System.Drawing.Point(68, 64);
            this.udTimeChange.Name = "udTimeChange";
            this.udTimeChange.Size = new System.Drawing.Size(55, 21);
            this.udTimeChange.TabIndex = 17;
            this.udTimeChange.Text = "1000";
            this.udTimeChange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 68);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 16;
            this.label13.Text = "周期(ms):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(69, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "报警值　   报警文本";
            // 
            // txtChange
            // 
            this.txtChange.Location = new System.Drawing.Point(132, 35);
            this.txtChange.Name = "txtChange";
            this.txtChange.Size = new System.Drawing.Size(77, 21);
            this.txtChange.TabIndex = 2;
            this.txtChange.Text = "变化率";
            // 
            // udChange
            // 
            this.udChange.Location = new System.Drawing.Point(68, 35);
            this.udChange.Name = "udChange";
            this.udChange.Size = new System.Drawing.Size(55, 21);
            this.udChange.TabIndex = 1;
            this.udChange.Text = "20";
            this.udChange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkChange
            // 
            this.chkChange.AutoSize = true;
            this.chkChange.Location = new System.Drawing.Point(9, 39);
            this.chkChange.Name = "chkChange";
            this.chkChange.Size = new System.Drawing.Size(60, 16);
            this.chkChange.TabIndex = 0;
            this.chkChange.Text = "变化率";
            this.chkChange.UseVisualStyleBackColor = true;
            this.chkChange.CheckedChanged += new System.EventHandler(this.chkChange_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.udValue);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.udDeadPlaceOffset);
            this.groupBox2.Controls.Add(this.chkDeadPlaceOffset);
            this.groupBox2.Controls.Add(this.txtLowOffset);
            this.groupBox2.Controls.Add(this.udLowOffset);
            this.groupBox2.Controls.Add(this.chkLowOffset);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtHighOffset);
            this.groupBox2.Controls.Add(this.udHighOffset);
            this.groupBox2.Controls.Add(this.chkHighOffset);
            this.groupBox2.Location = new System.Drawing.Point(240, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(221, 146);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "偏差报警";
            // 
            // udValue
            // 
            this.udValue.Location = new System.Drawing.Point(69, 87);
            this.udValue.Name = "udValue";
            this.udValue.Size = new System.Drawing.Size(55, 21);
            this.udValue.TabIndex = 15;
            this.udValue.Text = "100.00";
            this.udValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "目标值(&T):";
            // 
            // udDeadPlaceOffset
            // 
            this.udDeadPlaceOffset.Location = new System.Drawing.Point(69, 114);
            this.udDeadPlaceOffset.Name = "udDeadPlaceOffset";
            this.udDeadPlaceOffset.Size = new System.Drawing.Size(55, 21);
            this.udDeadPlaceOffset.TabIndex = 12;
            this.udDeadPlaceOffset.Text = "0.00";
            this.udDeadPlaceOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkDeadPlaceOffset
            // 
            this.chkDeadPlaceOffset.AutoSize = true;
            this.chkDeadPlaceOffset.Location = new System.Drawing.Point(10, 118);
            this.chkDeadPlaceOffset.Name = "chkDeadPlaceOffset";
            this.chkDeadPlaceOffset.Size = new System.Drawing.Size(48, 16);
            this.chkDeadPlaceOffset.TabIndex = 11;
            this.chkDeadPlaceOffset.Text = "死区";
            this.chkDeadPlaceOffset.UseVisualStyleBackColor = true;
            this.chkDeadPlaceOffset.CheckedChanged += new System.EventHandler(this.chkDeadPlaceOffset_CheckedChanged);
            // 
            // txtLowOffset
            // 
            this.txtLowOffset.Location = new System.Drawing.Point(134, 60);
            this.txtLowOffset.Name = "txtLowOffset";
            this.txtLowOffset.Size = new System.Drawing.Size(76, 21);
            this.txtLowOffset.TabIndex = 10;
            this.txtLowOffset.Text = "小偏差";
            // 
            // udLowOffset
            // 
            this.udLowOffset.Location = new System.Drawing.Point(69, 60);
            this.udLowOffset.Name = "udLowOffset";
            this.udLowOffset.Size = new System.Drawing.Size(55, 21);
            this.udLowOffset.TabIndex = 9;
            this.udLowOffset.Text = "20.00";
            this.udLowOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkLowOffset
            // 
            this.chkLowOffset.AutoSize = true;
            this.chkLowOffset.Location = new System.Drawing.Point(10, 64);
            this.chkLowOffset.Name = "chkLowOffset";
            this.chkLowOffset.Size = new System.Drawing.Size(60, 16);
            this.chkLowOffset.TabIndex = 8;
            this.chkLowOffset.Text = "小偏差";
            this.chkLowOffset.UseVisualStyleBackColor = true;
            this.chkLowOffset.CheckedChanged += new System.EventHandler(this.chkLowOffset_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(70, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "报警值 　  报警文本";
            // 
            // txtHighOffset
            // 
            this.txtHighOffset.Location = new System.Drawing.Point(134, 33);
            this.txtHighOffset.Name = "txtHighOffset";
            this.txtHighOffset.Size = new System.Drawing.Size(76, 21);
            this.txtHighOffset.TabIndex = 6;
            this.txtHighOffset.Text = "大偏差";
            // 
            // udHighOffset
            // 
            this.udHighOffset.Location = new System.Drawing.Point(69, 33);
            this.udHighOffset.Name = "udHighOffset";
            this.udHighOffset.Size = new System.Drawing.Size(55, 21);
            this.udHighOffset.TabIndex = 5;
            this.udHighOffset.Text = "80.00";
            this.udHighOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkHighOffset
            // 
            this.chkHighOffset.AutoSize = true;
            this.chkHighOffset.Location = new System.Drawing.Point(10, 37);
            this.chkHighOffset.Name = "chkHighOffset";
            this.chkHighOffset.Size = new System.Drawing.Size(60, 16);
            this.chkHighOffset.TabIndex = 4;
            this.chkHighOffset.Text = "大偏差";
            this.chkHighOffset.UseVisualStyleBackColor = true;
            this.chkHighOffset.CheckedChanged += new System.EventHandler(this.chkHighOffset_CheckedChanged);
            // 
            // GPBOX1
            // 
            this.GPBOX1.Controls.Add(this.udDeadPlace);
            this.GPBOX1.Controls.Add(this.chkDeadPlace);
            this.GPBOX1.Controls.Add(this.txtHighest);
            this.GPBOX1.Controls.Add(this.udHighest);
            this.GPBOX1.Controls.Add(this.chkHighest);
            this.GPBOX1.Controls.Add(this.txtHigh);
            this.GPBOX1.Controls.Add(this.udHigh);
            this.GPBOX1.Controls.Add(this.chkHigh);
            this.GPBOX1.Controls.Add(this.txtLow);
            this.GPBOX1.Controls.Add(this.udLow);
            this.GPBOX1.Controls.Add(this.chkLow);
            this.GPBOX1.Controls.Add(this.label8);
            this.GPBOX1.Controls.Add(this.txtLowest);
            this.GPBOX1.Controls.Add(this.udLowest);
            this.GPBOX1.Controls.Add(this.chkLowest);
            this.GPBOX1.Location = new System.Drawing.Point(8, 6);
            this.GPBOX1.Name = "GPBOX1";
            this.GPBOX1.Size = new System.Drawing.Size(223, 220);
            this.GPBOX1.TabIndex = 28;
            this.GPBOX1.TabStop = false;
            this.GPBOX1.Text = "越限报警";
            // 
            // udDeadPlace
            // 
            this.udDeadPlace.Location = new System.Drawing.Point(70, 142);
            this.udDeadPlace.Name = "udDeadPlace";
            this.udDeadPlace.Size = new System.Drawing.Size(56, 21);
            this.udDeadPlace.TabIndex = 25;
            this.udDeadPlace.Text = "0.00";
            this.udDeadPlace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkDeadPlace
            // 
            this.chkDeadPlace.AutoSize = true;
            this.chkDeadPlace.Location = new System.Drawing.Point(12, 146);
            this.chkDeadPlace.Name = "chkDeadPlace";
            this.chkDeadPlace.Size = new System.Drawing.Size(48, 16);
            this.chkDeadPlace.TabIndex = 24;
            this.chkDeadPlace.Text = "死区";
            this.chkDeadPlace.UseVisualStyleBackColor = true;
            this.chkDeadPlace.CheckedChanged += new System.EventHandler(this.chkDeadPlace_CheckedChanged);
            // 
            // txtHighest
            // 
            this.txtHighest.Location = new System.Drawing.Point(136, 115);
            this.txtHighest.Name = "txtHighest";
            this.txtHighest.Size = new System.Drawing.Size(76, 21);
            this.txtHighest.TabIndex = 23;
            this.txtHighest.Text = "高高";
            // 
            // udHighest
            // 
            this.udHighest.Location = new System.Drawing.Point(70, 115);
            this.udHighest.Name = "udHighest";
            this.udHighest.Size = new System.Drawing.Size(56, 21);
            this.udHighest.TabIndex = 22;
            this.udHighest.Text = "100.00";
            this.udHighest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkHighest
            // 
            this.chkHighest.AutoSize = true;
            this.chkHighest.Location = new System.Drawing.Point(11, 119);
            this.chkHighest.Name = "chkHighest";
            this.chkHighest.Size = new System.Drawing.Size(48, 16);
            this.chkHighest.TabIndex = 21;
            this.chkHighest.Text = "高高";
            this.chkHighest.UseVisualStyleBackColor = true;
            this.chkHighest.CheckedChanged += new System.EventHandler(this.chkHighest_CheckedChanged);
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(136, 88);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(76, 21);
            this.txtHigh.TabIndex = 20;
            this.txtHigh.Text = "高";
            // 
            // udHigh
            // 
            this.udHigh.Location = new System.Drawing.Point(70, 88);
            this.udHigh.Name = "udHigh";
            this.udHigh.Size = new System.Drawing.Size(56, 21);
            this.udHigh.TabIndex = 19;
            this.udHigh.Text = "80.00";
            this.udHigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkHigh
            // 
            this.chkHigh.AutoSize = true;
            this.chkHigh.Location = new System.Drawing.Point(11, 92);
            this.chkHigh.Name = "chkHigh";
            this.chkHigh.Size = new System.Drawing.Size(36, 16);
            this.chkHigh.TabIndex = 18;
            this.chkHigh.Text = "高";
            this.chkHigh.UseVisualStyleBackColor = true;
            this.chkHigh.CheckedChanged += new System.EventHandler(this.chkHigh_CheckedChanged);
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(136, 61);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(76, 21);
            this.txtLow.TabIndex = 17;
            this.txtLow.Text = "低";
            // 
            // udLow
            // 
            this.udLow.Location = new System.Drawing.Point(70, 61);
            this.udLow.Name = "udLow";
            this.udLow.Size = new System.Drawing.Size(56, 21);
            this.udLow.TabIndex = 16;
            this.udLow.Text = "20.00";
            this.udLow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkLow
            // 
            this.chkLow.AutoSize = true;
            this.chkLow.Location = new System.Drawing.Point(11, 65);
            this.chkLow.Name = "chkLow";
            this.chkLow.Size = new System.Drawing.Size(36, 16);
            this.chkLow.TabIndex = 15;
            this.chkLow.Text = "低";
            this.chkLow.UseVisualStyleBackColor = true;
            this.chkLow.CheckedChanged += new System.EventHandler(this.chkLow_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(71, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "报警值 　  报警文本";
            // 
            // txtLowest
            // 
            this.txtLowest.Location = new System.Drawing.Point(136, 34);
            this.txtLowest.Name = "txtLowest";
            this.txtLowest.Size = new System.Drawing.Size(76, 21);
            this.txtLowest.TabIndex = 13;
            this.txtLowest.Text = "低低";
            // 
            // udLowest
            // 
            this.udLowest.Location = new System.Drawing.Point(70, 34);
            this.udLowest.Name = "udLowest";
            this.udLowest.Size = new System.Drawing.Size(56, 21);
            this.udLowest.TabIndex = 12;
            this.udLowest.Text = "0.00";
            this.udLowest.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.udText_KeyPress);
            // 
            // chkLowest
            // 
            this.chkLowest.AutoSize = true;
            this.chkLowest.Location = new System.Drawing.Point(11, 38);
            this.chkLowest.Name = "chkLowest";
            this.chkLowest.Size = new System.Drawing.Size(48, 16);
            this.chkLowest.TabIndex = 11;
            this.chkLowest.Text = "低低";
            this.chkLowest.UseVisualStyleBackColor = true;
            this.chkLowest.CheckedChanged += new System.EventHandler(this.chkLowest_CheckedChanged);
            // 
            // cmbPRI
            // 
            this.cmbPRI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPRI.FormattingEnabled = true;
            this.cmbPRI.Location = new System.Drawing.Point(185, 236);
            this.cmbPRI.Name = "cmbPRI";
            this.cmbPRI.Size = new System.Drawing.Size(45, 20);
            this.cmbPRI.TabIndex = 36;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(141, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "周期数:";
            // 
            // frmAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 300);
            this.Controls.Add(this.cmbPRI);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.boolGroup);
            this.Controls.Add(this.udTime);
            this.Controls.Add(this.chkTime);
            this.Controls.Add(this.ChangeGroup);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.GPBOX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlarm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "报警配置";
            this.boolGroup.ResumeLayout(false);
            this.boolGroup.PerformLayout();
            this.ChangeGroup.ResumeLayout(false);
            this.ChangeGroup.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.GPBOX1.ResumeLayout(false);
            this.GPBOX1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        /// <summary>
        /// 报警项
        /// </summary>
        private AlarmItem item;
        /// <summary>
        /// 报警项
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private AlarmItem GetItem(string items, bool ValueType = false)
        {
            // A null or empty string returns an item holding only AlarmItem's defaults.
            AlarmItem item = new AlarmItem();
            if (items == null || items.Length == 0)
            {
                return item;
            }
            // Records are separated by '#' and fields by ':', and field 0 is a two-digit code.
            // Alarm texts must not contain '#' or ':', or the record splits in the wrong places. A
            // record with fewer fields than its code needs throws IndexOutOfRangeException, and a
            // bad number throws FormatException.
            string[] datas = items.Split(new char[] { '#' });
            string[] datas0;
            foreach (string data in datas)
            {
                // An empty record, from a trailing or doubled '#', splits into one empty field and
                // matches no case below.
                datas0 = data.Split(new char[] { ':' });
                if (!ValueType)
                {
                    // Analog codes are read only when ValueType is false, and switch codes only
                    // when it is true. Records of the other kind are ignored, and GetItemText
                    // never writes them back.
                    switch (datas0[0])
                    {
                            ///连续值报警
                        case "00"://低低
                            // Only codes present in the string set Enabled; every alarm without a
                            // record keeps its AlarmItem default.
                            item.LimitAlarm.Lowest.Enabled = true;
                            // float.Parse uses the current culture, as does ToString("#0.00") in
                            // GetItemText. The string must therefore be read with the same decimal
                            // separator it was written with.
                            item.LimitAlarm.Lowest.Value = float.Parse(datas0[1]);
                            // Fields after the ones a code reads are ignored, so a record such as
                            // "00:5:text:extra" still loads.
                            item.LimitAlarm.Lowest.Text = datas0[2];
                            break;
                        case "01"://低
                            item.LimitAlarm.Low.Enabled = true;
                            item.LimitAlarm.Low.Value = float.Parse(datas0[1]);
                            item.LimitAlarm.Low.Text = datas0[2];
                            break;
                        case "02"://高
                            item.LimitAlarm.High.Enabled = true;
                            item.LimitAlarm.High.Value = float.Parse(datas0[1]);
                            item.LimitAlarm.High.Text = datas0[2];
                            break;
                        case "03"://高高
                            item.LimitAlarm.Highest.Enabled = true;
                            item.LimitAlarm.Highest.Value = float.Parse(datas0[1]);
                            item.LimitAlarm.Highest.Text = datas0[2];
                            break;
                        // Dead-zone records carry no text, so only fields 0 and 1 must exist.
                        case "04"://死区
                            item.LimitAlarm.DeadPlace.Enabled = true;
                            item.LimitAlarm.DeadPlace.Value = float.Parse(datas0[1]);
                            break;
                        case "10"://大偏差
                            item.OffsetAlarm.High.Enabled = true;
                            item.OffsetAlarm.High.Value = float.Parse(datas0[1]);
                            item.OffsetAlarm.High.Text = datas0[2];
                            // Records 10 and 11 both carry the target value in field 3, and
                            // whichever comes later wins. GetItemText writes the same target into
                            // both.
                            item.OffsetAlarm.Value = float.Parse(datas0[3]);
                            break;
                        case "11"://小偏差
                            item.OffsetAlarm.Low.Enabled = true;
                            item.OffsetAlarm.Low.Value = float.Parse(datas0[1]);
                            item.OffsetAlarm.Low.Text = datas0[2];
                            item.OffsetAlarm.Value = float.Parse(datas0[3]);
                            break;
                        case "12"://死区
                            item.OffsetAlarm.DeadPlace.Enabled = true;
                            item.OffsetAlarm.DeadPlace.Value = float.Parse(datas0[1]);
                            break;
                        case "20"://变化率
                            item.ChangeAlarm.Change.Enabled = true;
                            item.ChangeAlarm.Change.Value = float.Parse(datas0[1]);
                            item.ChangeAlarm.Change.Text = datas0[2];
                            // SamplingTime goes through int.Parse, so a field such as "1000.5"
                            // throws FormatException; GetItemText writes it without decimals, so
                            // its own output parses.
                            item.ChangeAlarm.SamplingTime = int.Parse(datas0[3]);
                            break;
                        default:
                            break;
                    }

                }
                else
                {                    
                    switch (datas0[0])
                    {
                            ///开关量报警
                        case "30"://关断
                            // Switch records hold the text in field 1 and carry no numeric value.
                            item.SwitchAlarm.Close.Enabled = true;
                            item.SwitchAlarm.Close.Text = datas0[1];
                            break;
                        case "31"://接通
                            item.SwitchAlarm.Open.Enabled = true;
                            item.SwitchAlarm.Open.Text = datas0[1];
                            break;
                        default:
                            break;
                    }
                }
                // Codes 40 (delay) and 50 (cycle count) are read whatever ValueType is. For any
                // repeated code, the last record wins.
                switch (datas0[0])
                {
                    // The position of default among the case labels does not change matching in
                    // C#.
                    default:
                        break;
                    case "40"://报警延时
                        item.DallyTime = int.Parse(datas0[1]);
                        break;
                    case "50"://周期数
                        item.PRI = int.Parse(datas0[1]);
                        break;
                }
            } 
            // Exceptions from Split indexing or parsing propagate to the caller, and the string
            // constructor does not catch them.
            return item;
        }
        /// <summary>
        /// 得到报警项
        /// </summary>
        /// <returns></returns>
        public string GetItemText()
        {
            // Builds the string GetItem reads, with one record per enabled alarm. Example: only
            // Low enabled at 20 with text "低", no delay and cycle count 1 gives "01:20.00:低#50:1".
            // The last record has no trailing '#'.
            string items = "";
            // Only one kind of record is written, which mirrors GetItem reading only that kind, so
            // a load-and-save round trip keeps the kinds apart.
            if (!item.ValueType)
            {
                if (item.LimitAlarm.Lowest.Enabled)
                {
                    // The "#0.00" format always gives at least one integer digit and two decimals,
                    // e.g. 0.5 gives "0.50" and -3 gives "-3.00"; the minus sign does not clash
                    // with '#' or ':'.
                    items += "00:" + item.LimitAlarm.Lowest.Value.ToString("#0.00") + ":" + item.LimitAlarm.Lowest.Text + "#";
                }
                if (item.LimitAlarm.Low.Enabled)
                {
                    items += "01:" + item.LimitAlarm.Low.Value.ToString("#0.00") + ":" + item.LimitAlarm.Low.Text + "#";
                }
                if (item.LimitAlarm.High.Enabled)
                {
                    items += "02:" + item.LimitAlarm.High.Value.ToString("#0.00") + ":" + item.LimitAlarm.High.Text + "#";
                }
                if (item.LimitAlarm.Highest.Enabled)
                {
                    items += "03:" + item.LimitAlarm.Highest.Value.ToString("#0.00") + ":" + item.LimitAlarm.Highest.Text + "#";
                }
                if (item.LimitAlarm.DeadPlace.Enabled)
                {
                    // Dead-zone records end after the value, matching the two fields GetItem reads
                    // for code 04.
                    items += "04:" + item.LimitAlarm.DeadPlace.Value.ToString("#0.00") + "#";
                }
                if (item.OffsetAlarm.High.Enabled)
                {
                    // The target value is written only inside records 10 and 11, so when only the
                    // dead zone (12) is enabled the target is lost and reloads as its default.
                    items += "10:" + item.OffsetAlarm.High.Value.ToString("#0.00") + ":" + item.OffsetAlarm.High.Text + ":" + item.OffsetAlarm.Value.ToString("#0.00") + "#";
                }
                if (item.OffsetAlarm.Low.Enabled)
                {
                    items += "11:" + item.OffsetAlarm.Low.Value.ToString("#0.00") + ":" + item.OffsetAlarm.Low.Text + ":" + item.OffsetAlarm.Value.ToString("#0.00") + "#";
                }
                if (item.OffsetAlarm.DeadPlace.Enabled)
                {
                    items += "12:" + item.OffsetAlarm.DeadPlace.Value.ToString("#0.00") + "#";
                }
                if (item.ChangeAlarm.Change.Enabled)
                {
                    // SamplingTime is written as a plain integer, e.g. 1000 gives
                    // "20:20.00:变化率:1000#" for the designer defaults.
                    items += "20:" + item.ChangeAlarm.Change.Value.ToString("#0.00") + ":" + item.ChangeAlarm.Change.Text + ":" + item.ChangeAlarm.SamplingTime.ToString() + "#";
                }
            }
            else
            {
                if (item.SwitchAlarm.Close.Enabled)
                {
                    // Switch texts are written as they are, so a text containing ':' would be cut
                    // short on reload.
                    items += "30:" + item.SwitchAlarm.Close.Text + "#";
                }
                if (item.SwitchAlarm.Open.Enabled)
                {
                    items += "31:" + item.SwitchAlarm.Open.Text + "#";
                }
            }
            // A delay of 0 is not written, so GetItem leaves DallyTime at its default.
            if (item.DallyTime > 0)
            {
                items += "40:" + item.DallyTime.ToString() + "#";
            }
            // The cycle count is appended only after another record. With every alarm and the
            // delay off, the result is an empty string and the count is not stored.
            if (items.Length > 0)
            {
                // The count is concatenated without a format and without a trailing '#'; e.g.
                // delay 5 and count 3 with no alarms gives "40:5#50:3".
                items += "50:" + item.PRI;
            }
            // Returns "" when nothing is enabled, which GetItem reads back as an item of defaults.
            return items;
        }
        /// <summary>
        /// Runs the designer layout only; the cycle-count list stays empty and no alarm string is
        /// loaded.
        /// </summary>
        public frmAlarm()
        {
            InitializeComponent();
            // The designer places boolGroup at y=280, which runs past the 300-pixel client area,
            // so it is moved level with GPBOX1. It was added to Controls before GPBOX1 and
            // groupBox2, so it draws in front of them.
            boolGroup.Top = GPBOX1.Top;
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="items"></param>
        public frmAlarm(string items, bool ValueType=false)
        {
            // The designer controls must exist before the list is filled and values are copied
            // into them.
            InitializeComponent();
            boolGroup.Top = GPBOX1.Top;
            // Offers cycle counts 1 to 255, where index i-1 holds count i. The PRI mapping below
            // and in btnOK_Click depends on this.
            for (int i = 1; i < 256; i++)
            {
                this.cmbPRI.Items.Add(i.ToString());
            }
            // The list must be filled before this line, because setting SelectedIndex on an empty
            // ComboBox throws.
            this.cmbPRI.SelectedIndex = 0;
            // A malformed string makes GetItem throw, and the exception leaves this constructor.
            item = GetItem(items, ValueType);
            // GetItem never sets ValueType, so it is taken from the caller here. GetItemText and
            // btnOK_Click branch on it.
            item.ValueType = ValueType;
            // Only one of the switch group and the change group is shown, matching the branch
            // below.
            boolGroup.Visible = item.ValueType;
            // Only ChangeGroup is hidden in switch mode; GPBOX1 and groupBox2 stay visible behind
            // boolGroup.
            ChangeGroup.Visible = !item.ValueType;
            if (!item.ValueType)
            {
                // CheckedChanged fires only when Checked actually changes. The designer leaves
                // every box unchecked, so assigning false raises no event and the paired inputs
                // keep their designer state, which is enabled.
                chkLowest.Checked = item.LimitAlarm.Lowest.Enabled;
                // Values are shown even for disabled alarms, so unchecked rows show AlarmItem
                // defaults instead of the designer text.
                udLowest.Text = item.LimitAlarm.Lowest.Value.ToString("#0.00");
                txtLowest.Text = item.LimitAlarm.Lowest.Text;

                chkLow.Checked = item.LimitAlarm.Low.Enabled;
                udLow.Text = item.LimitAlarm.Low.Value.ToString("#0.00");
                txtLow.Text = item.LimitAlarm.Low.Text;

                chkHigh.Checked = item.LimitAlarm.High.Enabled;
                udHigh.Text = item.LimitAlarm.High.Value.ToString("#0.00");
                txtHigh.Text = item.LimitAlarm.High.Text;

                chkHighest.Checked = item.LimitAlarm.Highest.Enabled;
                udHighest.Text = item.LimitAlarm.Highest.Value.ToString("#0.00");
                txtHighest.Text = item.LimitAlarm.Highest.Text;

                chkDeadPlace.Checked = item.LimitAlarm.DeadPlace.Enabled;
                udDeadPlace.Text = item.LimitAlarm.DeadPlace.Value.ToString("#0.00");

                chkHighOffset.Checked = item.OffsetAlarm.High.Enabled;
                udHighOffset.Text = item.OffsetAlarm.High.Value.ToString("#0.00");
                txtHighOffset.Text = item.OffsetAlarm.High.Text;

                chkLowOffset.Checked = item.OffsetAlarm.Low.Enabled;
                udLowOffset.Text = item.OffsetAlarm.Low.Value.ToString("#0.00");
                txtLowOffset.Text = item.OffsetAlarm.Low.Text;


                // The target value is shown whether or not either offset alarm is enabled.
                udValue.Text = item.OffsetAlarm.Value.ToString("#0.00");
                chkDeadPlaceOffset.Checked = item.OffsetAlarm.DeadPlace.Enabled;
                udDeadPlaceOffset.Text = item.OffsetAlarm.DeadPlace.Value.ToString("#0.00");

                chkChange.Checked = item.ChangeAlarm.Change.Enabled;
                udChange.Text = item.ChangeAlarm.Change.Value.ToString("#0.00");
                txtChange.Text = item.ChangeAlarm.Change.Text;
                // Shown without decimals so that btnOK_Click's Convert.ToInt32 accepts it
                // unchanged.
                udTimeChange.Text = item.ChangeAlarm.SamplingTime.ToString();

            }
            else
            {
                //开关量报警
                chkClose.Checked = item.SwitchAlarm.Close.Enabled;
                // In switch mode the analog controls keep their designer text, and btnOK_Click
                // does not read them.
                txtClose.Text = item.SwitchAlarm.Close.Text;

                chkOpen.Checked = item.SwitchAlarm.Open.Enabled;
                txtOpen.Text = item.SwitchAlarm.Open.Text;
            }

            // A delay of 0 or less shows as unchecked; the number still appears in udTime.
            chkTime.Checked = item.DallyTime > 0;
            udTime.Text = item.DallyTime.ToString();
            // A PRI of 0 (no "50" record) shows as 1. A PRI above 255 has no entry, and setting
            // SelectedIndex to it throws ArgumentOutOfRangeException.
            if (item.PRI - 1 < 0) cmbPRI.SelectedIndex = 0;
            else cmbPRI.SelectedIndex = item.PRI - 1;
        }
        /// <summary>
        /// 开关量报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkClose_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler ties its inputs' Enabled state to its own checkbox; the dead-zone rows
            // have no text box, so only the number is toggled there.
            txtClose.Enabled = chkClose.Checked;
        }
        private void chkOpen_CheckedChanged(object sender, EventArgs e)
        {
            txtOpen.Enabled = chkOpen.Checked;
        }
        private void chkTime_CheckedChanged(object sender, EventArgs e)
        {
            // udTime is enabled only while the delay box is ticked; its value is saved only in
            // that case.
            udTime.Enabled = chkTime.Checked;
        }
        /// <summary>
        /// 越限报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void chkLowest_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the inputs does not clear them; their contents are still converted on OK.
            udLowest.Enabled = chkLowest.Checked;
            txtLowest.Enabled = chkLowest.Checked;
        }
        private void chkLow_CheckedChanged(object sender, EventArgs e)
        {
            udLow.Enabled = chkLow.Checked;
            txtLow.Enabled = chkLow.Checked;
        }
        private void chkHigh_CheckedChanged(object sender, EventArgs e)
        {
            udHigh.Enabled = chkHigh.Checked;
            txtHigh.Enabled = chkHigh.Checked;
        }
        private void chkHighest_CheckedChanged(object sender, EventArgs e)
        {
            udHighest.Enabled = chkHighest.Checked;
            txtHighest.Enabled = chkHighest.Checked;
        }
        private void chkDeadPlace_CheckedChanged(object sender, EventArgs e)
        {
            // Only the number is toggled because dead-zone records carry no text.
            udDeadPlace.Enabled = chkDeadPlace.Checked;
        }



        private void chkHighOffset_CheckedChanged(object sender, EventArgs e)
        {
            udHighOffset.Enabled = chkHighOffset.Checked;
            txtHighOffset.Enabled = chkHighOffset.Checked;
        }
        private void chkLowOffset_CheckedChanged(object sender, EventArgs e)
        {
            udLowOffset.Enabled = chkLowOffset.Checked;
            txtLowOffset.Enabled = chkLowOffset.Checked;
        }
        private void chkDeadPlaceOffset_CheckedChanged(object sender, EventArgs e)
        {
            // Only the number is toggled; the offset target udValue stays editable whatever the
            // offset checkboxes show.
            udDeadPlaceOffset.Enabled = chkDeadPlaceOffset.Checked;
        }

        private void chkChange_CheckedChanged(object sender, EventArgs e)
        {
            udChange.Enabled = chkChange.Checked;
            txtChange.Enabled = chkChange.Checked;
            // The sampling period belongs to the code 20 record, so it is toggled together with
            // the rate and its text.
            udTimeChange.Enabled = chkChange.Checked;
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK carries DialogResult.OK, so the dialog closes after this handler returns.
            // Every numeric field is converted even when its alarm is unchecked. Each must hold a
            // number in the current culture, or Convert throws.
            if (!item.ValueType)
            {
                // Checked state, number and text are copied for each row in the same order the
                // constructor filled them.
                item.LimitAlarm.Lowest.Enabled = chkLowest.Checked;
                item.LimitAlarm.Lowest.Value = Convert.ToDouble(udLowest.Text);
                item.LimitAlarm.Lowest.Text = txtLowest.Text;

                item.LimitAlarm.Low.Enabled = chkLow.Checked;
                item.LimitAlarm.Low.Value = Convert.ToDouble(udLow.Text);
                item.LimitAlarm.Low.Text = txtLow.Text;

                item.LimitAlarm.High.Enabled = chkHigh.Checked;
                item.LimitAlarm.High.Value = Convert.ToDouble(udHigh.Text);
                item.LimitAlarm.High.Text = txtHigh.Text;

                item.LimitAlarm.Highest.Enabled = chkHighest.Checked;
                item.LimitAlarm.Highest.Value = Convert.ToDouble(udHighest.Text);
                item.LimitAlarm.Highest.Text = txtHighest.Text;

                item.LimitAlarm.DeadPlace.Enabled = chkDeadPlace.Checked;
                item.LimitAlarm.DeadPlace.Value = Convert.ToDouble(udDeadPlace.Text);



                item.OffsetAlarm.High.Enabled = chkHighOffset.Checked;
                item.OffsetAlarm.High.Value = Convert.ToDouble(udHighOffset.Text);
                item.OffsetAlarm.High.Text = txtHighOffset.Text;

                item.OffsetAlarm.Low.Enabled = chkLowOffset.Checked;
                item.OffsetAlarm.Low.Value = Convert.ToDouble(udLowOffset.Text);
                item.OffsetAlarm.Low.Text = txtLowOffset.Text;

                // The target value is stored whether or not either offset alarm is checked.
                item.OffsetAlarm.Value = Convert.ToDouble(udValue.Text);
                item.OffsetAlarm.DeadPlace.Enabled = chkDeadPlaceOffset.Checked;
                item.OffsetAlarm.DeadPlace.Value = Convert.ToDouble(udDeadPlaceOffset.Text);

                item.ChangeAlarm.Change.Enabled = chkChange.Checked;
                item.ChangeAlarm.Change.Value = Convert.ToDouble(udChange.Text);
                item.ChangeAlarm.Change.Text = txtChange.Text;
                // Convert.ToInt32 on a string throws FormatException for "1000.5", so the period
                // must be whole.
                item.ChangeAlarm.SamplingTime = Convert.ToInt32(udTimeChange.Text);

            }
            else
            {
                // Only switch fields are copied in this mode; analog values in item keep what
                // GetItem loaded.
                item.SwitchAlarm.Close.Enabled = chkClose.Checked;
                item.SwitchAlarm.Close.Text = txtClose.Text;
                item.SwitchAlarm.Open.Enabled = chkOpen.Checked;
                item.SwitchAlarm.Open.Text = txtOpen.Text;
            }

            // An unchecked delay is stored as 0, which GetItemText then omits.
            if (!chkTime.Checked)
            {
                item.DallyTime = 0;
            }
            else
            {
                // A ticked delay of "0" or a negative number is stored as is, but GetItemText
                // writes only values above 0, so the next load shows it unchecked.
                item.DallyTime = Convert.ToInt32(udTime.Text);
            }
            // This is the reverse of the constructor mapping: index 0 is count 1.
            item.PRI = cmbPRI.SelectedIndex + 1;
        }

        /// <summary>
        /// Filters single keystrokes only: pasted text and the number or position of '.' and '-'
        /// are not checked, so text such as "1-2" reaches Convert in btnOK_Click and throws there.
        /// char.IsNumber also accepts non-ASCII numeric characters.
        /// </summary>
        private void udText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, '.', '-' and backspace (char 8). Any other key is replaced by
            // '\0' so it is dropped.
            if (!(char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == 8))
            {
                // Setting KeyChar to '\0' in KeyPress drops the character before it reaches the
                // text.
                e.KeyChar = '\0';
            }
        }

        private void udText_MouseDown(object sender, MouseEventArgs e)
        {
            // This local item hides the alarm field of the same name inside this method.
            DomainUpDown item = (DomainUpDown)sender;
            // The spin buttons are taken as the rightmost 16 pixels of the control, split into an
            // upper and a lower half.
            Rectangle upRect = new Rectangle(item.Size.Width - 16, 0, 16, item.Size.Height / 2);
            // Integer halving can leave a row outside both halves, e.g. with height 21 the halves
            // span y 0 to 9 and 10 to 19, so a click on row 20 changes nothing but still rewrites
            // the text.
            Rectangle downRect = new Rectangle(item.Size.Width - 16, item.Size.Height / 2, 16, item.Size.Height / 2);
            // Starts at 0, so text that fails to convert is rewritten as 0 or ±1.
            double result = 0;
            // A value counts as decimal only if it has a '.' after the first character, so ".5" is
            // handled as a whole number.
            bool Float = item.Text.IndexOf('.') > 0;
            try
            {
                // Text that does not convert leaves result at 0, so the click starts from 0.
                result = Convert.ToDouble(item.Text);
            }
            catch { }

            // Example: "3" becomes "2" and "0" stays "0", while "0.50" becomes "-0.50".
            if (upRect.Contains(e.X, e.Y))
            {
                if (!Float)
                {
                    // Whole values stop at 0 on this step, while decimal values have no floor.
                    if (result >= 1)
                    {
                        result--;
                    }
                }
                else
                {
                    result -= 1;
                }
            }
            // The two rectangles do not overlap, so at most one of the two steps runs per click.
            if (downRect.Contains(e.X, e.Y))
            {
                // Example: "5" becomes "6" and "20.00" becomes "21.00".
                result++;
            }
            // Decimal values keep two places, e.g. "20.00" plus 1 gives "21.00". Whole values
            // print without decimals, e.g. "5" plus 1 gives "6".
            if (Float)
            {
                // The text is rewritten even when the click hits neither half, e.g. "7.5" becomes
                // "7.50" and "abc" becomes "0".
                item.Text = result.ToString("#0.00");
            }
            else
            {
                item.Text = result.ToString();
            }
        }
    }
}
