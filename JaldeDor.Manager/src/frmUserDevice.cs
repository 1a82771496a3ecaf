/*
 * Provides the dialog that creates a new user device or edits an existing one, and writes the
 * result into the shared application model `CYDEVO_AppDomain.iosApplication`. The constructor
 * fills the fields from the device passed in, or leaves them at driver defaults when it is null.
 * It then builds two pick lists: a driver tree grouped by connection mode and manufacturer, and a
 * device/port reference tree. Picking a driver rebuilds the address and config rows and replaces
 * the driver's extra config tabs. On OK, `btnOK_Click` validates the input and copies it into the
 * device head. It then either creates a numbered batch of copies or saves one device, and adds or
 * removes the device's IO variables in `lstIOData`, binding them to the device through `lstItem`.
 * `device`, `IsNew`, `IsReplace`, `lstItem` and `iConfig` carry state between the constructor, the
 * driver tree handler and the OK handler.
 */
using JaldeDor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using System.Text.RegularExpressions;

namespace JaldeDor
{
    /// <summary>
    /// 用户设备对话框类
    /// </summary>
    public class frmUserDevice : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox picFlag;
        private System.Windows.Forms.PictureBox picLine1;
        private System.Windows.Forms.PictureBox picLine2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabBar;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Device being edited; null on entry means the dialog creates a new one. `btnOK_Click`
        /// swaps in a fresh object whenever `IsNew` is true.
        /// </summary>
        private YFIOS_Device device;
        /// <summary>
        /// 判断是否是新建的设备
        /// </summary>
        private bool IsNew;
        /// <summary>
        /// 主窗口
        /// </summary>
        private frmManager fm;
        private System.Windows.Forms.TextBox txtExplanation;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblDeviceConfig;
        private System.Windows.Forms.Label lblPortConfig;
        private System.Windows.Forms.Label lblPortAddr;
        private System.Windows.Forms.Button btnSelectDriver;
        private System.Windows.Forms.TextBox txtDriverID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtScantime;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtReadDataBufferLength;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSendBufferLength;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtAcceptBufferLength;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtErrorMaxScantime;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtErrorScantime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtOvertime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblDeviceAddr;
        private System.Windows.Forms.ComboBox cmbDeviceAddr;
        private System.Windows.Forms.ComboBox cmbPortConfig;
        private System.Windows.Forms.ComboBox cmbDeviceConfig;
        private System.Windows.Forms.ComboBox cmbPortAddr;
        private System.Windows.Forms.CheckBox chkDebugMode;
        private System.Windows.Forms.CheckBox chkDisable;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chkAutoValue;
        private System.Windows.Forms.Button btnDeviceView;
        /// <summary>
        /// Config-panel provider of the currently chosen driver, set by `ShowConfigPanel`. It is
        /// null when the driver has no entry in `dicDriverConfig`, and `btnOK_Click` then skips
        /// reading config bytes.
        /// </summary>
        private IConfig iConfig;
        private System.Windows.Forms.TreeView tvDeviceView;
        /// <summary>
        /// Batch creation controls; the constructor hides them for existing devices, and the number
        /// list holds the counts 2 to 128.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBatchCreate;
        private System.Windows.Forms.ComboBox cmbBatchCreateNum;
        /// <summary>
        /// Progress panel shown only while `btnOK_Click` runs the batch path; every exit from that
        /// path hides it again.
        /// </summary>
        private System.Windows.Forms.Panel pnlnfo;
        private System.Windows.Forms.Label lblInfoShow;
        /// <summary>
        /// 判断是否正在替换设备
        /// </summary>
        private bool IsReplace;
        /// <summary>
        /// 变量列表，用来在替换时绑定设备变量
        /// </summary>
        private System.Collections.Generic.List<IOItem> lstItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="device">设备</param>
        /// <param name="fm">主窗口</param>
        public frmUserDevice(YFIOS_Device device, frmManager fm)
        {
            // The designer controls must exist before the lines below read their positions.
            InitializeComponent();

            this.fm = fm;
            // The designer positions are saved before `InitDeviceParameter` can move anything.
            // Each later call restores these values before shifting, so switching drivers several
            // times does not push rows further and further up.
            lblPortConfig_Top = lblPortConfig.Top;
            cmbPortConfig_Top = cmbPortConfig.Top;
            lblDeviceConfig_Top = lblDeviceConfig.Top;
            cmbDeviceConfig_Top = cmbDeviceConfig.Top;
            lblDeviceAddr_Left = lblDeviceAddr.Left;
            cmbDeviceAddr_Left = cmbDeviceAddr.Left;

            this.device = device;

            if (device == null)
            {
                IsNew = true;
            }
            else
            {
                // For an existing device the driver's config tabs are built first, so the panels
                // can be filled from `device.Config`.
                ShowConfigPanel(this.device.DriverID);

                // The name cannot change while editing; the driver tree handler looks the device
                // up by this text through `GetDevice`.
                txtDeviceName.ReadOnly = true;

                // The auto-variable box is only usable for drivers with the `LinkAutoValue` flag.
                // Its tick shows whether a `<name>:CommState` variable already exists, which
                // `btnOK_Click` later compares against to decide whether to add or remove
                // variables.
                if ((this.device.head.AutoFlag & (int)DeviceAutoFlag.LinkAutoValue) > 0)
                {
                    chkAutoValue.Enabled = true;
                    chkAutoValue.Checked = AddDataFlag();
                }

                // The driver ID must be in the box before `InitDeviceParameter`, which looks the
                // driver up by this text. That call also resets the combo styles and items, so the
                // stored values are applied only after it.
                txtDriverID.Text = this.device.DriverID;
                InitDeviceParameter();

                //初始化用户设备参数
                
                txtDeviceName.Text = this.device.head.Name;
                txtExplanation.Text = this.device.Explanation;

                // In list mode the port address is stored as an item index. For example, with the
                // values `A|B|C` and `PortAddr` 1, the second item is selected; in text mode the
                // number is shown as typed text.
                if (cmbPortAddr.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    cmbPortAddr.SelectedIndex = this.device.head.PortAddr;
                }
                else
                {
                    cmbPortAddr.Text = this.device.head.PortAddr.ToString();
                }

                if (cmbPortConfig.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    for (int i = 0; i < cmbPortConfig.Items.Count; i++)
                    {
                        // Port config is stored as text and matched against the list items; if
                        // nothing matches, the selection stays on item 0 as set by
                        // `InitDeviceParameter`.
                        if (cmbPortConfig.Items[i].ToString() == this.device.head.PortConfig.ToString())
                        {
                            cmbPortConfig.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    cmbPortConfig.Text = this.device.head.PortConfig;
                }

                // Device address follows the same index-or-text rule as the port address above.
                if (cmbDeviceAddr.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    cmbDeviceAddr.SelectedIndex = this.device.head.DeviceAddr;
                }
                else
                {
                    cmbDeviceAddr.Text = this.device.head.DeviceAddr.ToString();
                }

                if (cmbDeviceConfig.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    for (int i = 0; i < cmbDeviceConfig.Items.Count; i++)
                    {
                        if (cmbDeviceConfig.Items[i].ToString() == this.device.head.DeviceConfig.ToString())
                        {
                            cmbDeviceConfig.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    cmbDeviceConfig.Text = this.device.head.DeviceConfig;
                }

                // Timing and buffer values go into the second tab as plain numbers; the two flags
                // are stored as integers where any nonzero value means checked.
                txtScantime.Text = this.device.head.Scantime.ToString();
                txtOvertime.Text = this.device.head.Overtime.ToString();
                txtErrorScantime.Text = this.device.head.ErrorScantime.ToString();
                txtErrorMaxScantime.Text = this.device.head.ErrorMaxScantime.ToString();
                txtAcceptBufferLength.Text = this.device.head.AcceptBufferLength.ToString();
                txtSendBufferLength.Text = this.device.head.SendBufferLength.ToString();
                txtReadDataBufferLength.Text = this.device.head.ReadDataBufferLength.ToString();
                chkDebugMode.Checked = this.device.head.DebugMode != 0;
                chkDisable.Checked = this.device.head.Disabled != 0;
            }

            // The driver tree is a child of the form, not of the tab page, so the tab control's
            // offset is added to place it just under the driver ID box.
            tvListDriver.Top = tabBar.Top + txtDriverID.Top + txtDriverID.Height + 22;
            tvListDriver.Left = tabBar.Left + txtDriverID.Left + 4;

            // The reference tree opens upward so its bottom edge sits 2 pixels above its button.
            tvDeviceView.Top = btnDeviceView.Top - tvDeviceView.Height -2;
            tvDeviceView.Left = btnDeviceView.Left;

            // The loop adds the 127 counts "2" to "128", so list index i means i + 2 devices;
            // index 28 therefore preselects 30, which `btnOK_Click` recovers as `SelectedIndex +
            // 2`.
            for (int i = 2; i < 129; i++)
            {
                cmbBatchCreateNum.Items.Add(i.ToString());
            }

            cmbBatchCreateNum.SelectedIndex = 28;

            // Batch creation applies only to new devices.
            if (!IsNew)
            {
                cmbBatchCreateNum.Visible = false;
                chkBatchCreate.Visible = false;
            }

            // Both pick trees are filled last, from the driver and device-description tables of
            // `YFIOS_Application`.
            InitDriverTree();
            InitDeviceTree();
        }

        /// <summary>
        /// 初始化新设备参数表单----硬件地址，参数等初始化
        /// </summary>
        private void InitDeviceParameter()
        {
            // `index` counts how many rows above the config rows have been hidden. Each hidden row
            // moves the later rows up by `LineHeight` (29) pixels.
            int index = 0;
            int LineHeight = 29;

            // The driver is looked up by the text in `txtDriverID`, so every caller sets that box
            // first.
            DriverInfo driverInfo = YFIOS_Application.dicDriver[txtDriverID.Text];
            //端口
            if (driverInfo.PortAddrExplain.Length == 0)
            {
                lblPortAddr.Text = "";
                lblPortAddr.Visible = false;
                cmbPortAddr.Visible = false;
            }
            else
            {
                lblPortAddr.Text = driverInfo.PortAddrExplain;
                // Allowed values are pipe-separated. Two or more values make a fixed list with the
                // first one chosen, and a single value becomes editable default text. For example,
                // "0|1|2" gives three items with index 0 selected, while "5" gives an editable box
                // showing 5.
                string[] sValue = driverInfo.PortAddrValue.Split('|');
                if (sValue.Length > 1)
                {
                    cmbPortAddr.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbPortAddr.Items.Clear();
                    foreach (string item in sValue)
                    {
                        cmbPortAddr.Items.Add(item);
                    }

                    cmbPortAddr.SelectedIndex = 0;
                }
                else
                {
                    cmbPortAddr.DropDownStyle = ComboBoxStyle.Simple;
                    cmbPortAddr.Text = driverInfo.PortAddrValue;
                }
                lblPortAddr.Visible = true;
                cmbPortAddr.Visible = true;
            }

            //设备地址
            if (driverInfo.DeviceAddrExplain.Length == 0)
            {
                lblDeviceAddr.Text = "";
                lblDeviceAddr.Visible = false;
                cmbDeviceAddr.Visible = false;
            }
            else
            {
                // When the port address is hidden, the device address moves left into its slot on
                // the same row; otherwise it goes back to its saved designer position.
                if (driverInfo.PortAddrExplain.Length == 0)
                {
                    lblDeviceAddr.Left = lblPortAddr.Left;
                    cmbDeviceAddr.Left = cmbPortAddr.Left;
                }
                else
                {
                    lblDeviceAddr.Left = lblDeviceAddr_Left;
                    cmbDeviceAddr.Left = cmbDeviceAddr_Left;
                }

                lblDeviceAddr.Text = driverInfo.DeviceAddrExplain;
                string[] sValue = driverInfo.DeviceAddrValue.Split('|');
                if (sValue.Length > 1)
                {
                    cmbDeviceAddr.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbDeviceAddr.Items.Clear();
                    foreach (string item in sValue)
                    {
                        cmbDeviceAddr.Items.Add(item);
                    }

                    cmbDeviceAddr.SelectedIndex = 0;
                }
                else
                {
                    cmbDeviceAddr.DropDownStyle = ComboBoxStyle.Simple;
                    cmbDeviceAddr.Text = driverInfo.DeviceAddrValue;
                }

                lblDeviceAddr.Visible = true;
                cmbDeviceAddr.Visible = true;
            }

            // When both address fields are hidden the whole address row is empty, so the config
            // rows below move up by one line.
            if (driverInfo.PortAddrExplain.Length == 0 && driverInfo.DeviceAddrExplain.Length == 0)
                index++;

            //端口配置
            if (driverInfo.PortConfigExplain.Length == 0)
            {
                // A hidden port config row adds one more line of shift for the device config row.
                index++;
                lblPortConfig.Text = "";
                lblPortConfig.Visible = false;
                cmbPortConfig.Visible = false;
            }
            else
            {
                // The saved designer top is restored before subtracting. For example, with both
                // addresses shown the port config label stays at 144, and with both hidden it
                // moves to 144 - 29 = 115.
                lblPortConfig.Top = lblPortConfig_Top;
                cmbPortConfig.Top = cmbPortConfig_Top;
                lblPortConfig.Top -= index * LineHeight;
                cmbPortConfig.Top -= index * LineHeight;

                lblPortConfig.Text = driverInfo.PortConfigExplain;
                string[] sValue = driverInfo.PortConfigValue.Split('|');
                if (sValue.Length > 1)
                {
                    cmbPortConfig.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbPortConfig.Items.Clear();
                    foreach (string item in sValue)
                    {
                        cmbPortConfig.Items.Add(item);
                    }

                    cmbPortConfig.SelectedIndex = 0;
                    
                }
                else
                {
                    cmbPortConfig.DropDownStyle = ComboBoxStyle.Simple;
                    cmbPortConfig.Text = driverInfo.PortConfigValue;
                }

                lblPortConfig.Visible = true;
                cmbPortConfig.Visible = true;
            }

            //设备配置
            if (driverInfo.DeviceConfigExplain.Length == 0)
            {
                // Worked example: with both addresses and the port config hidden, `index` is 2
                // here, and the device config label moves from 173 to 173 - 58 = 115.
                index++;
                lblDeviceConfig.Visible = false;
                cmbDeviceConfig.Visible = false;
            }
            else
            {
                // Same restore-then-shift rule as the port config row, using the shift collected
                // above.
                lblDeviceConfig.Top = lblDeviceConfig_Top;
                cmbDeviceConfig.Top = cmbDeviceConfig_Top;
                lblDeviceConfig.Top -= index * LineHeight;
                cmbDeviceConfig.Top -= index * LineHeight;

                lblDeviceConfig.Text = driverInfo.DeviceConfigExplain;
                string[] sValue = driverInfo.DeviceConfigValue.Split('|');
                if (sValue.Length > 1)
                {
                    cmbDeviceConfig.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmbDeviceConfig.Items.Clear();
                    foreach (string item in sValue)
                    {
                        cmbDeviceConfig.Items.Add(item);
                    }

                    cmbDeviceConfig.SelectedIndex = 0;
                }
                else
                {
                    cmbDeviceConfig.DropDownStyle = ComboBoxStyle.Simple;
                    cmbDeviceConfig.Text = driverInfo.DeviceConfigValue;
                }
                lblDeviceConfig.Visible = true;
                cmbDeviceConfig.Visible = true;
            }
        }

        /// <summary>
        /// 初始化设备驱动目录
        /// </summary>
        private void InitDriverTree()
        {
            // Builds one root per connection mode. Root names equal the mode, manufacturer nodes
            // are named `<mode>-<manufacturer>` and driver leaves `<mode>-<manufacturer>-<type>`.
            // The double-click handler uses a leaf's name directly as the `dicDriver` key, so a
            // choice only works when the driver's key has exactly that form.
            tvListDriver.Nodes.Clear();
            TreeNode node;
            node =  tvListDriver.Nodes.Add("SerialPort", "SerialPort", "", "");
            AddDriverItem(node, DeviceConnMode.SerialPort);
            node = tvListDriver.Nodes.Add("Ethernet", "Ethernet", "", "");
            AddDriverItem(node, DeviceConnMode.Ethernet);
            node = tvListDriver.Nodes.Add("CAN", "CAN", "", "");
            AddDriverItem(node, DeviceConnMode.CAN);
            node = tvListDriver.Nodes.Add("USB", "USB", "", "");
            AddDriverItem(node, DeviceConnMode.USB);
            node = tvListDriver.Nodes.Add("SPI", "SPI", "", "");
            AddDriverItem(node, DeviceConnMode.SPI);
            node = tvListDriver.Nodes.Add("I2C", "I2C", "", "");
            AddDriverItem(node, DeviceConnMode.I2C);
            node = tvListDriver.Nodes.Add("SDIO", "SDIO", "", "");
            AddDriverItem(node, DeviceConnMode.SDIO);
            node = tvListDriver.Nodes.Add("Zigbee", "Zigbee", "", "");
            AddDriverItem(node, DeviceConnMode.Zigbee);
            node = tvListDriver.Nodes.Add("LoRa", "LoRa", "", "");
            AddDriverItem(node, DeviceConnMode.LoRa);
            node = tvListDriver.Nodes.Add("NBIoT", "NBIoT", "", "");
            AddDriverItem(node, DeviceConnMode.NBIoT);
            node = tvListDriver.Nodes.Add("AD", "AD", "", "");
            AddDriverItem(node, DeviceConnMode.AD);
            node = tvListDriver.Nodes.Add("DA", "DA", "", "");
            AddDriverItem(node, DeviceConnMode.DA);
            node = tvListDriver.Nodes.Add("I", "I", "", "");
            AddDriverItem(node, DeviceConnMode.I);
            node = tvListDriver.Nodes.Add("Q", "Q", "", "");
            AddDriverItem(node, DeviceConnMode.Q);
            node = tvListDriver.Nodes.Add("PWM", "PWM", "", "");
            AddDriverItem(node, DeviceConnMode.PWM);
            node = tvListDriver.Nodes.Add("Other", "Other", "", "");
            AddDriverItem(node, DeviceConnMode.Other);
        }

        /// <summary>
        /// 初始化设备参考表
        /// </summary>
        private void InitDeviceTree()
        {
            // Builds a three-level reference tree: device group, then "model(name)" per device,
            // then "description -> port name" per port. The tree is rebuilt only when descriptions
            // exist. Node names are formed by appending indexes, for example "Device0",
            // "Device01", "Device012".
            if (YFIOS_Application.lstDeviceDescriptions.Count > 0)
            {
                tvDeviceView.Nodes.Clear();
                for (int i = 0; i < YFIOS_Application.lstDeviceDescriptions.Count; i++)
                {
                    TreeNode node = tvDeviceView.Nodes.Add("Device" + i.ToString(), YFIOS_Application.lstDeviceDescriptions[i].DeviceGatherName, "", "");
                    for (int j = 0; j < YFIOS_Application.lstDeviceDescriptions[i].Device.Count; j++)
                    {
                        TreeNode node1 = node.Nodes.Add(node.Name + j.ToString(),
                            YFIOS_Application.lstDeviceDescriptions[i].Device[j].DeviceModel + "(" + YFIOS_Application.lstDeviceDescriptions[i].Device[j].DeviceName + ")", "", "");

                        for (int k = 0; k < YFIOS_Application.lstDeviceDescriptions[i].Device[j].Port.Count; k++)
                        {
                            TreeNode node2 = node1.Nodes.Add(node1.Name + k.ToString(),
                                YFIOS_Application.lstDeviceDescriptions[i].Device[j].Port[k].PortDescription + " -> " + YFIOS_Application.lstDeviceDescriptions[i].Device[j].Port[k].PortName
                                ,"", "");
                            // The port index stored in the tag is what
                            // `tvDeviceView_NodeMouseDoubleClick` copies into the port address
                            // list.
                            node2.Tag = YFIOS_Application.lstDeviceDescriptions[i].Device[j].Port[k].PortIndex;
                        }
                    }
                    // Only the group level is expanded; devices and ports stay collapsed.
                    node.Expand();
                }
            }
        }

        /// <summary>
        /// 在TreeNode实例中，添加一个指定驱动项
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="mode">模式</param>
        private void AddDriverItem(TreeNode node, DeviceConnMode mode)
        {
            //先收集全部厂家信息
            List<string> lstManufacturer = new List<string>();
            // The outer pass finds each manufacturer of this mode once, and the inner pass then
            // adds every device type of that manufacturer under it. Nodes therefore appear in the
            // order the driver table enumerates, and a manufacturer with drivers in several modes
            // shows up under each of those modes.
            foreach (DriverInfo item in YFIOS_Application.dicDriver.Values)
            {
                if (item.ConnMode == mode && !lstManufacturer.Contains(item.Manufacturer))
                {
                    lstManufacturer.Add(item.Manufacturer);
                    TreeNode node1 = node.Nodes.Add(node.Name + "-" + item.Manufacturer, item.Manufacturer, "", "");

                    foreach (DriverInfo item1 in YFIOS_Application.dicDriver.Values)
                    {
                        if (item1.ConnMode == mode && item1.Manufacturer == item.Manufacturer)
                        {
                            node1.Nodes.Add(node1.Name + "-" + item1.DeviceType, item1.DeviceType, "", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Replace mode means the driver of an existing device was switched to a compatible
            // one. The device's bound item list is kept and the old device is removed. The main
            // window is then refreshed by simulating a left click on its selected tree node. From
            // here on the dialog saves a new device under the same name, which relies on the main
            // list's first selected row naming this device. It runs once: after a check below
            // has failed, the next OK saves the device taken here.
            if (IsReplace && !IsNew)
            {
                // This takes the bindings of the device named in the main list, before that device
                // is removed.
                this.lstItem = CYDEVO_AppDomain.iosApplication.GetDevice(this.fm.lvItem.SelectedItems[0].Text).lstItem;
                CYDEVO_AppDomain.iosApplication.RemoveDevice(this.fm.lvItem.SelectedItems[0].Text);
                this.fm.tvItem_NodeMouseClick(sender, new TreeNodeMouseClickEventArgs(this.fm.tvItem.SelectedNode, MouseButtons.Left, 1, 0, 0));
                // Because the old device was removed first, the duplicate-name check below does
                // not reject the same name, and the replacement is then saved as a new device.
                IsNew = true;
            }

            
            if (IsNew)
            {
                // Name checks run only for new devices, because existing names are read-only.
                if (txtDeviceName.Text.Length == 0)
                {
                    MessageBox.Show("设备名称不能为空！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tabBar.SelectedIndex = 0;
                    txtDeviceName.Focus();
                    return;
                }

                // The name must be a letter followed by up to 30 letters or digits, 1 to 31
                // characters in all. For example, "Dev01" passes, while "1Dev" and "Dev_1" fail.
                if (!Regex.IsMatch(txtDeviceName.Text, @"^[a-zA-Z][0-9a-zA-Z]{0,30}$"))
                {
                    MessageBox.Show("设备名称不合法，必须字母开头，字母或数字组合，长度1-31！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tabBar.SelectedIndex = 0;
                    txtDeviceName.Focus();
                    return;
                }
                //判断名称冲突
                if (CYDEVO_AppDomain.iosApplication.GetDevice(txtDeviceName.Text) != null)
                {
                    MessageBox.Show("设备名称已存在，请重新命名用户设备！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tabBar.SelectedIndex = 0;
                    txtDeviceName.Focus();
                    txtDeviceName.Select(0, txtDeviceName.Text.Length);
                    return;
                }

                // The new device object is created only after the name checks pass. If a later
                // check returns, this object stays in `device`, and the next OK builds a fresh one
                // because `IsNew` is still true.
                this.device = new YFIOS_Device();
                this.device.head.Name = txtDeviceName.Text;
            }

            if (txtDriverID.Text.Length == 0)
            {
                MessageBox.Show("驱动支持项不能为空！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tabBar.SelectedIndex = 0;
                txtDriverID.Focus();
                txtDriverID.Select(0, txtDriverID.Text.Length);
                return;
            }
            // Driver-derived fields are always taken from the driver table, not from the form.
            this.device.DriverID = txtDriverID.Text;

            DriverInfo driverInfo = YFIOS_Application.dicDriver[txtDriverID.Text];
            this.device.head.AutoFlag = driverInfo.AutoFlag;
            this.device.head.ConnMode = driverInfo.ConnMode;

            //获取硬件地址
            try
            {
                // An empty label means `InitDeviceParameter` hid the field, so the stored address
                // is left as it is. In list mode the item index is saved, and in text mode the
                // number is parsed; a parse failure lands in the catch below, which reports it on
                // the first tab.
                if (lblPortAddr.Text.Length > 0)
                {
                    if (cmbPortAddr.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        this.device.head.PortAddr = cmbPortAddr.SelectedIndex;
                    }
                    else
                    {
                        this.device.head.PortAddr = int.Parse(cmbPortAddr.Text);
                    }
                }
                if (lblDeviceAddr.Text.Length > 0)
                {
                    if (cmbDeviceAddr.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        this.device.head.DeviceAddr = cmbDeviceAddr.SelectedIndex;
                    }
                    else
                    {
                        if (cmbDeviceAddr.Text == null || cmbDeviceAddr.Text.Length == 0)
                        {
                            MessageBox.Show("地址域为空", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        this.device.head.DeviceAddr = int.Parse(cmbDeviceAddr.Text);
                    }

                }
            }
            catch (Exception ex)
            {
                tabBar.SelectedIndex = 0;
                MessageBox.Show(ex.Message.ToString(), CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //CAN地址冲突判断
            if (driverInfo.ConnMode == DeviceConnMode.CAN)
            {
                // A CAN device conflicts with another CAN device that has the same port and device
                // address; the device itself is skipped by name. For example, an existing CAN
                // device at port 0, address 5 blocks a new one at 0/5, but not one at 1/5.
                foreach (YFIOS_Device item in CYDEVO_AppDomain.iosApplication.lstDevice)
                {
                    if (item.head.Name == this.device.head.Name)
                    {
                        continue;
                    }

                    if (item.head.ConnMode == DeviceConnMode.CAN
                        && item.head.PortAddr == this.device.head.PortAddr
                        && item.head.DeviceAddr == this.device.head.DeviceAddr)
                    {
                        MessageBox.Show("CAN地址有冲突，其它设备已选用！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        tabBar.SelectedIndex = 0;
                        cmbDeviceAddr.Focus();
                        return;
                    }
                }
            }

            //获取端口配置
            this.device.head.PortConfig = cmbPortConfig.Text;

            //获取设备配置
            this.device.head.DeviceConfig = cmbDeviceConfig.Text;

            //获取其它参数
            try
            {
                // An empty box or a value outside the int range makes `int.Parse` throw. The catch
                // then switches to the second tab, where these boxes are, and stops without
                // saving.
                this.device.head.Scantime = int.Parse(txtScantime.Text);
                this.device.head.Overtime = int.Parse(txtOvertime.Text);
                this.device.head.ErrorScantime = int.Parse(txtErrorScantime.Text);
                this.device.head.ErrorMaxScantime = int.Parse(txtErrorMaxScantime.Text);
                this.device.head.AcceptBufferLength = int.Parse(txtAcceptBufferLength.Text);
                this.device.head.SendBufferLength = int.Parse(txtSendBufferLength.Text);
                this.device.head.ReadDataBufferLength = int.Parse(txtReadDataBufferLength.Text);
            }
            catch (Exception ex)
            {
                tabBar.SelectedIndex = 1;
                MessageBox.Show(ex.Message.ToString(), CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The check boxes are stored as 1 or 0, matching the nonzero test in the constructor.
            this.device.head.DebugMode = chkDebugMode.Checked ? 1 : 0;
            this.device.head.Disabled = chkDisable.Checked ? 1 : 0;
            this.device.Explanation = txtExplanation.Text;

            // In replace mode the bindings taken from the removed device are moved onto the new
            // device object.
            if (IsReplace)
            {
                if (lstItem != null)
                {
                    this.device.lstItem = lstItem;
                }
            }

            //批量命令使用的变量
            string Masterdev = "";// 预期批量创建的起始设备名字使用的起始值 部分
            // Together with `Masterdev`, this describes the start name split into a text prefix
            // and a trailing number; `MasterNimberLen` keeps the digit count so leading zeros
            // survive.
            int MasterNumber = 0;// 预期批量创建的起始设备名字使用的起始值 数字 在后面的for语句中参与迭代运算
            int MasterNimberLen = 0;// 预期批量创建的起始设备名字使用的起始值 数字 的位数 在后面的for语句中参与迭代运算
            int MasterDevAddr = 0;//预期批量创建的起始设备地址使用的起始值
            int Copynumber = 0;//批量创建的个数

            #region -- <1>  检测 若复选框批量创建被选中 --<1> --

            // Batch creation runs only for new devices. It returns before the config-panel and
            // single-device steps further down, so the device built here serves only as a template
            // and is never added itself.
            if (IsNew && chkBatchCreate.Checked)
            {

                pnlnfo.Visible = true;

                lblInfoShow.Text = "正在检测设备名称合法性 ...";

                int Masterdevnamelen = -1;
                bool bIsOKNumber = false;
                // The scan runs from the end to find where the trailing run of digits starts. For
                // "Dev007", position 3 is the first digit after a letter, so the prefix is "Dev".
                // The name regex guarantees a leading letter, so the loop never needs position 0.
                for (int i = this.device.head.Name.Length - 1; i > 0; i--)
                {
                    if (Char.IsNumber(device.head.Name[i]) && !Char.IsNumber(device.head.Name[i - 1]))
                    {
                        Masterdevnamelen = i;
                        break;
                    }
                }

                #region <1> 批量创建的预期可用起始名字检测 <1>
                {
                    if (Masterdevnamelen > 0)
                    {
                        //起始名字中从最低位开始所有的连续数字组成的数值得到一个临时的字符串
                        string tmpstr = this.device.head.Name.Substring(Masterdevnamelen);
                        // A digit run that does not reach the end is rejected. For example, in
                        // "Dev7A" the scan stops at "7", but "7A" is not all digits, so no batch
                        // is made.
                        if (IsNumber(tmpstr))//临时字符串中全部为数字
                        {
                            //起始名字中的数字以外部分
                            Masterdev = this.device.head.Name.Substring(0, Masterdevnamelen);
                            MasterNumber = int.Parse(tmpstr);
                            MasterNimberLen = tmpstr.Length;// 起始名字中从最低位开始所有的连续数字组成的数值 的字符串长度
                            bIsOKNumber = true;
                        }
                    }

                    if (!bIsOKNumber)
                    {
                        pnlnfo.Visible = false;
                        MessageBox.Show("批量命名不符合规范，名字后面必须有若干位数字（0开头或非0开头）!", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                #endregion

                #region <2> 批量创建的预期设备地址检测  <2>
                {
                    lblInfoShow.Text = "正在检测设备地址合法性 ...";
                    // The batch needs a typed numeric device address, because each copy gets the
                    // next address. The label must mention an address, and the field must be in
                    // text mode and hold only digits.
                    if (lblDeviceAddr.Text.IndexOf("地址") < 0 || cmbDeviceAddr.DropDownStyle != ComboBoxStyle.Simple || !IsNumber(cmbDeviceAddr.Text))
                    {
                        pnlnfo.Visible = false;
                        MessageBox.Show("批量创建必须含地址项（没有发现地址项或地址配置错）!", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                #endregion

                MasterDevAddr = int.Parse(cmbDeviceAddr.Text);

                // The list index maps back to the count; index 0 means 2 devices.
                Copynumber = cmbBatchCreateNum.SelectedIndex + 2;


                #region <3> 检测创建预期个数的设备后,设备总数是否超过现有设备许可数量 <4>
                {
                    // The check counts every copy, including the one that carries the start name,
                    // against the global device limit.
                    if (CYDEVO_AppDomain.iosApplication.lstDevice.Count + Copynumber > YFIOS_Application.g_MaxChannelCount)
                    {
                        pnlnfo.Visible = false;
                        MessageBox.Show("最大可加载用户设备数为" + YFIOS_Application.g_MaxChannelCount.ToString() + "个，请减少批量创建的设备数！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                #endregion


                #region <4> 检测预期批量创建的设备的名称及变量是否和原有的名称及变量重复 <2>
                {
                    lblInfoShow.Text = "正在检测新创建设备名称及变量 ...";

                    #region <4.1>预期批量创建的设备名称检测 <2.1>
                    // The start name is the first of the batch. Names keep the digit width:
                    // "Dev007" with 3 copies gives Dev007, Dev008 and Dev009. A wider number
                    // simply grows, so "Dev9" gives Dev9, Dev10 and Dev11.
                    for (int i = MasterNumber; i < MasterNumber + Copynumber; i++)
                    {
                        string strNewname = Masterdev + i.ToString("D" + MasterNimberLen.ToString());
                        if (CYDEVO_AppDomain.iosApplication.GetDevice(strNewname) != null)
                        {
                            MessageBox.Show("批量创建的设备名称" + strNewname + "已存在，请重新命名或删除重名的用户设备！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            pnlnfo.Visible = false;
                            return;
                        }

                        #region <4.2> 预期批量创建的设备名称变量检测  <2.2>
                        // A leftover `<name>:CommState` variable also blocks that name, because
                        // each copy may create one.
                        foreach (IOData item in CYDEVO_AppDomain.iosApplication.lstIOData)
                        {
                            if (item.Name == strNewname + ":CommState")
                            {
                                MessageBox.Show("批量创建的设备IO变量已存在，请重新命名或删除重名的用户IO变量！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                pnlnfo.Visible = false;
                                return;
                            }
                        }
                        #endregion

                    }
                    #endregion


                    //目前批量创建功能仅支持常规设备 <2>
                    if (MessageBox.Show("目前批量创建功能仅支持常规设备，确认要批量创建" + Copynumber + "个设备吗?", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        pnlnfo.Visible = false;// <4> 检测预期批量创建的设备的名称及变量是否和原有的名称及变量重复 退出不创建 <2>
                        return;
                    }


                    #region <5> 预期批量创建的设备名称是否需要自动创建变量 当前需要创建的设备名称不和原有的设备名称及变量重复 <2>

                    //  当设定允许自动检测IO变量 且检测设定IO变量
                    // Every copy is created; its variables only when the driver makes them and the box is ticked.
                    bool bAutoValue = (this.device.head.AutoFlag & (int)DeviceAutoFlag.LinkAutoValue) > 0 && chkAutoValue.Checked;
                    {
                        // The IO count is taken once before any copy is made, so each limit check
                        // compares the total for the whole batch against the database maximum.
                        int lstIODatacount = CYDEVO_AppDomain.iosApplication.lstIOData.Count;// IO当前个数
                        for (int i = MasterNumber; i < MasterNumber + Copynumber; i++)
                        {
                            // Each copy starts from the configured template and gets its own name,
                            // address and bindings.
                            YFIOS_Device newdev = (YFIOS_Device)this.device.Clone();
                            newdev.lstItem.Clear();//  清除并重新创建IO对象表
                            newdev.head.Name = Masterdev + i.ToString("D" + MasterNimberLen.ToString());//  创建向的设备对象的名称
                            // Addresses rise by one per copy from the typed start; for example, 5
                            // with 3 copies gives 5, 6 and 7.
                            newdev.head.DeviceAddr = MasterDevAddr++;//  创建向的设备对象的地址
                            lblInfoShow.Text = "正在创建设备 " + newdev.head.Name + " ...";

                            #region <5.1> 自动搜索驱动 创建变量  从驱动xml配置文件中 <1>
                            if (bAutoValue && (newdev.head.AutoFlag & (int)DeviceAutoFlag.ConfigDataVar) > 0)
                            {
                                if (newdev.Config != null)
                                {
                                    // The config bytes are read as UTF-8 text and split on '|'.
                                    // Only even-position entries are variable records, each
                                    // holding ';'-separated Name, Type, Value, Comment, RWMode,
                                    // RWFlag, LO and HO. Five entries therefore give two records,
                                    // taken from positions 0 and 2.
                                    string cfgStr = new string(ASCIIEncoding.UTF8.GetChars(newdev.Config));
                                    string[] Items = cfgStr.Split('|');

                                    // The projected number of config variables for all copies,
                                    // added to the current count, must stay within `MaxDBCount`.
                                    if (Items.Length * Copynumber / 2 + lstIODatacount > CYDEVO_AppDomain.iosApplication.head.MaxDBCount)
                                    {
                                        pnlnfo.Visible = false;
                                        MessageBox.Show("最大IO数据库条目数为" + CYDEVO_AppDomain.iosApplication.head.MaxDBCount.ToString() + "个，请减少批量创建的设备数或者允许更多的IO条数！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }

                                    for (int j = 0; j < Items.Length / 2; j++)
                                    {
                                        string[] TempItem = Items[j * 2].Split(';');

                                        IOData newIOItem = new IOData();
                                        newIOItem.Name = newdev.head.Name + ":" + TempItem[0];
                                        newIOItem.Type = TempItem[1];
                                        newIOItem.Value = TempItem[2];
                                        newIOItem.Comment = TempItem[3];
                                        newIOItem.RWMode = TempItem[4];
                                        newIOItem.RWFlag = TempItem[5];
                                        newIOItem.LO = TempItem[6];
                                        newIOItem.HO = TempItem[7];
                                        CYDEVO_AppDomain.iosApplication.lstIOData.Add(newIOItem);

                                        JaldeDor.IOItem dItem = new JaldeDor.IOItem();
                                        dItem.Name = newIOItem.Name;
                                        // `Param[0]` holds the record's position among the
                                        // variable records.
                                        dItem.Param[0] = j;                                        
                                        newdev.lstItem.Add(dItem);
                                    }

                                    // Each copy also gets a read-only `CommState` variable, bound
                                    // one past the last record. With two records it gets
                                    // `Param[0]` = 2.
                                    IOData IOItem = new IOData();
                                    IOItem.Name = newdev.head.Name + ":CommState";
                                    IOItem.Type = "I";
                                    IOItem.Value = "";
                                    IOItem.Comment = "";
                                    IOItem.RWMode = "0";
                                    IOItem.RWFlag = "R";
                                    IOItem.LO = "";
                                    IOItem.HO = "";
                                    CYDEVO_AppDomain.iosApplication.lstIOData.Add(IOItem);

                                    JaldeDor.IOItem dItem1 = new JaldeDor.IOItem();
                                    dItem1.Name = IOItem.Name;
                                    dItem1.Param[0] = Items.Length / 2;
                                    newdev.lstItem.Add(dItem1);
                                }
                            }
                            #endregion

                            #region <5.2> 手动创建变量 <1>
                            else if (bAutoValue)
                            {
                                string[] varname = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemName].Split('|');
                                string[] vartype = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemDataType].Split('|');
                                string[] varmode = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemRWMode].Split('|');
                                string[] vardefault = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemDefaultValue].Split('|');
                                string[] varexplain = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemDescription].Split('|');

                                if (varname.Length * Copynumber + lstIODatacount > CYDEVO_AppDomain.iosApplication.head.MaxDBCount)
                                {
                                    pnlnfo.Visible = false;
                                    MessageBox.Show("最大IO数据库条目数为" + CYDEVO_AppDomain.iosApplication.head.MaxDBCount.ToString() + "个，请减少批量创建的设备数或者允许更多的IO条数！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }


                                for (int k = 0; k < varname.Length; k++)
                                {
                                    IOData IOItem = new IOData();
                                    IOItem.Name = newdev.head.Name + ":" + varname[k];
                                    IOItem.Type = vartype[k];
                                    IOItem.Value = vardefault[k];
                                    IOItem.Comment = varexplain[k];
                                    IOItem.RWMode = varmode[k];
                                    // RWMode "0" and "2" map to "R", "1" to "N", and "3" and "4"
                                    // to "n"; any other mode leaves `RWFlag` unset. This path
                                    // creates no `CommState` variable.
                                    switch (IOItem.RWMode)
                                    {
                                        case "0":
                                            IOItem.RWFlag = "R";
                                            break;
                                        case "1":
                                            IOItem.RWFlag = "N";
                                            break;
                                        case "2":
                                            IOItem.RWFlag = "R";
                                            break;
                                        case "3":
                                            IOItem.RWFlag = "n";
                                            break;
                                        case "4":
                                            IOItem.RWFlag = "n";
                                            break;
                                    }
                                    IOItem.LO = "";
                                    IOItem.HO = "";
                                    CYDEVO_AppDomain.iosApplication.lstIOData.Add(IOItem);

                                    JaldeDor.IOItem dItem = new JaldeDor.IOItem();
                                    dItem.Name = IOItem.Name;
                                    dItem.Param[0] = k;
                                    newdev.lstItem.Add(dItem);
                                }
                            }
                            #endregion

                            // Each finished copy is appended to the device list straight away. An
                            // IO limit failure in a later copy therefore leaves the earlier copies
                            // and their variables in place.
                            CYDEVO_AppDomain.iosApplication.lstDevice.Add(newdev);
                        }// for end
                    }
                    #endregion

                }// <4> 检测预期批量创建的设备的名称及变量是否和原有的名称及变量重复 <2>
                #endregion

                pnlnfo.Visible = false;// <4> 检测预期批量创建的设备的名称及变量是否和原有的名称及变量重复 退出创建 <2>

                // This marks the application model as changed before the dialog closes.
                CYDEVO_AppDomain.IsApplicationChange = true;
                this.Close();
                return;
            }
            #endregion

            #region -- <2> 正常创建设备 加载 --<2> --

            // When the driver has config panels, their byte block is read. If `GetIOConfigSize`
            // reports a leading IO-variable section, that section defines variables and only the
            // bytes after it are kept as `device.Config`; otherwise the whole block is kept.
            if (iConfig != null)
            {
                try
                {
                    //获取配置参数
                    byte[] cfg = iConfig.GetConfig();
                    IOConfig ioc = new IOConfig(cfg);
                    int ConfigSize = 0;
                    if ((ConfigSize = ioc.GetIOConfigSize(cfg)) > 0)
                    {
                        string[] IONames = ioc.IONames.Split('|');

                        List<IOData> lstItem = new List<IOData>();

                        #region -- <1> 搜索执行替换创建操作 找到需要替换创建IO变量 --<1> --

                        // A first name starting with '!' switches to full-name mode. An existing
                        // variable is collected for replacement when "!" plus its full name
                        // appears among the config names.
                        if (IONames.Length != 0 && IONames[0][0] == '!')
                        {
                            //若配置文件中变量名以!开头 则按 ! + 变量完整名称 查找需要替换的变量
                            foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                            {
                                for (int i = 0; i < IONames.Length; i++)
                                {
                                    if (IONames[i] == "!" + io.Name)
                                    {
                                        //存储需要替换的变量
                                        lstItem.Add(io);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //查找以当前设备名为前缀的变量
                            foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                            {
                                // In prefix mode the code collects variables owned by this device,
                                // including those under the device name followed by digits. For
                                // example, device "Dev" collects "Dev:X" and "Dev2:X". An exact
                                // match on the prefix also drops the device's current bindings.
                                if (io.Name.IndexOf(':') > 0)
                                {
                                    string[] Names = io.Name.Split(':');

                                    if (Names[0] == this.device.head.Name)
                                    {
                                        //变量名前部分为当前设备名
                                        lstItem.Add(io);
                                        if (this.device.lstItem != null && this.device.lstItem.Count > 0)
                                        {
                                            this.device.lstItem.Clear();// 清空设备变量列表
                                        }

                                    }
                                    else if (Names[0].IndexOf(this.device.head.Name) == 0 && this.IsNumber(Names[0].Substring(this.device.head.Name.Length)))
                                    {
                                        //变量名前部分为当前设备名加数字
                                        lstItem.Add(io);
                                    }
                                }
                            }

                            //按配置文件变量名查找需要替换的变量
                            foreach (IOData io in CYDEVO_AppDomain.iosApplication.lstIOData)
                            {
                                // Variables named as the device name directly followed by a config
                                // name are collected too; such config names carry their own colon.
                                if (io.Name.IndexOf(':') > 0)
                                {
                                    foreach (string name in IONames)
                                    {
                                        if (io.Name == this.device.head.Name + name)
                                        {
                                            lstItem.Add(io);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        #region -- <2> 按照设计创建新变量并加入变量列表 --<2> --
                        // Everything collected is deleted first, so the variables re-created below
                        // do not duplicate them.
                        foreach (IOData removeItem in lstItem)
                        {
                            CYDEVO_AppDomain.iosApplication.lstIOData.Remove(removeItem);
                        }
                        if (chkAutoValue.Checked)
                        {

                            string[] IOType = ioc.IOTypes.Split('|');
                            string[] IORWMode = ioc.IORWModes.Split('|');
                            string[] IOValue = ioc.IOValues.Split('|');
                            string[] IOComment = ioc.IOComments.Split('|');

                            // Names are built in three ways. With device "Dev", "!Sys:Run" becomes
                            // "Sys:Run", "Sub:Temp" becomes "DevSub:Temp", and "Speed" becomes
                            // "Dev:Speed". These variables are added only to `lstIOData`, not to
                            // the device's bindings.
                            for (int i = 0; i < IONames.Length; i++)
                            {
                                IOData IOItem = new IOData();
                                if (IONames[i][0] == '!')// !为确定唯一性功能符号， 若名称以！开始，则后面一定是变量完整名称
                                {
                                    IOItem.Name = IONames[i].Substring(1);
                                }
                                else if (IONames[i].IndexOf(':') > 0)// 若名字中带有冒号则直接接在设备名后
                                {
                                    IOItem.Name = device.head.Name + IONames[i];
                                }
                                else
                                {
                                    IOItem.Name = device.head.Name + ":" + IONames[i];
                                }
                                IOItem.Type = IOType[i];
                                IOItem.Value = IOValue[i];
                                IOItem.Comment = IOComment[i];
                                IOItem.RWMode = IORWMode[i];
                                switch (IOItem.RWMode)
                                {
                                    case "0":
                                        IOItem.RWFlag = "R";
                                        break;
                                    case "1":
                                        IOItem.RWFlag = "N";
                                        break;
                                    case "2":
                                        IOItem.RWFlag = "R";
                                        break;
                                    case "3":
                                        IOItem.RWFlag = "n";
                                        break;
                                    case "4":
                                        IOItem.RWFlag = "n";
                                        break;
                                }
                                IOItem.LO = "";
                                IOItem.HO = "";
                                CYDEVO_AppDomain.iosApplication.lstIOData.Add(IOItem);
                            }
                        }
                        #endregion

                        #region -- <3> 剩余配置数据保存到设备 -- <3> --
                        {
                            // Only the bytes after the IO section are kept. For example, a
                            // 100-byte block with a 40-byte section stores bytes 40 to 99 as the
                            // device's 60-byte config.
                            byte[] cfg2 = new byte[cfg.Length - ConfigSize];
                            System.Array.Copy(cfg, ConfigSize, cfg2, 0, cfg2.Length);
                            device.Config = cfg2;
                        }
                        #endregion

                    }
                    else
                    {
                        device.Config = cfg;
                    }
                }
                catch (Exception ex)
                {
                    // Tab index 2 is the first driver config tab, added by `ShowConfigPanel`.
                    tabBar.SelectedIndex = 2;
                    MessageBox.Show(ex.Message.ToString(), CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;

                }
            }

            // For drivers that link variables automatically, existing variables are reconciled
            // with the check box. `flag` tells whether a `CommState` variable exists now: if it
            // exists but the box is clear, the variables are removed; if it is missing but the box
            // is ticked, they are created. When both agree, nothing changes.
            if ((device.head.AutoFlag & (int)DeviceAutoFlag.LinkAutoValue) > 0)
            {
                bool flag = AddDataFlag();
                if (flag && !chkAutoValue.Checked)
                {
                    if ((device.head.AutoFlag & (int)DeviceAutoFlag.ConfigDataVar) > 0)
                    {
                        if (device.Config != null)
                        {
                            // Removal uses the same record layout as creation, so only
                            // even-position entries name variables.
                            string cfgStr = new string(ASCIIEncoding.UTF8.GetChars(device.Config));
                            string[] Items = cfgStr.Split('|');
                            for (int i = 0; i < Items.Length / 2; i++)
                            {
                                string[] TempItem = Items[i * 2].Split(';');
                                CYDEVO_AppDomain.iosApplication.RemoveIOData(device.head.Name + ":" + TempItem[0]);
                            }
                            CYDEVO_AppDomain.iosApplication.RemoveIOData(device.head.Name + ":CommState");
                        }
                    }
                    else
                    {
                        string[] varname = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemName].Split('|');
                        for (int i = 0; i < varname.Length; i++)
                        {
                            CYDEVO_AppDomain.iosApplication.RemoveIOData(device.head.Name + ":" + varname[i]);
                        }
                    }
                    // Bindings are cleared together with the removed variables so the device
                    // refers to none of them.
                    this.device.lstItem.Clear();
                }

                if (!flag && chkAutoValue.Checked)
                {
                    //清空现有变量
                    this.device.lstItem.Clear();

                    if ((device.head.AutoFlag & (int)DeviceAutoFlag.ConfigDataVar) > 0)
                    {
                        if (device.Config != null)
                        {
                            // This is the single-device form of the batch code above: each record
                            // becomes a variable bound by its record position, and a `CommState`
                            // variable is bound one past the last record.
                            string cfgStr = new string(ASCIIEncoding.UTF8.GetChars(device.Config));
                            string[] Items = cfgStr.Split('|');
                            for (int i = 0; i < Items.Length / 2; i++)
                            {
                                string[] TempItem = Items[i * 2].Split(';');

                                IOData IOItem = new IOData();
                                IOItem.Name = device.head.Name + ":" + TempItem[0];
                                IOItem.Type = TempItem[1];
                                IOItem.Value = TempItem[2];
                                IOItem.Comment = TempItem[3];
                                IOItem.RWMode = TempItem[4];
                                IOItem.RWFlag = TempItem[5];
                                IOItem.LO = TempItem[6];
                                IOItem.HO = TempItem[7];
                                CYDEVO_AppDomain.iosApplication.lstIOData.Add(IOItem);

                                JaldeDor.IOItem dItem = new JaldeDor.IOItem();
                                dItem.Name = IOItem.Name;
                                dItem.Param[0] = i;
                                device.lstItem.Add(dItem);
                            }

                            //IOData 
                            IOData IOItem1 = new IOData();
                            IOItem1.Name = device.head.Name + ":CommState";
                            IOItem1.Type = "I";
                            IOItem1.Value = "";
                            IOItem1.Comment = "";
                            IOItem1.RWMode = "0";
                            IOItem1.RWFlag = "R";
                            IOItem1.LO = "";
                            IOItem1.HO = "";
                            CYDEVO_AppDomain.iosApplication.lstIOData.Add(IOItem1);

                            //IOItem
                            IOItem dItem1 = new IOItem();
                            dItem1.Name = IOItem1.Name;
                            dItem1.Param[0] = Items.Length / 2;
                            device.lstItem.Add(dItem1);
                        }
                    }
                    else
                    {
                        // Variables come from the driver's parallel item lists, with the same
                        // RWMode-to-flag mapping as the batch path.
                        string[] varname = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemName].Split('|');
                        string[] vartype = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemDataType].Split('|');
                        string[] varmode = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemRWMode].Split('|');
                        string[] vardefault = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemDefaultValue].Split('|');
                        string[] varexplain = driverInfo.ItemValue[(int)DriverItemValueIndex.ItemDescription].Split('|');

                        for (int i = 0; i < varname.Length; i++)
                        {
                            IOData IOItem = new IOData();
                            IOItem.Name = device.head.Name + ":" + varname[i];
                            IOItem.Type = vartype[i];
                            IOItem.Value = vardefault[i];
                            IOItem.Comment = varexplain[i];
                            IOItem.RWMode = varmode[i];
                            switch (IOItem.RWMode)
                            {
                                case "0":
                                    IOItem.RWFlag = "R";
                                    break;
                                case "1":
                                    IOItem.RWFlag = "N";
                                    break;
                                case "2":
                                    IOItem.RWFlag = "R";
                                    break;
                                case "3":
                                    IOItem.RWFlag = "n";
                                    break;
                                case "4":
                                    IOItem.RWFlag = "n";
                                    break;
                            }
                            IOItem.LO = "";
                            IOItem.HO = "";
                            CYDEVO_AppDomain.iosApplication.lstIOData.Add(IOItem);

                            JaldeDor.IOItem dItem = new JaldeDor.IOItem();
                            dItem.Name = IOItem.Name;
                            dItem.Param[0] = i;
                            device.lstItem.Add(dItem);
                        }
                    }
                }
            }

            // Only new devices are appended. An edited device was changed through the reference
            // given to the constructor, so nothing is added for it.
            if (IsNew)
            {
                CYDEVO_AppDomain.iosApplication.lstDevice.Add(device);
            }
            #endregion

            CYDEVO_AppDomain.IsApplicationChange = true;
            this.Close();
        }


        /// <summary>
        /// Returns true only for non-empty strings made entirely of the digits 0 to 9. For example,
        /// "007" passes, while "7A", "" and " " fail; the blank check is needed because the pattern
        /// itself also matches an empty string.
        /// </summary>
        public bool IsNumber(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return false;
            System.Text.RegularExpressions.Regex MyRegex = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");
            return MyRegex.IsMatch(s);
        }


        /// <summary>
        /// Linear search over all IO variables by exact name, stopping at the first match.
        /// </summary>
        private bool IsIoExists(string name, bool Flag = false)
        {
            foreach (IOData item in CYDEVO_AppDomain.iosApplication.lstIOData)
            {
                if (item.Name == name) return true;
            }
            return false;
        }

        /// <summary>
        /// 输入过滤
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void InputNum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and backspace (character code 8) pass; every other key is swallowed.
            if (e.KeyChar != (char)8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 驱动目录按钮
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void btnSelectDriver_Click(object sender, System.EventArgs e)
        {
            // The button only toggles the tree. A driver is chosen by double-clicking a leaf, and
            // `tabBar_SelectedIndexChanged` hides the tree when leaving the first tab.
            tvListDriver.Visible = !tvListDriver.Visible;
        }
        private int lblPortConfig_Top;
        private int cmbPortConfig_Top;
        private int lblDeviceConfig_Top;
        private int cmbDeviceConfig_Top;
        private int lblDeviceAddr_Left;
        private int cmbDeviceAddr_Left;
        private System.Windows.Forms.TreeView tvListDriver;

        /// <summary>
        /// 选择需要的驱动
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void tvListDriver_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            // Only level-2 nodes are drivers; double-clicking a mode or manufacturer node does
            // nothing. Choosing the current driver again only closes the tree.
            if (e.Node.Level == 2)
            {
                tvListDriver.Visible = false;

                if (txtDriverID.Text == e.Node.Name)
                    return;

                if (!IsNew)
                {
                    // An existing device that has bound variables may only switch to a driver
                    // whose item descriptions and item values match element by element.
                    YFIOS_Device dev = CYDEVO_AppDomain.iosApplication.GetDevice(txtDeviceName.Text);
                    if (dev.lstItem.Count > 0)
                    {
                        DriverInfo oldDriverInfo = YFIOS_Application.dicDriver[txtDriverID.Text];
                        DriverInfo driverInfo = YFIOS_Application.dicDriver[e.Node.Name];

                        bool flag = true;
                        #region 比较驱动项
                        if (driverInfo.ItemExplain.Length == oldDriverInfo.ItemExplain.Length)
                        {
                            for (int i = 0; i < driverInfo.ItemExplain.Length; i++)
                            {
                                if (driverInfo.ItemExplain[i] != oldDriverInfo.ItemExplain[i])
                                {
                                    flag = false;
                                    break;
                                }
                            }

                            for (int i = 0; i < driverInfo.ItemValue.Length; i++)
                            {
                                if (driverInfo.ItemValue[i] != oldDriverInfo.ItemValue[i])
                                {
                                    flag = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            flag = false;
                        }
                        #endregion
                        // `IsReplace` is reset before each check, so a rejected choice also
                        // cancels an earlier accepted one. An existing device with no bound
                        // variables changes driver without entering replace mode.
                        IsReplace = false;
                        if (flag == false)
                        {
                            MessageBox.Show("新选择驱动和现有驱动配置选项不兼容，请解除" + dev.lstItem.Count.ToString() + "个已绑定该用户设备的数据变量，然后再进行驱动更换操作！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        else
                        {
                            IsReplace = true;
                        }
                    }
                }
                else
                {
                    // For new devices the auto-variable box follows the driver's flag: it is
                    // enabled and ticked when the driver links variables, and disabled and cleared
                    // when it does not.
                    if ((YFIOS_Application.dicDriver[e.Node.Name].AutoFlag & (int)DeviceAutoFlag.LinkAutoValue) > 0)
                    {
                        chkAutoValue.Enabled = true;
                        chkAutoValue.Checked = true;
                    }
                    else
                    {
                        chkAutoValue.Enabled = false;
                        chkAutoValue.Checked = false;
                    }
                }
                // The ID box must be updated before `InitDeviceParameter` reads it. The
                // driver-specific tabs beyond the two fixed ones are removed before the new
                // driver's panels are added.
                txtDriverID.Text = e.Node.Name;
                this.InitDeviceParameter();

                while (tabBar.TabPages.Count > 2)
                {
                    tabBar.TabPages.RemoveAt(tabBar.TabPages.Count - 1);
                }
                ShowConfigPanel(e.Node.Name);
            }
        }

        /// <summary>
        /// 显示驱动中的Config参数修改
        /// </summary>
        /// <param name="key">驱动键值</param>
        private void ShowConfigPanel(string key)
        {
            // `iConfig` is cleared first, so a driver without config panels leaves it null and
            // `btnOK_Click` skips the config step.
            this.iConfig = null;
            if (YFIOS_Application.dicDriverConfig.ContainsKey(key))
            {
                this.iConfig = YFIOS_Application.dicDriverConfig[key];
                // New devices pass null config. An existing device passes its current config
                // bytes, even when the panels belong to a newly chosen driver.
                System.Windows.Forms.Panel[] panels = iConfig.GetPanel((device != null) ? device.Config : null, CYDEVO_AppDomain.iosApplication.g_ConfigParameter);
                foreach (System.Windows.Forms.Panel item in panels)
                {
                    item.Left = 0;
                    item.Top = 0;
                    // Each panel becomes its own tab, titled by the string in its `Tag`, and fills
                    // that tab from the top-left corner.
                    tabBar.TabPages.Add((string)item.Tag);
                    item.Parent = tabBar.TabPages[tabBar.TabPages.Count - 1];
                }
            }
        }


        /// <summary>
        /// 判断是否自动添加变量
        /// </summary>
        /// <returns></returns>
        private bool AddDataFlag()
        {
            // Exact-name search for `<device name>:CommState`. It needs `device` set, which holds
            // in both callers: the constructor's edit branch and `btnOK_Click` after the device is
            // prepared.
            bool flag = false;
            foreach (IOData item in CYDEVO_AppDomain.iosApplication.lstIOData)
            {
                if (item.Name == (device.head.Name + ":CommState"))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        private void tabBar_SelectedIndexChanged(object sender, System.EventArgs e) //  当 基本参数 选项卡选中后方可使用
        {
            // The scan-period note shows only on the second tab, and the reference button and
            // batch controls only on the first.
            this.lblInfo.Visible = this.tabBar.SelectedIndex == 1;
            this.btnDeviceView.Visible = this.tabBar.SelectedIndex == 0;
            this.chkBatchCreate.Visible = this.tabBar.SelectedIndex == 0;
            this.cmbBatchCreateNum.Visible = this.tabBar.SelectedIndex == 0;
            if (!this.IsNew)
            {
                this.chkBatchCreate.Visible = this.tabBar.SelectedIndex == 0;
                this.cmbBatchCreateNum.Visible = this.tabBar.SelectedIndex == 0;
            }

            // The pop-up trees belong to the first tab's fields, so they are hidden when another
            // tab is chosen.
            if (this.tabBar.SelectedIndex != 0 && this.tvListDriver.Visible == true)
            {
                this.tvListDriver.Visible = false;
            }
            if (this.tabBar.SelectedIndex != 0 && this.tvDeviceView.Visible == true)
            {
                this.tvDeviceView.Visible = false;
            }
        }

        private void tvDeviceView_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            // Only port nodes (level 2) carry an index in their `Tag`. It is applied only when the
            // port address field is visible, has items, and the index is within range.
            if (e.Node.Level == 2)
            {
                tvDeviceView.Visible = false;
                if (cmbPortAddr.Visible && cmbPortAddr.Items.Count > 0)
                {
                    int index = (int)e.Node.Tag;
                    if (index < cmbPortAddr.Items.Count)
                    {
                        cmbPortAddr.SelectedIndex = index;
                    }
                }
            }
        }

        private void btnDeviceView_Click(object sender, EventArgs e)
        {
            tvDeviceView.Visible = !tvDeviceView.Visible;
        }

        private void chkBatchCreate_CheckedChanged(object sender, EventArgs e)
        {
            // The count list can be changed only while batch creation is ticked.
            cmbBatchCreateNum.Enabled = chkBatchCreate.Checked;
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This disposes the designer container, then lets the base form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserDevice));
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.picLine1 = new System.Windows.Forms.PictureBox();
            this.picLine2 = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabBar = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkDisable = new System.Windows.Forms.CheckBox();
            this.cmbPortAddr = new System.Windows.Forms.ComboBox();
            this.cmbDeviceConfig = new System.Windows.Forms.ComboBox();
            this.cmbPortConfig = new System.Windows.Forms.ComboBox();
            this.cmbDeviceAddr = new System.Windows.Forms.ComboBox();
            this.lblDeviceAddr = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.txtExplanation = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblDeviceConfig = new System.Windows.Forms.Label();
            this.lblPortConfig = new System.Windows.Forms.Label();
            this.lblPortAddr = new System.Windows.Forms.Label();
            this.btnSelectDriver = new System.Windows.Forms.Button();
            this.txtDriverID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkAutoValue = new System.Windows.Forms.CheckBox();
            this.chkDebugMode = new System.Windows.Forms.CheckBox();
            this.txtScantime = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtReadDataBufferLength = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSendBufferLength = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAcceptBufferLength = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtErrorMaxScantime = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtErrorScantime = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtOvertime = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnDeviceView = new System.Windows.Forms.Button();
            this.tvDeviceView = new System.Windows.Forms.TreeView();
            this.chkBatchCreate = new System.Windows.Forms.CheckBox();
            this.cmbBatchCreateNum = new System.Windows.Forms.ComboBox();
            this.pnlnfo = new System.Windows.Forms.Panel();
            this.lblInfoShow = new System.Windows.Forms.Label();
            this.tvListDriver = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLine2)).BeginInit();
            this.tabBar.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.pnlnfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // picFlag
            // 
            this.picFlag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picFlag.Image = ((System.Drawing.Image)(resources.GetObject("picFlag.Image")));
            this.picFlag.Location = new System.Drawing.Point(14, 17);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(119, 223);
            this.picFlag.TabIndex = 0;
            this.picFlag.TabStop = false;
            // 
            // picLine1
            // 
            this.picLine1.BackColor = System.Drawing.Color.Silver;
            this.picLine1.Location = new System.Drawing.Point(0, 255);
            this.picLine1.Name = "picLine1";
            this.picLine1.Size = new System.Drawing.Size(471, 1);
            this.picLine1.TabIndex = 1;
            this.picLine1.TabStop = false;
            // 
            // picLine2
            // 
            this.picLine2.BackColor = System.Drawing.Color.White;
            this.picLine2.Location = new System.Drawing.Point(0, 256);
            this.picLine2.Name = "picLine2";
            this.picLine2.Size = new System.Drawing.Size(471, 1);
            this.picLine2.TabIndex = 2;
            this.picLine2.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(278, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(359, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabBar
            // 
            this.tabBar.Controls.Add(this.tabPage1);
            this.tabBar.Controls.Add(this.tabPage2);
            this.tabBar.Location = new System.Drawing.Point(140, 13);
            this.tabBar.Name = "tabBar";
            this.tabBar.SelectedIndex = 0;
            this.tabBar.Size = new System.Drawing.Size(327, 229);
            this.tabBar.TabIndex = 5;
            this.tabBar.SelectedIndexChanged += new System.EventHandler(this.tabBar_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.chkDisable);
            this.tabPage1.Controls.Add(this.cmbPortAddr);
            this.tabPage1.Controls.Add(this.cmbDeviceConfig);
            this.tabPage1.Controls.Add(this.cmbPortConfig);
            this.tabPage1.Controls.Add(this.cmbDeviceAddr);
            this.tabPage1.Controls.Add(this.lblDeviceAddr);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Controls.Add(this.pictureBox2);
            this.tabPage1.Controls.Add(this.txtExplanation);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.lblDeviceConfig);
            this.tabPage1.Controls.Add(this.lblPortConfig);
            this.tabPage1.Controls.Add(this.lblPortAddr);
            this.tabPage1.Controls.Add(this.btnSelectDriver);
            this.tabPage1.Controls.Add(this.txtDriverID);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtDeviceName);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(319, 203);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本参数";
            // 
            // chkDisable
            // 
            this.chkDisable.AutoSize = true;
            this.chkDisable.Location = new System.Drawing.Point(233, 54);
            this.chkDisable.Name = "chkDisable";
            this.chkDisable.Size = new System.Drawing.Size(72, 16);
            this.chkDisable.TabIndex = 51;
            this.chkDisable.Text = "禁止使用";
            this.chkDisable.UseVisualStyleBackColor = true;
            // 
            // cmbPortAddr
            // 
            this.cmbPortAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbPortAddr.FormattingEnabled = true;
            this.cmbPortAddr.Location = new System.Drawing.Point(66, 111);
            this.cmbPortAddr.Name = "cmbPortAddr";
            this.cmbPortAddr.Size = new System.Drawing.Size(85, 20);
            this.cmbPortAddr.TabIndex = 50;
            // 
            // cmbDeviceConfig
            // 
            this.cmbDeviceConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbDeviceConfig.FormattingEnabled = true;
            this.cmbDeviceConfig.Location = new System.Drawing.Point(65, 170);
            this.cmbDeviceConfig.Name = "cmbDeviceConfig";
            this.cmbDeviceConfig.Size = new System.Drawing.Size(240, 20);
            this.cmbDeviceConfig.TabIndex = 49;
            // 
            // cmbPortConfig
            // 
            this.cmbPortConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbPortConfig.FormattingEnabled = true;
            this.cmbPortConfig.Location = new System.Drawing.Point(65, 140);
            this.cmbPortConfig.Name = "cmbPortConfig";
            this.cmbPortConfig.Size = new System.Drawing.Size(240, 20);
            this.cmbPortConfig.TabIndex = 48;
            // 
            // cmbDeviceAddr
            // 
            this.cmbDeviceAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbDeviceAddr.FormattingEnabled = true;
            this.cmbDeviceAddr.Location = new System.Drawing.Point(220, 111);
            this.cmbDeviceAddr.Name = "cmbDeviceAddr";
            this.cmbDeviceAddr.Size = new System.Drawing.Size(84, 20);
            this.cmbDeviceAddr.TabIndex = 47;
            // 
            // lblDeviceAddr
            // 
            this.lblDeviceAddr.AutoSize = true;
            this.lblDeviceAddr.Location = new System.Drawing.Point(157, 114);
            this.lblDeviceAddr.Name = "lblDeviceAddr";
            this.lblDeviceAddr.Size = new System.Drawing.Size(59, 12);
            this.lblDeviceAddr.TabIndex = 44;
            this.lblDeviceAddr.Text = "设备地址:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(-76, 42);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(471, 1);
            this.pictureBox1.TabIndex = 43;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Silver;
            this.pictureBox2.Location = new System.Drawing.Point(-76, 41);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(471, 1);
            this.pictureBox2.TabIndex = 42;
            this.pictureBox2.TabStop = false;
            // 
            // txtExplanation
            // 
            this.txtExplanation.Location = new System.Drawing.Point(66, 82);
            this.txtExplanation.Name = "txtExplanation";
            this.txtExplanation.Size = new System.Drawing.Size(239, 21);
            this.txtExplanation.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 86);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "设备说明:";
            // 
            // lblDeviceConfig
            // 
            this.lblDeviceConfig.AutoSize = true;
            this.lblDeviceConfig.Location = new System.Drawing.Point(7, 173);
            this.lblDeviceConfig.Name = "lblDeviceConfig";
            this.lblDeviceConfig.Size = new System.Drawing.Size(59, 12);
            this.lblDeviceConfig.TabIndex = 17;
            this.lblDeviceConfig.Text = "设备参数:";
            // 
            // lblPortConfig
            // 
            this.lblPortConfig.AutoSize = true;
            this.lblPortConfig.Location = new System.Drawing.Point(7, 144);
            this.lblPortConfig.Name = "lblPortConfig";
            this.lblPortConfig.Size = new System.Drawing.Size(59, 12);
            this.lblPortConfig.TabIndex = 13;
            this.lblPortConfig.Text = "端口参数:";
            // 
            // lblPortAddr
            // 
            this.lblPortAddr.AutoSize = true;
            this.lblPortAddr.Location = new System.Drawing.Point(7, 115);
            this.lblPortAddr.Name = "lblPortAddr";
            this.lblPortAddr.Size = new System.Drawing.Size(59, 12);
            this.lblPortAddr.TabIndex = 11;
            this.lblPortAddr.Text = "硬件端口:";
            // 
            // btnSelectDriver
            // 
            this.btnSelectDriver.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectDriver.Location = new System.Drawing.Point(282, 10);
            this.btnSelectDriver.Name = "btnSelectDriver";
            this.btnSelectDriver.Size = new System.Drawing.Size(28, 23);
            this.btnSelectDriver.TabIndex = 6;
            this.btnSelectDriver.Text = "...";
            this.btnSelectDriver.UseVisualStyleBackColor = true;
            this.btnSelectDriver.Click += new System.EventHandler(this.btnSelectDriver_Click);
            // 
            // txtDriverID
            // 
            this.txtDriverID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.txtDriverID.Location = new System.Drawing.Point(66, 11);
            this.txtDriverID.Name = "txtDriverID";
            this.txtDriverID.ReadOnly = true;
            this.txtDriverID.Size = new System.Drawing.Size(215, 21);
            this.txtDriverID.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "驱动支持:";
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(65, 52);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(162, 21);
            this.txtDeviceName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "设备名称:";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.chkAutoValue);
            this.tabPage2.Controls.Add(this.chkDebugMode);
            this.tabPage2.Controls.Add(this.txtScantime);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.txtReadDataBufferLength);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.txtSendBufferLength);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.txtAcceptBufferLength);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.txtErrorMaxScantime);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.txtErrorScantime);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.txtOvertime);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(319, 203);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "其它";
            // 
            // chkAutoValue
            // 
            this.chkAutoValue.AutoSize = true;
            this.chkAutoValue.Enabled = false;
            this.chkAutoValue.Location = new System.Drawing.Point(215, 139);
            this.chkAutoValue.Name = "chkAutoValue";
            this.chkAutoValue.Size = new System.Drawing.Size(96, 16);
            this.chkAutoValue.TabIndex = 36;
            this.chkAutoValue.Text = "变量自动添加";
            this.chkAutoValue.UseVisualStyleBackColor = true;
            // 
            // chkDebugMode
            // 
            this.chkDebugMode.AutoSize = true;
            this.chkDebugMode.Location = new System.Drawing.Point(215, 170);
            this.chkDebugMode.Name = "chkDebugMode";
            this.chkDebugMode.Size = new System.Drawing.Size(78, 16);
            this.chkDebugMode.TabIndex = 35;
            this.chkDebugMode.Text = "DEBUG模式";
            this.chkDebugMode.UseVisualStyleBackColor = true;
            // 
            // txtScantime
            // 
            this.txtScantime.Location = new System.Drawing.Point(98, 15);
            this.txtScantime.Name = "txtScantime";
            this.txtScantime.Size = new System.Drawing.Size(54, 21);
            this.txtScantime.TabIndex = 34;
            this.txtScantime.Text = "200";
            this.txtScantime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(83, 12);
            this.label16.TabIndex = 33;
            this.label16.Text = "扫描周期(ms):";
            // 
            // txtReadDataBufferLength
            // 
            this.txtReadDataBufferLength.Location = new System.Drawing.Point(144, 107);
            this.txtReadDataBufferLength.Name = "txtReadDataBufferLength";
            this.txtReadDataBufferLength.Size = new System.Drawing.Size(161, 21);
            this.txtReadDataBufferLength.TabIndex = 32;
            this.txtReadDataBufferLength.Text = "128";
            this.txtReadDataBufferLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 110);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 12);
            this.label9.TabIndex = 31;
            this.label9.Text = "数据最大读取字节数:";
            // 
            // txtSendBufferLength
            // 
            this.txtSendBufferLength.Location = new System.Drawing.Point(144, 167);
            this.txtSendBufferLength.Name = "txtSendBufferLength";
            this.txtSendBufferLength.Size = new System.Drawing.Size(65, 21);
            this.txtSendBufferLength.TabIndex = 30;
            this.txtSendBufferLength.Text = "1024";
            this.txtSendBufferLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 170);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 12);
            this.label11.TabIndex = 29;
            this.label11.Text = "发送缓冲区的大小:";
            // 
            // txtAcceptBufferLength
            // 
            this.txtAcceptBufferLength.Location = new System.Drawing.Point(144, 137);
            this.txtAcceptBufferLength.Name = "txtAcceptBufferLength";
            this.txtAcceptBufferLength.Size = new System.Drawing.Size(65, 21);
            this.txtAcceptBufferLength.TabIndex = 28;
            this.txtAcceptBufferLength.Text = "1024";
            this.txtAcceptBufferLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 140);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(107, 12);
            this.label12.TabIndex = 27;
            this.label12.Text = "接收缓冲区的大小:";
            // 
            // txtErrorMaxScantime
            // 
            this.txtErrorMaxScantime.Location = new System.Drawing.Point(144, 76);
            this.txtErrorMaxScantime.Name = "txtErrorMaxScantime";
            this.txtErrorMaxScantime.Size = new System.Drawing.Size(161, 21);
            this.txtErrorMaxScantime.TabIndex = 26;
            this.txtErrorMaxScantime.Text = "300";
            this.txtErrorMaxScantime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 79);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 12);
            this.label13.TabIndex = 25;
            this.label13.Text = "最长故障扫描周期(s):";
            // 
            // txtErrorScantime
            // 
            this.txtErrorScantime.Location = new System.Drawing.Point(144, 46);
            this.txtErrorScantime.Name = "txtErrorScantime";
            this.txtErrorScantime.Size = new System.Drawing.Size(161, 21);
            this.txtErrorScantime.TabIndex = 24;
            this.txtErrorScantime.Text = "3";
            this.txtErrorScantime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 12);
            this.label14.TabIndex = 23;
            this.label14.Text = "故障扫描周期(s):";
            // 
            // txtOvertime
            // 
            this.txtOvertime.Location = new System.Drawing.Point(251, 15);
            this.txtOvertime.Name = "txtOvertime";
            this.txtOvertime.Size = new System.Drawing.Size(54, 21);
            this.txtOvertime.TabIndex = 22;
            this.txtOvertime.Text = "1000";
            this.txtOvertime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputNum_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(162, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 12);
            this.label15.TabIndex = 21;
            this.label15.Text = "超时时间(ms):";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 277);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(191, 12);
            this.lblInfo.TabIndex = 24;
            this.lblInfo.Text = "【注】扫描周期为0，表示禁止扫描";
            this.lblInfo.Visible = false;
            // 
            // btnDeviceView
            // 
            this.btnDeviceView.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeviceView.Location = new System.Drawing.Point(11, 270);
            this.btnDeviceView.Name = "btnDeviceView";
            this.btnDeviceView.Size = new System.Drawing.Size(95, 23);
            this.btnDeviceView.TabIndex = 25;
            this.btnDeviceView.Text = "设备接口表";
            this.btnDeviceView.UseVisualStyleBackColor = true;
            this.btnDeviceView.Click += new System.EventHandler(this.btnDeviceView_Click);
            // 
            // tvDeviceView
            // 
            this.tvDeviceView.Location = new System.Drawing.Point(-240, 292);
            this.tvDeviceView.Name = "tvDeviceView";
            this.tvDeviceView.Size = new System.Drawing.Size(452, 265);
            this.tvDeviceView.TabIndex = 26;
            this.tvDeviceView.Visible = false;
            this.tvDeviceView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvDeviceView_NodeMouseDoubleClick);
            // 
            // chkBatchCreate
            // 
            this.chkBatchCreate.AutoSize = true;
            this.chkBatchCreate.Location = new System.Drawing.Point(114, 274);
            this.chkBatchCreate.Name = "chkBatchCreate";
            this.chkBatchCreate.Size = new System.Drawing.Size(72, 16);
            this.chkBatchCreate.TabIndex = 27;
            this.chkBatchCreate.Text = "批量创建";
            this.chkBatchCreate.UseVisualStyleBackColor = true;
            this.chkBatchCreate.CheckedChanged += new System.EventHandler(this.chkBatchCreate_CheckedChanged);
            // 
            // cmbBatchCreateNum
            // 
            this.cmbBatchCreateNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBatchCreateNum.Enabled = false;
            this.cmbBatchCreateNum.FormattingEnabled = true;
            this.cmbBatchCreateNum.Location = new System.Drawing.Point(185, 271);
            this.cmbBatchCreateNum.Name = "cmbBatchCreateNum";
            this.cmbBatchCreateNum.Size = new System.Drawing.Size(63, 20);
            this.cmbBatchCreateNum.TabIndex = 28;
            // 
            // pnlnfo
            // 
            this.pnlnfo.BackColor = System.Drawing.SystemColors.Info;
            this.pnlnfo.Controls.Add(this.lblInfoShow);
            this.pnlnfo.Location = new System.Drawing.Point(91, 113);
            this.pnlnfo.Name = "pnlnfo";
            this.pnlnfo.Size = new System.Drawing.Size(299, 62);
            this.pnlnfo.TabIndex = 29;
            this.pnlnfo.Visible = false;
            // 
            // lblInfoShow
            // 
            this.lblInfoShow.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInfoShow.ForeColor = System.Drawing.Color.Blue;
            this.lblInfoShow.Location = new System.Drawing.Point(0, 18);
            this.lblInfoShow.Name = "lblInfoShow";
            this.lblInfoShow.Size = new System.Drawing.Size(299, 23);
            this.lblInfoShow.TabIndex = 0;
            this.lblInfoShow.Text = "正在创建...";
            this.lblInfoShow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tvListDriver
            // 
            this.tvListDriver.Location = new System.Drawing.Point(440, 256);
            this.tvListDriver.Name = "tvListDriver";
            this.tvListDriver.Size = new System.Drawing.Size(243, 230);
            this.tvListDriver.TabIndex = 30;
            this.tvListDriver.Visible = false;
            this.tvListDriver.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvListDriver_NodeMouseDoubleClick);
            // 
            // frmUserDevice
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(474, 310);
            this.Controls.Add(this.tvListDriver);
            this.Controls.Add(this.pnlnfo);
            this.Controls.Add(this.cmbBatchCreateNum);
            this.Controls.Add(this.chkBatchCreate);
            this.Controls.Add(this.tvDeviceView);
            this.Controls.Add(this.btnDeviceView);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.tabBar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picLine2);
            this.Controls.Add(this.picLine1);
            this.Controls.Add(this.picFlag);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户设备";
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLine2)).EndInit();
            this.tabBar.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pnlnfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
