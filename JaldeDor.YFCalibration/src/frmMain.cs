/*
 * Connects to a device through YFDeploy, finds its analog input device and its meter items in the
 * IO database, and lets the user work out and store calibration for each channel. Connecting fills
 * the two channel lists, and the scan timer then polls the selected channel; which tab is showing
 * decides whether bit 0 of the device's Config item is set or cleared. AD a/b values and meter
 * min/max/type are held in cached YFADConfig and YFMeterConfig objects. These are loaded on the
 * first channel selection and written back as named config blocks, after which ClearErConfig
 * rewrites the config flash sector, keeping only blocks whose stored CRC matches their data. Debug
 * text from the deploy layer is appended to the output box with timestamps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Threading;		//线程

using Microsoft.Win32;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Microsoft.SPOT.Debugger;
using Microsoft.SPOT.Debugger.WireProtocol.Commands;


namespace JaldeDor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Device prefix taken from the first IO item whose name contains ":A1"; empty means no AD
        /// device was found, and the timer and the Config writes return early in that case.
        /// </summary>
        private string DeviceName = "";
        /// <summary>
        /// Created in frmMain_Load and used for every IO database read or write and every config
        /// block transfer, so no handler works before the form has loaded.
        /// </summary>
        private YFDeploy deploy;
        private MFDevice dev;

        /// <summary>
        /// Cached AD calibration, null until the first channel selection or load; after that, saves
        /// change this copy instead of re-reading the device.
        /// </summary>
        private YFADConfig adc;
        /// <summary>
        /// Cached meter configuration, indexed by position in cmbMeterChannel rather than by
        /// channel number.
        /// </summary>
        private YFMeterConfig mc;
        /// <summary>
        /// Parallel to cmbMeterChannel items: entry i holds the AD channel number (1 to 16) that
        /// tagged meter item i, so the timer can read the matching raw value.
        /// </summary>
        private List<int> meterChannels = new List<int>();

        /// <summary>
        /// Counter shown in the status bar; reset to zero on each successful connect and
        /// incremented once per poll.
        /// </summary>
        private int RefreshNumber;
        public bool m_chkTimeStamp = true;
        /// <summary>
        /// True while the last text written to the output box did not end a line, so the next chunk
        /// continues that line without a new timestamp.
        /// </summary>
        public bool m_fWaitForNewline;


        /// <summary>
        /// Address and size of the config flash sector, found on the first ClearErConfig call and
        /// then reused; a zero address makes the next call search the sector map again.
        /// </summary>
        private UInt32 ErConfigAddr = 0, ErConfigSize = 0;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The deploy helper fills the transport and device combo boxes itself and sends its
            // debug text to OnDbgTxt.
            deploy = new YFDeploy(comboBoxTransport, comboBoxDevice, new YFDeploy.OnDbgTxt(OnDbgTxt));
            deploy.Initialize();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes "0" to the Config item before the transport is closed, so none of the mode
            // bits set by this tool are left on the device.
            if (DeviceName.Length > 0)
            {
                deploy.IODB_Write(DeviceName + ":Config", "0");
            }
            // Lets pending window messages run before the deploy layer is closed.
            Application.DoEvents();
            deploy.Close();
        }

        //按下Ping绑定的无线设备
        private void btnPing_Click(object sender, EventArgs e)
        {
            Cursor crOld = this.Cursor;

            // The button caption doubles as the connection state: "连接" means not connected, and
            // any other caption means disconnect.
            if (btnPing.Text == "连接")	//连接设备
            {
                tssInfo.Text = "连接设备...";
                this.Cursor = Cursors.WaitCursor;
                comboBoxDevice.BackColor = Color.White;
                // A null result skips all setup; the background then stays white, so the block at
                // the end keeps the timer and parameter buttons off.
                dev = deploy.ConnectToSelectedDevice();
                if (dev != null)
                {
                    if (dev.Ping() != PingConnectionType.NoConnection)
                    {
                        string name = "", comment = "";

                        comboBoxDevice.BackColor = Color.LightGreen;
                        tssInfo.Text = "枚举IO变量...";
                        // Each IO item is checked twice: by name for the AD device and by its
                        // Comment for a meter tagged "(A1)"; the scan stops once both labels are
                        // filled.
                        int Count = deploy.IODB_GetCount();
                        if (Count > 0)
                        {
                            DeviceName = "";
                            lblAdDeviceName.Text = "";
                            lblMeterDeviceName.Text = "";

                            for (int i = 0; i < Count; i++)
                            {
                                name = deploy.IODB_GetName(i);
                                comment = deploy.IODB_Read(name + ".Comment");

                                // IndexOf must be greater than 0, so the prefix before ":A1" can't
                                // be empty; the text left of the first ':' becomes the device
                                // name.
                                if (name.IndexOf(":A1") > 0)
                                {
                                    DeviceName = name.Split(':')[0];
                                    lblAdDeviceName.Text = DeviceName;
                                    if (lblMeterDeviceName.Text.Length > 0)
                                    {
                                        break;
                                    }
                                }
                                // The closing parenthesis in "(A1)" keeps "(A10)" through "(A16)"
                                // from matching here.
                                if (comment.IndexOf("(A1)") > 0)
                                {
                                    lblMeterDeviceName.Text = name.Split(':')[0];
                                    if (lblAdDeviceName.Text.Length > 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // With no AD device found, the link is dropped and the background reset to
                        // white, which keeps the timer off at the end of the handler.
                        if (lblAdDeviceName.Text.Length == 0)
                        {
                            MessageBox.Show("可校准的模拟量设备不存在!!!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            comboBoxDevice.BackColor = Color.White;
                            deploy.DisconnectFromSelectedDevice();
                        }
                        else
                        {
                            string tmp0, tmp1;
                            cmbADChannel.Items.Clear();
                            // Only channels A1..A16 whose RWFlag starts with 'R' are listed. The
                            // slot into the a/b arrays is taken from the channel number in the
                            // item name, not from the combo index.
                            for (int i = 1; i <= 16; i++)
                            {
                                tmp0 = lblAdDeviceName.Text + ":A" + i;
                                tmp1 = deploy.IODB_Read(tmp0 + ".RWFlag");
                                if (tmp1 != null)
                                {
                                    if (tmp1.Length > 0)
                                    {
                                        if (tmp1[0] == 'R') //只读通道
                                        {
                                            cmbADChannel.Items.Add(tmp0);
                                        }
                                    }
                                }
                            }
                            if (cmbADChannel.Items.Count > 0)
                            {
                                cmbADChannel.SelectedIndex = 0;
                            }

                            // Collects meter items as "NN-name", where NN is the two-digit channel
                            // from the first "(An)" tag found in the Comment. Insertion keeps the
                            // list in ascending order, so items come out grouped by channel, e.g.
                            // "02-Flow" ahead of "11-Level".
                            List<string> tmplist = new List<string>();
                            int j;
                            string tmp;
                            bool bInserted;
                            for (int i = 0; i < Count; i++)
                            {
                                name = deploy.IODB_GetName(i);
                                comment = deploy.IODB_Read(name + ".Comment");
                                // Only the first matching tag counts, because every path below
                                // ends with break; items with no tag are skipped.
                                for (j = 0; j < 16; j++)
                                {
                                    // The closing parenthesis means "(A1)" does not match inside
                                    // "(A12)", so each j tests one exact channel.
                                    if (comment.IndexOf("(A" + (j + 1) + ")") > 0)
                                    {
                                        tmp = (j + 1).ToString("D2") + "-" + name;
                                        if (tmplist.Count > 0)
                                        {
                                            bInserted = false;
                                            for (int k = 0; k < tmplist.Count; k++)
                                            {
                                                if (string.Compare(tmp, tmplist[k]) < 0)
                                                {
                                                    tmplist.Insert(k, tmp);
                                                    bInserted = true;
                                                    break;
                                                }
                                            }
                                            // When no later entry is greater, the key goes at the
                                            // end; both paths then leave the j loop.
                                            if (bInserted) break;
                                            tmplist.Add(tmp);
                                            break;
                                        }
                                        else
                                        {
                                            tmplist.Add(tmp);
                                            break;
                                        }
                                    }
                                }
                            }
                            cmbMeterChannel.Items.Clear();
                            meterChannels.Clear();
                            for (int i = 0; i < tmplist.Count; i++)
                            {
                                // The first two characters give the channel number and the text
                                // after the "NN-" prefix is the name shown, e.g. "05-Temp" gives
                                // channel 5 and "Temp".
                                meterChannels.Add(int.Parse(tmplist[i].Substring(0, 2)));
                                cmbMeterChannel.Items.Add(tmplist[i].Substring(3));
                            }
                            if (cmbMeterChannel.Items.Count > 0)
                            {
                                cmbMeterChannel.SelectedIndex = 0;
                            }


                            // Calibration controls become usable only once an AD device has been
                            // found.
                            tcBar.Enabled = true;
                            gbBar.Enabled = true;
                            btnPing.Text = "断开";
                        }
                    }
                    else
                    {
                        // A red background marks a failed ping; the block below then leaves the
                        // timer off.
                        comboBoxDevice.BackColor = Color.Red;
                    }
                }
                tssInfo.Text = "就绪.";
            }
            else
            {
                // Each step of the disconnect has its own try, so a failed Config write still lets
                // the link close and the controls be disabled.
                try
                {
                    if (DeviceName.Length > 0) //关闭调试模式
                    {
                        deploy.IODB_Write(DeviceName + ":Config", "0");
                    }
                }
                catch
                {
                    comboBoxDevice.BackColor = Color.Red;
                }
                try
                {
                    comboBoxDevice.BackColor = Color.White;
                    Application.DoEvents();
                    deploy.DisconnectFromSelectedDevice();
                }
                catch
                {
                    comboBoxDevice.BackColor = Color.Red;
                }
                btnPing.Text = "连接";
                tcBar.Enabled = false;
                gbBar.Enabled = false;
                dev = null;
            }
            // The device combo background colour is the success flag here: only light green, set
            // after a good ping and AD device discovery, starts the polling.
            if (comboBoxDevice.BackColor == Color.LightGreen)
            {
                RefreshNumber = 0;
                tmrScan.Enabled = true;
                btnParamEffect.Enabled = true;
                btnParamRestore.Enabled = true;
            }
            else
            {
                tmrScan.Enabled = false;
                btnParamEffect.Enabled = false;
                btnParamRestore.Enabled = false;
                tssInfo.Text = "就绪.";
            }
            this.Cursor = crOld;
        }


        private void tmrScan_Tick(object sender, EventArgs e)
        {
            // Polling does nothing until a device name has been found on connect.
            if (DeviceName.Length == 0) return;
            try
            {
                tssInfo.Text = "刷新次数: " + (++RefreshNumber).ToString();

                // Bit 0 of the Config value decides the status text: set shows "调试模式" in red,
                // clear shows "正常模式" in green.
                int cfg = int.Parse(deploy.IODB_Read(DeviceName + ":Config.Value"));
                tssConfig.Text = ((cfg & 1) == 1) ? "调试模式" : "正常模式";
                tssConfig.ForeColor = ((cfg & 1) == 0) ? Color.Green : Color.Red;



                // On the hardware calibration tab bit 0 is forced on; on the meter tab it is
                // forced off. Switching tabs therefore switches the device's mode on the next
                // tick.
                if (tcBar.SelectedIndex == 0)
                {
                    if ((cfg & 1) != 1)
                    {
                        deploy.IODB_Write(DeviceName + ":Config", (cfg | 1).ToString());
                    }
                    // The raw reading of the selected AD channel, which btnADX1 and btnADX2 copy
                    // as the two reference points.
                    txtADRaw.Text = deploy.IODB_Read(cmbADChannel.Text + ".Value");

                    // Once a and b exist, the corrected value is raw * a + b; for example raw 2400
                    // with a 0.005 and b 0 gives 12.000. Unparsable text leaves TryParse's result
                    // at 0.
                    if (txtADA.Text.Length > 0 && txtADB.Text.Length > 0)
                    {
                        float f1, f2, f3;
                        float.TryParse(txtADRaw.Text, out f1);
                        float.TryParse(txtADA.Text, out f2);
                        float.TryParse(txtADB.Text, out f3);
                        txtADValue.Text = (f1 * f2 + f3).ToString("F3");
                    }
                }
                else
                {
                    if ((cfg & 1) == 1)
                    {
                        deploy.IODB_Write(DeviceName + ":Config", (cfg & ~1).ToString());
                    }
                    // The raw reading is taken from the AD channel whose number tagged the
                    // selected meter item.
                    txtMeterRaw.Text = deploy.IODB_Read(DeviceName + ":A" + meterChannels[cmbMeterChannel.SelectedIndex] + ".Value");

                    // Maps the raw reading linearly from the signal range onto the user's min/max
                    // range, after clamping it to that signal range.
                    float f1, f2, f3;
                    float.TryParse(txtMeterRaw.Text, out f1);
                    float.TryParse(txtMeterMinValue.Text, out f2);
                    float.TryParse(txtMeterMaxValue.Text, out f3);

                    // 4–20 mA: min 0 and max 100 with raw 12 gives 0 + (12 - 4) * 100 / 16 =
                    // 50.00; raw 2 is clamped to 4 and gives 0.00.
                    if (rb20mA.Checked)
                    {
                        if (f1 < 4f)
                        {
                            f1 = 4f;
                        }
                        if (f1 > 20f)
                        {
                            f1 = 20f;
                        }
                        txtMeterValue.Text = ((float)(f2 + (f1 - 4f) * (f3 - f2) / 16d)).ToString("F2"); ;
                    }
                    else if (rb5V.Checked)
                    {
                        // 0–5 V: raw 2.5 with min 0 and max 100 gives 2.5 * 100 / 5 = 50.00;
                        // values outside 0 to 5 are clamped first.
                        if (f1 < 0f)
                        {
                            f1 = 0f;
                        }
                        if (f1 > 5f)
                        {
                            f1 = 5f;
                        }
                        txtMeterValue.Text = ((float)(f2 + f1 * (f3 - f2) / 5d)).ToString("F2"); ;
                    }
                    else
                    {
                        // Neither current nor 5 V is selected, so 0–10 V applies: raw 7.5 with min
                        // 0 and max 100 gives 75.00.
                        if (f1 < 0f)
                        {
                            f1 = 0f;
                        }
                        if (f1 > 10f)
                        {
                            f1 = 10f;
                        }
                        txtMeterValue.Text = ((float)(f2 + f1 * (f3 - f2) / 10d)).ToString("F2"); ;
                    }
                }
            }
            catch
            {
            }
        }


        private void btnADX1_Click(object sender, EventArgs e)
        {
            // Takes the current raw reading as the low reference point (the 4 mA or 0 V input).
            txtADX1.Text = txtADRaw.Text;
        }

        private void btnADX2_Click(object sender, EventArgs e)
        {
            // Takes the current raw reading as the high reference point (the 20 mA or full-scale
            // voltage input).
            txtADX2.Text = txtADRaw.Text;
        }

        /// <summary>
        /// Solves the line a * raw + b through the two reference points. For 4–20 mA with x1 800
        /// and x2 4000: a = 16 / 3200 = 0.005 and b = 4 - 800 * 0.005 = 0, so raw 800 maps to 4 and
        /// raw 4000 to 20.
        /// </summary>
        private void btnADCalculation_Click(object sender, EventArgs e)
        {
            if (txtADX1.Text.Length > 0 && txtADX2.Text.Length > 0)
            {
                float x1, x2;
                float.TryParse(txtADX1.Text, out x1);
                float.TryParse(txtADX2.Text, out x2);
                float a = 0, b = 0;

                if (rb20mA.Checked)
                {
                    a = 16f / (x2 - x1);
                    b = 4f - x1 * a;
                }
                else if (rb5V.Checked)
                {
                    a = 5f / (x2 - x1);
                    b = 0 - x1 * a;
                }
                else
                {
                    a = 10f / (x2 - x1);
                    b = 0 - x1 * a;
                }
                txtADA.Text = a.ToString();
                txtADB.Text = b.ToString();

                // Runs one poll at once so the corrected value appears without waiting for the
                // timer.
                tmrScan_Tick(null, null);
            }
        }


        /// <summary>
        /// Bound to the same SelectedIndexChanged event as cmbADChannel_SelectedIndexChanged and
        /// added before it, so this clearing runs first and the a/b boxes are then refilled from
        /// the cached config.
        /// </summary>
        private void cmbADIOName_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtADX1.Text = "";
            txtADX2.Text = "";
            txtADA.Text = "";
            txtADB.Text = "";
            txtADValue.Text = "";
            tmrScan_Tick(null, null);
        }

        private void btnADLoad_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Buffer sized to the 136 bytes requested as the "YFADConfig" block.
            byte[] buf = new byte[4 + 128 + 4];
            // Always reads from the device and replaces any cached copy, dropping unsaved edits to
            // other channels.
            bool bret = deploy.ReadErConfig("YFADConfig", buf, 0, buf.Length);
            if (bret)
            {
                adc = new YFADConfig(buf);
                // Indexed by the channel number parsed from the item name, not by the combo
                // position.
                txtADA.Text = adc.a[ADSlot()].ToString();
                txtADB.Text = adc.b[ADSlot()].ToString();
            }

            Cursor.Current = Cursors.Arrow;

            MessageBox.Show(bret ? "读成功" : "读失败", this.Text);
        }

        private void btnADSave_Click(object sender, EventArgs e)
        {
            // Nothing is saved until both a and b have been filled, either by calculation or by
            // loading.
            if (txtADA.Text.Length == 0 || txtADB.Text.Length == 0) return;

            byte[] buf = new byte[4 + 128 + 4];
            bool bret = false;

            Cursor.Current = Cursors.WaitCursor;

            // Without a cached copy, the device block is read first so other channels' values are
            // kept; if that read fails a default-constructed config is used.
            if (adc == null)
            {
                bret = deploy.ReadErConfig("YFADConfig", buf, 0, buf.Length);
                if (bret)
                {
                    adc = new YFADConfig(buf);
                }
                else
                {
                    adc = new YFADConfig();
                }
            }
            // float.Parse throws on text that isn't a number, and the exception is not caught
            // here.
            adc.a[ADSlot()] = float.Parse(txtADA.Text);
            adc.b[ADSlot()] = float.Parse(txtADB.Text);

            buf = adc.Dump();
            bret = false;
            if (buf != null)
            {
                bret = deploy.WriteErConfig("YFADConfig", buf, 0, buf.Length);

                // After each block write the config sector is compacted, dropping blocks whose CRC
                // no longer matches.
                ClearErConfig();
            }

            Cursor.Current = Cursors.Arrow;

            MessageBox.Show(bret ? "写成功" : "写失败", this.Text);
        }

        private void tabBar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only updates the caption; the mode change that goes with the tab happens on the next
            // timer tick.
            this.Text = (tcBar.SelectedIndex == 0) ? "YFIOs - 硬件校准" : "YFIOs - 仪表校准";
        }



        private void btnParamEffect_Click(object sender, EventArgs e)
        {
            if (DeviceName.Length == 0) return;
            // ORs bit 128 into the current Config value and keeps the other bits; int.Parse throws
            // if the read returns text that isn't a number.
            int cfg = int.Parse(deploy.IODB_Read(DeviceName + ":Config.Value"));
            deploy.IODB_Write(DeviceName + ":Config", (cfg | 128).ToString());
        }

        private void btnParamRestore_Click(object sender, EventArgs e)
        {
            if (DeviceName.Length == 0) return;
            int cfg = int.Parse(deploy.IODB_Read(DeviceName + ":Config.Value"));
            // Same read-modify-write as btnParamEffect_Click, but sets bit 64.
            deploy.IODB_Write(DeviceName + ":Config", (cfg | 64).ToString());
        }

        //调试信息输出
        public void OnDbgTxt(object sender, DebugOutputEventArgs e)
        {
            // Deploy-layer debug text is written without forcing a line end; a trailing newline in
            // the text still ends the line.
            DumpToOutput(e.Text, false);
        }

        public void DumpToOutput(string text, bool newLine)
        {
            // Invoke runs the append on the UI thread, since debug events can come from another
            // thread.
            richTextBoxOutput.Invoke((MethodInvoker)(() =>
            {
                // 显示时间戳.	
                string timeStamp = "[" + DateTime.Now.ToLongTimeString() + "] ";

                // A timestamp starts a line only when the previous chunk finished its line. For
                // example, "abc" then "def\n" gives "[time] abcdef" followed by a line break.
                if (m_chkTimeStamp && !m_fWaitForNewline)
                {
                    richTextBoxOutput.AppendText(timeStamp);
                }

                // This mess checks to see if there should be a new line automatically added.
                newLine = newLine || text.EndsWith("\n");

                // Remembered for the next call, so a partial chunk is continued without a new
                // timestamp.
                m_fWaitForNewline = !newLine;

                if (m_chkTimeStamp)
                {
                    // 去收尾的\n\r
                    // 每行\n开始加时间截
                    richTextBoxOutput.AppendText(
                        text.TrimEnd(new char[] { '\r', '\n' }).Replace("\n", "\n" + timeStamp)
                    );
                }
                else
                {
                    richTextBoxOutput.AppendText(
                        text.TrimEnd(new char[] { '\r', '\n' })
                    );
                }
                if (newLine)
                {
                    // Trailing CR/LF were trimmed above, so a line end is written here once, as
                    // "\r\n".
                    richTextBoxOutput.AppendText("\r\n");
                }

                richTextBoxOutput.ScrollToCaret();
            }));
        }


        //清调试信息.
        private void richTextBoxOutput_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the output box clears all logged text.
            richTextBoxOutput.Text = "";
        }


        //选择4~20mA通道类型事件
        private void rb20mA_CheckedChanged(object sender, EventArgs e)
        {
            // The selected signal type sets the labels on both tabs; the type itself is read from
            // the Checked state when calculating, mapping and saving.
            lblMinValue.Text = "4mA对应值";
            lblMinRange.Text = "4mA对应值";
            lblMaxValue.Text = "20mA对应值";
            lblMaxRange.Text = "20mA对应值";
        }

        //选择0~5V通道类型事件
        private void rb5V_CheckedChanged(object sender, EventArgs e)
        {
            lblMinValue.Text = "0V对应值";
            lblMinRange.Text = "0V对应值";
            lblMaxValue.Text = "5V对应值";
            lblMaxRange.Text = "5V对应值";
        }

        //选择0~10V通道类型事件
        private void rb10V_CheckedChanged(object sender, EventArgs e)
        {
            lblMinValue.Text = "0V对应值";
            lblMinRange.Text = "0V对应值";
            lblMaxValue.Text = "10V对应值";
            lblMaxRange.Text = "10V对应值";
        }


        //读仪表配置
        private void btnMeterLoad_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Buffer sized to the 152 bytes requested as the "YFMeterConfig" block.
            byte[] buf = new byte[4 + 144 + 4];
            bool bret = deploy.ReadErConfig("YFMeterConfig", buf, 0, buf.Length);
            if (bret)
            {
                mc = new YFMeterConfig(buf);
                // Meter settings are indexed by position in the sorted meter list, unlike the AD
                // slots, which come from the channel number.
                txtMeterMinValue.Text = mc.min[cmbMeterChannel.SelectedIndex].ToString();
                txtMeterMaxValue.Text = mc.max[cmbMeterChannel.SelectedIndex].ToString();
                // Type 0, 1 and 2 select 4–20 mA, 0–5 V and 0–10 V; any other stored value leaves
                // the radio buttons as they were.
                if (mc.type[cmbMeterChannel.SelectedIndex] == 0) rb20mA.Checked = true;
                if (mc.type[cmbMeterChannel.SelectedIndex] == 1) rb5V.Checked = true;
                if (mc.type[cmbMeterChannel.SelectedIndex] == 2) rb10V.Checked = true;
            }

            Cursor.Current = Cursors.Arrow;

            MessageBox.Show(bret ? "读成功" : "读失败", this.Text);
        }

        private void btnMeterSave_Click(object sender, EventArgs e)
        {
            // Empty range boxes cancel the save; text that isn't a number makes float.Parse throw
            // below.
            if (txtMeterMinValue.Text.Length == 0 || txtMeterMaxValue.Text.Length == 0) return;

            byte[] buf = new byte[4 + 144 + 4];
            bool bret = false;

            Cursor.Current = Cursors.WaitCursor;

            // Without a cached copy, the device block is read first so other channels' settings
            // are kept; if that read fails a default-constructed config is used.
            if (mc == null)
            {
                bret = deploy.ReadErConfig("YFMeterConfig", buf, 0, buf.Length);
                if (bret)
                {
                    mc = new YFMeterConfig(buf);
                }
                else
                {
                    mc = new YFMeterConfig();
                }
            }
            // The type is taken from the radio buttons: 0 is 4–20 mA, 1 is 0–5 V and 2 is 0–10 V.
            mc.min[cmbMeterChannel.SelectedIndex] = float.Parse(txtMeterMinValue.Text);
            mc.max[cmbMeterChannel.SelectedIndex] = float.Parse(txtMeterMaxValue.Text);
            // Checked in the order 10 V, 5 V, else 4–20 mA, matching the type codes read back in
            // btnMeterLoad_Click.
            mc.type[cmbMeterChannel.SelectedIndex] = (byte)(rb10V.Checked ? 2 : rb5V.Checked ? 1 : 0);

            buf = mc.Dump();
            bret = false;
            if (buf != null)
            {
                bret = deploy.WriteErConfig("YFMeterConfig", buf, 0, buf.Length);

                ClearErConfig();
            }

            Cursor.Current = Cursors.Arrow;

            MessageBox.Show(bret ? "写成功" : "写失败", this.Text);
        }

        /// <summary>
        /// Rebuilds the config flash sector so that only blocks with a non-empty name and a
        /// matching CRC remain, then erases the sector and writes the compacted image back. It
        /// opens its own connection and disconnects on every path after a device is returned.
        /// </summary>
        private void ClearErConfig()
        {
            MFDevice dev = deploy.ConnectToSelectedDevice();
            if (dev == null) return;

            uint region = 0;

            // The sector is found once by scanning the flash map for the first entry whose upper
            // flag nibble equals 0x30; its address and size are cached in the fields.
            if (ErConfigAddr == 0)
            {
                Monitor_FlashSectorMap.Reply fm = dev.DbgEngine.GetFlashSectorMap();
                if (fm != null)
                {
                    for (int i = 0; i < fm.m_map.Length; i++)
                    {
                        Monitor_FlashSectorMap.FlashSectorData sector = fm.m_map[i];
                        region = sector.m_flags & 0xF0;

                        if (region == 0x30)
                        {
                            ErConfigAddr = sector.m_address;
                            ErConfigSize = sector.m_size;
                            break;
                        }
                    }
                }
            }
            // No matching sector was found, so nothing is rewritten.
            if (ErConfigAddr == 0 && ErConfigSize == 0)
            {
                deploy.DisconnectFromSelectedDevice();
                return;
            }
            byte[] data = new byte[ErConfigSize];
            // ReadMemory hands back its own array through the out parameter, replacing the one
            // allocated above.
            bool bret = dev.DbgEngine.ReadMemory(ErConfigAddr, ErConfigSize, out data);
            if (!bret)
            {
                deploy.DisconnectFromSelectedDevice();
                return;
            }


            //存储数据头在ER_CONFIG区的长度 = 80 + ~
            int dataOffset = BitConverter.ToInt32(data, 0) + 80;
            UInt32 headAddr, headCrc, crc;
            int len;
            string szName;

            int tmp2 = 0, oldoffset = 0;

            MemoryStream ms = new MemoryStream();

            ms.Write(data, 0, dataOffset);

            while (true)
            {
                oldoffset = dataOffset;
                // Each pass reads one 80-byte header: address, four skipped bytes, CRC, data
                // length and a 64-byte UTF-8 name padded with zeros; then come the data and
                // padding to a 4-byte boundary.
                if (dataOffset >= data.Length) break;

                headAddr = BitConverter.ToUInt32(data, dataOffset);
                dataOffset += 4;
                // An address of 0xFFFFFFFF ends the list, as does running past the end of the
                // sector.
                if (headAddr == 0xFFFFFFFF) break;

                dataOffset += 4;

                headCrc = BitConverter.ToUInt32(data, dataOffset);
                dataOffset += 4;

                len = BitConverter.ToInt32(data, dataOffset);
                dataOffset += 4;

                szName = System.Text.UTF8Encoding.UTF8.GetString(data,
                           dataOffset, 64).TrimEnd('\0');
                dataOffset += 64;

                crc = 0;
                // The CRC is computed only for a named block with data lying wholly inside the
                // sector; otherwise crc stays 0 and only a stored CRC of 0 would match.
                if (len > 0 && szName != null && szName.Length > 0)
                {
                    if (dataOffset + len <= data.Length)
                    {
                        crc = CRC32.Compute(data, dataOffset, len, 0);
                    }
                }

                dataOffset += len;

                // Pads the offset to a multiple of 4; e.g. with an aligned block start and len 5,
                // the offset lands 1 past a boundary, so tmp2 is 3.
                if (dataOffset % 4 != 0)
                {
                    tmp2 = 4 - (dataOffset % 4);
                    dataOffset += tmp2;
                }
                else
                {
                    tmp2 = 0;
                }

                if (szName != null && szName.Length > 0 && dataOffset <= data.Length)
                {
                    if (headCrc == crc)
                    {
                        // Copies the whole block as it was: 80 header bytes, len data bytes and
                        // tmp2 padding bytes, starting from the offset saved at the top of the
                        // pass.
                        ms.Write(data, oldoffset, len + 80 + tmp2);
                    }
                }
            }

            data = ms.ToArray();
            ms.Close();

            if (data != null)
            {
                // The form is disabled while the sector is erased and rewritten, and re-enabled
                // even if a call throws.
                this.Enabled = false;
                try
                {
                    // The erase result is overwritten by the write result, and neither is reported
                    // to the caller.
                    bret = dev.DbgEngine.EraseMemory(ErConfigAddr, ErConfigSize);
                    Thread.Sleep(200);
                    Application.DoEvents();


                    bret = dev.DbgEngine.WriteMemory(ErConfigAddr, data, 0, data.Length);
                }
                finally
                {
                    this.Enabled = true;
                }
            }

            deploy.DisconnectFromSelectedDevice();
        }

        private void cmbADChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first channel selection loads the AD config from the device, or uses defaults if
            // the read fails; later selections reuse the cached copy.
            byte[] buf = new byte[4 + 128 + 4];
            if (adc == null)
            {
                bool bret = deploy.ReadErConfig("YFADConfig", buf, 0, buf.Length);
                if (bret)
                {
                    adc = new YFADConfig(buf);
                }
                else
                {
                    adc = new YFADConfig();
                }
            }
            txtADA.Text = adc.a[ADSlot()].ToString();
            txtADB.Text = adc.b[ADSlot()].ToString();

            // Shows the slot being edited; e.g. item "Dev:A3" gives slot 2 and the label
            // "Dev:AD3".
            lblAdName.Text = lblAdDeviceName.Text + ":AD" + (ADSlot() + 1);
        }

        /// <summary>
        /// Turns the selected item name into a zero-based array slot from the number after its last
        /// ":A"; "Dev:A12" gives 11. It needs a selected item, since SelectedIndex -1 would fail
        /// the Items lookup.
        /// </summary>
        private int ADSlot()
        {
            string s = cmbADChannel.Items[cmbADChannel.SelectedIndex].ToString();
            return int.Parse(s.Substring(s.LastIndexOf(":A") + 2)) - 1;
        }

        private void cmbMeterChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first selection loads the meter config from the device, or uses defaults if the
            // read fails; the selected channel's min, max and type then fill the meter tab.
            byte[] buf = new byte[4 + 144 + 4];
            if (mc == null)
            {
                bool bret = deploy.ReadErConfig("YFMeterConfig", buf, 0, buf.Length);
                if (bret)
                {
                    mc = new YFMeterConfig(buf);
                }
                else
                {
                    mc = new YFMeterConfig();
                }
            }
            txtMeterMinValue.Text = mc.min[cmbMeterChannel.SelectedIndex].ToString();
            txtMeterMaxValue.Text = mc.max[cmbMeterChannel.SelectedIndex].ToString();
            if (mc.type[cmbMeterChannel.SelectedIndex] == 0) rb20mA.Checked = true;
            if (mc.type[cmbMeterChannel.SelectedIndex] == 1) rb5V.Checked = true;
            if (mc.type[cmbMeterChannel.SelectedIndex] == 2) rb10V.Checked = true;
        }
    }
}
