/*
 * Windows Forms main window that edits one gateway triad (product key, device name, device secret)
 * and a list of sub-device entries, and moves them between the text boxes, XML or CSV files, the
 * clipboard and the device's "Alink_Config" record. Each sub-device entry is held in the list box
 * as one string "ProductKey-DeviceName-DeviceSecret-IODevice", and code that reads the entries
 * back splits on '-'. frmMain_Load must run first, because every device handler goes through the
 * deploy object it creates. Ping turns on the read, write and clear buttons only when the device
 * answers. Write and clear put a zero-padded 1024-byte record through deploy and then call
 * ClearErConfig, which compacts the device's config flash sector and rewrites it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Microsoft.Win32;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Microsoft.SPOT.Debugger;
using Microsoft.SPOT.Debugger.WireProtocol;
using Microsoft.SPOT.Debugger.WireProtocol.Commands;

using Aliyun.Acs;

namespace JaldeDor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created in frmMain_Load and closed in frmMain_FormClosing; all device reads, writes and
        /// connections go through it.
        /// </summary>
        YFDeploy deploy = null;
        YFAliIoT AliIoT = null;
        List<Aliyun.Acs.Iot.Model.V20180120.QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo> productList=null;
        public frmMain()
        {
            InitializeComponent();
        }

        #region "窗体事件"
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Hands the transport and device combo boxes to the deploy helper, which works with
            // the user's selection in them.
            deploy = new YFDeploy(comboBoxTransport,comboBoxDevice,null);
            deploy.Initialize();
            btnPing.Tag = "false";
        }
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            deploy.Close();
        }
        /// <summary>
        /// Uses the device combo box's back colour as the result of the check: red means failure,
        /// light green means the device answered the ping.
        /// </summary>
        private void btnPing_Click(object sender, EventArgs e)
        {
            tssText.Text = "设备通信检测...";
            Cursor current = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            this.comboBoxDevice.BackColor = Color.White;
            try
            {
                MFDevice device = deploy.ConnectToSelectedDevice();
                if (device != null)
                {
                    if (device.Ping() == Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.PingConnectionType.NoConnection)
                        this.comboBoxDevice.BackColor = Color.Red;
                    else
                        this.comboBoxDevice.BackColor = Color.LightGreen;

                    // Only reached when a device object was returned; a thrown exception skips
                    // this and goes to the catch below.
                    deploy.DisconnectFromSelectedDevice();
                }
            }
            catch
            {
                this.comboBoxDevice.BackColor = Color.Red;
            }
            // A failed check returns early, so the read, write and clear buttons keep whatever
            // state they had before.
            if (this.comboBoxDevice.BackColor == Color.Red)
            {
                tspBar.Visible = false;
                this.Cursor = current;
                tssText.Text = "设备通信故障!!!";
                return;
            }
            this.Cursor = current;
            tssText.Text = "Ready.";
            // A null device leaves the colour white, so the buttons are disabled even though no
            // error is shown.
            this.btnRead.Enabled = this.comboBoxDevice.BackColor == Color.LightGreen;
            this.btnWrite.Enabled = this.btnRead.Enabled;
            this.btnClear.Enabled = this.btnRead.Enabled;
        }
        private void btnRead_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            byte[] data = new byte[1024];
            // Reads the record into a fixed 1024-byte buffer, the same size that btnWrite_Click
            // and btnClear_Click write.
            bool ret = deploy.ReadErConfig("Alink_Config", data, 0, data.Length);

            if (ret)
            {
                // Unused bytes of the record are zero, so trimming '\0' leaves just the text that
                // was written.
                string s = Encoding.UTF8.GetString(data).Trim('\0');

                // "[none]" is the marker that btnClear_Click writes in place of a configuration.
                if (s == "[none]")
                {
                    MessageBox.Show("数据已经被清空");
                    return;
                }

                // The record text is "gateway|sub1|sub2…", and the gateway part is
                // "ProductKey-DeviceName-DeviceSecret".
                string[] s2 = s.Split('|');

                if (s2.Length > 0)
                {
                    string[] s3 = s2[0].Split('-');
                    this.txtGwProductkey.Text = s3[0];
                    this.txtGwDeviceName.Text = s3[1];
                    this.txtGwDeviceSecret.Text = s3[2];
                }
                if (s2.Length > 1)
                {
                    this.lstSubDevice.Items.Clear();
                    for (int i = 1; i < s2.Length; i++)
                    {
                        // Entries of three characters or fewer are dropped, so empty pieces
                        // between '|' separators never reach the list.
                        if (s2[i].Length > 3)
                            this.lstSubDevice.Items.Add(s2[i]);
                    }
                }
            }
            Cursor.Current = Cursors.Arrow;
            MessageBox.Show(ret ? "读成功" : "读失败");
        }
        private void btnWrite_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            byte[] data = new byte[1024];
            string s = "";

            // Builds the same "gateway|sub|sub" text that btnRead_Click parses. For example,
            // gateway "a","b","c" and entries "k-n-s-" and "k2-n2-s2-io" give
            // "a-b-c|k-n-s-|k2-n2-s2-io".
            s = this.txtGwProductkey.Text + "-" +
                        this.txtGwDeviceName.Text + "-" +
                        this.txtGwDeviceSecret.Text;
            if (this.lstSubDevice.Items.Count > 0)
            {
                s = s + "|";
                for (int i = 0; i < this.lstSubDevice.Items.Count; i++)
                    s = s + this.lstSubDevice.Items[i].ToString() + "|";

                // Removes the '|' that the loop adds after the last entry.
                s = s.Substring(0,s.Length-1);
            }

            byte[] sdata = System.Text.Encoding.UTF8.GetBytes(s);

            // The limit is counted in UTF-8 bytes, not characters, because the bytes are what must
            // fit in the 1024-byte record.
            if (sdata.Length > 1024)
            {
                MessageBox.Show("参数总字节数超过1024！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Arrow;
                return;
            }

            // Compares with what the device already holds and skips the write when the text is
            // identical; if the read fails, the write goes ahead.
            if (deploy.ReadErConfig("Alink_Config", data, 0, data.Length))
            {
                string olds = System.Text.Encoding.UTF8.GetString(data).TrimEnd('\0');
                if (olds == s)
                {
                    MessageBox.Show("同样配置底层已存在,无须再写！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Cursor.Current = Cursors.Arrow;
                    return;
                }
            }


            // A new zeroed buffer is used so the bytes after the text are zeros, which the '\0'
            // trim on read relies on.
            byte[] data2 = new byte[1024];
            
            Array.Copy(sdata, data2, sdata.Length);

            bool ret = deploy.WriteErConfig("Alink_Config", data2, 0, data2.Length);

            // Runs after every write attempt, whether or not it succeeded.
            ClearErConfig();

            Cursor.Current = Cursors.Arrow;
            MessageBox.Show(ret ? "写成功" : "写失败");
        }
        #endregion

        #region "内部函数"
        /// <summary>
        /// Flash address of the config sector, found once by ClearErConfig and reused later; zero
        /// means it has not been found yet.
        /// </summary>
        private uint ErConfigAddr;
        private uint ErConfigSize;
        /// <summary>
        /// Connects to the device, reads the whole config sector, keeps the leading block plus
        /// every record that passes its checks, then erases the sector and writes the kept bytes
        /// back.
        /// </summary>
        private void ClearErConfig()
        {
            MFDevice device = deploy.ConnectToSelectedDevice();
            if (device == null) return;

            // The sector map is only read on the first call; after a sector is found its address
            // and size stay cached for the form's lifetime.
            if (ErConfigAddr == 0)
            {
                Monitor_FlashSectorMap.Reply reply = device.DbgEngine.GetFlashSectorMap();

                if (reply != null)
                {
                    for (int i = 0; i < reply.m_map.Length; i++)
                    {
                        Monitor_FlashSectorMap.FlashSectorData m = reply.m_map[i];
                        // Only the upper four flag bits are compared; the first sector whose
                        // masked flags equal 0x30 is used.
                        uint flags = (uint)(m.m_flags & 0xF0u);

                        if (flags == 0x30u)
                        {
                            this.ErConfigAddr = m.m_address;
                            this.ErConfigSize = m.m_size;
                            break;
                        }
                    }
                }
            }
            // No matching sector was found, so nothing is erased.
            if (this.ErConfigAddr == 0 && this.ErConfigSize == 0)
            {
                deploy.DisconnectFromSelectedDevice();
                return;
            }
            byte[] data;
            if (!device.DbgEngine.ReadMemory(this.ErConfigAddr, this.ErConfigSize, out data))
            {
                deploy.DisconnectFromSelectedDevice();
                return;
            }

            MemoryStream ms = new MemoryStream();

            // The 32-bit value at offset 0 plus 80 is taken as the length of a leading block that
            // is copied as-is. For example, a value of 1024 copies the first 1104 bytes.
            int LastSize = BitConverter.ToInt32(data, 0) + 80;

            int index2 = 0, index3 = 0, grep = 0;

            ms.Write(data, 0, LastSize);

            // Each following record is an 80-byte header (signature, head, CRC, data size, then a
            // 64-byte name) followed by its data, padded to a 4-byte boundary. index2 remembers
            // where the record starts so it can be copied whole.
            while (true)
            {
                index2 = LastSize;

                if (LastSize >= data.Length)
                    break;

                uint Signature = BitConverter.ToUInt32(data, LastSize);
                LastSize += 4;
                // An all-ones signature marks the end of the written records.
                if (Signature == uint.MaxValue) break;

                uint TmpHead = BitConverter.ToUInt32(data, LastSize);
                LastSize += 4;

                uint CRC = BitConverter.ToUInt32(data, LastSize);
                LastSize += 4;

                int DataSize = BitConverter.ToInt32(data, LastSize);
                LastSize += 4;

                string Name = Encoding.UTF8.GetString(data, LastSize, 64).TrimEnd('\0');
                LastSize += 64;

                string msg = "";
                uint tmpcrc = 0;
                if (DataSize > 0)
                {
                    if (Name != null && Name.Length > 0)
                    {
                        // The CRC is only computed when the data fits inside the sector; otherwise
                        // tmpcrc stays 0 and the record is normally dropped below.
                        if (LastSize + DataSize <= data.Length)
                        {
                            tmpcrc = CRC32.Compute(data, LastSize, DataSize, 0);
                            for (int j = (DataSize > 1024 ? 1024 : DataSize), w = 0; w < j; w++)
                                msg += data[LastSize + w].ToString("X2") + " ";
                        }
                    }
                }
                LastSize += DataSize;

                // Rounds up to the next 4-byte boundary. For example, an end offset of 110 gives
                // grep = 2 and moves LastSize to 112; grep is copied with the record so the kept
                // records stay aligned.
                if (LastSize % 4 != 0)
                {
                    grep = 4 - LastSize % 4;
                    LastSize += grep;
                }
                else
                    grep = 0;

                //如果健值包含是FF或数据块超过总长度，则丢弃此包
                if (Name != null)
                {
                    if (Name.Length > 0)
                    {
                        if (LastSize <= data.Length)
                        {
                            // A record is kept only when it has a name, ends inside the sector and
                            // its stored CRC matches the one computed here.
                            if (CRC == tmpcrc)
                            {
                                index3 += DataSize + 80;
                                ms.Write(data, index2, DataSize + 80 + grep);
                            }
                        }
                    }
                }
            }
            data = ms.ToArray();
            ms.Close();

            if (data != null)
            {
                // The form is disabled while the sector is erased and rewritten, so no other
                // handler can start a device operation until the finally block turns it back on.
                this.Enabled = false;
                try
                {
                    // The whole sector is erased, and only the compacted bytes are written back
                    // after a 200 ms pause.
                    device.DbgEngine.EraseMemory(this.ErConfigAddr, this.ErConfigSize);
                    System.Threading.Thread.Sleep(200);
                    Application.DoEvents();
                    device.DbgEngine.WriteMemory(this.ErConfigAddr, data, 0, data.Length);
                }
                finally
                {
                    this.Enabled = true;
                }
            }

            deploy.DisconnectFromSelectedDevice();
        }
        
        #endregion

        /// <summary>
        /// CSV rows are added to the existing list, while an XML file replaces the gateway fields,
        /// clears the sub-device inputs and reloads the list.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel CSV（*.csv)|*.csv|Alink Triad（*.xml)|*.xml";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Picks the CSV path when ".csv" appears anywhere after the first character of the
                // path, ignoring case; every other file goes to the XML loader.
                if (ofd.FileName.ToLower().IndexOf(".csv") > 0)
                {
                    try
                    {
                        using (TextReader reader = new StreamReader(ofd.FileName, Encoding.UTF8))
                        {
                                string[] s = reader.ReadLine().Split(',');
                                // The header must be exactly "DeviceName,DeviceSecret,ProductKey";
                                // any other first line stops the import before any row is added.
                                if (s.Length != 3 || s[0] != "DeviceName" || s[1] != "DeviceSecret" || s[2] != "ProductKey")
                                {
                                MessageBox.Show("文件格式有误，不是标准阿里三元组文件!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            while (reader.Peek() != -1)
                            {
                                s = reader.ReadLine().Split(',');
                                // Reorders each row to "ProductKey-DeviceName-DeviceSecret-" with
                                // an empty IO device field. Rows without exactly three fields are
                                // skipped.
                                if (s.Length == 3)
                                    this.lstSubDevice.Items.Add(s[2] + "-" + s[0] + "-" + s[1] + "-");
                             }
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "导入CSV文件失败!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return;
                }

                // A null result is treated as a failed load and reported below.
                AlinkConfig alinkConfig = AlinkConfig.LoadFromXml(ofd.FileName);

                if (alinkConfig != null)
                {
                    this.txtGwProductkey.Text = alinkConfig.GwTriad.Productkey;
                    this.txtGwDeviceName.Text = alinkConfig.GwTriad.DeviceName;
                    this.txtGwDeviceSecret.Text = alinkConfig.GwTriad.DeviceSecret;
                    this.txtSubDeviceKey.Text = "";
                    this.txtSubDeviceName.Text = "";
                    this.txtSubDeviceSecret.Text = "";
                    this.lstSubDevice.Items.Clear();

                    if (alinkConfig.SubTriad != null)
                        for (int i = 0; i < alinkConfig.SubTriad.Length; i++)
                        {
                            this.lstSubDevice.Items.Add(
                                alinkConfig.SubTriad[i].Productkey + "-" +
                                alinkConfig.SubTriad[i].DeviceName + "-" +
                                alinkConfig.SubTriad[i].DeviceSecret + "-" +
                                alinkConfig.SubTriad[i].IODeviceName);
                        }
                }
                else
                    MessageBox.Show("打开失败!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            AlinkConfig alinkConfig = new AlinkConfig();

            // The gateway triad has no IO device, so that field is saved as an empty string.
            alinkConfig.GwTriad = new AlinkConfig.Triad(this.txtGwProductkey.Text, this.txtGwDeviceName.Text, this.txtGwDeviceSecret.Text,"");

            if (this.lstSubDevice.Items.Count > 0)
            {
                alinkConfig.SubTriad = new AlinkConfig.Triad[this.lstSubDevice.Items.Count];
                for (int i = 0; i < this.lstSubDevice.Items.Count; i++)
                {
                    // Each entry is split on '-' into four parts, in the order the entries are
                    // built elsewhere in this form.
                    string[] s = ((string)this.lstSubDevice.Items[i]).Split('-');
                    alinkConfig.SubTriad[i] = new AlinkConfig.Triad(s[0], s[1], s[2],s[3]);
                }
            }
            if (alinkConfig != null)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // Suggests the gateway device name as the default file name.
                sfd.FileName = this.txtGwDeviceName.Text + ".xml";
                sfd.Filter = "(*.xml)|*.xml";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    alinkConfig.SaveToXml(sfd.FileName);
                    MessageBox.Show("保存完毕!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            else
                MessageBox.Show("保存失败!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void btnSubAdd_Click(object sender, EventArgs e)
        {
            // The IO device field may be left empty; the other three fields are required.
            if (this.txtSubDeviceKey.Text.Length == 0 ||
                this.txtSubDeviceName.Text.Length == 0 ||
                this.txtSubDeviceSecret.Text.Length == 0)
            {
                MessageBox.Show("子产品密钥或子设备名称或子设备密钥不能为空!!!");
                return;
            }
            this.lstSubDevice.Items.Add(
                this.txtSubDeviceKey.Text + "-" +
                this.txtSubDeviceName.Text + "-" +
                this.txtSubDeviceSecret.Text + "-" +
                this.txtIODeviceName.Text);
            this.lstSubDevice.SelectedIndex = this.lstSubDevice.Items.Count - 1;
        }

        private void btnSubDel_Click(object sender, EventArgs e)
        {
            if (this.lstSubDevice.SelectedIndex > -1)
            {
                // Setting this tag makes lstSubDevice_SelectedIndexChanged return early, so
                // changing the list does not copy the new selection into the text boxes; the tag
                // is cleared right after.
                this.btnSubUpdate.Tag = "SubUpdate";
                this.lstSubDevice.Items.RemoveAt(this.lstSubDevice.SelectedIndex);
                this.btnSubUpdate.Tag = "";
            }
        }

        private void btnSubUpdate_Click(object sender, EventArgs e)
        {
            if (this.lstSubDevice.SelectedIndex > -1)
            {
                this.btnSubUpdate.Tag = "SubUpdate";
                // Replacing the item raises SelectedIndexChanged, which the tag suppresses, so the
                // text boxes keep what the user typed.
                this.lstSubDevice.Items[this.lstSubDevice.SelectedIndex] =
                this.txtSubDeviceKey.Text + "-" +
                this.txtSubDeviceName.Text + "-" +
                this.txtSubDeviceSecret.Text + "-" +
                this.txtIODeviceName.Text;

                this.btnSubUpdate.Tag = "";
            }
        }

        /// <summary>
        /// Copies the selected entry's '-'-separated fields into the input boxes. The IO device box
        /// is only set when a fourth field exists.
        /// </summary>
        private void lstSubDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.btnSubUpdate.Tag != null && this.btnSubUpdate.Tag.ToString() == "SubUpdate")
                    return;

                string[] s = this.lstSubDevice.SelectedItem.ToString().Split('-');
                this.txtSubDeviceKey.Text = s[0];
                this.txtSubDeviceName.Text = s[1];
                this.txtSubDeviceSecret.Text = s[2];
                if (s.Length > 3)
                    txtIODeviceName.Text = s[3];
            }
            catch(Exception){ };
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("真的要清空么?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                // Writes the "[none]" marker padded to 1024 bytes; btnRead_Click recognises it as
                // a cleared configuration.
                byte[] sdata = System.Text.Encoding.UTF8.GetBytes("[none]");

                byte[] data2 = new byte[1024];

                Array.Copy(sdata, data2, sdata.Length);

                bool ret = deploy.WriteErConfig("Alink_Config", data2, 0, data2.Length);

                ClearErConfig();

                Cursor.Current = Cursors.Arrow;
                MessageBox.Show(ret ? "清空成功" : "清空失败");
            }
        }

        private void btnGatewayCopy_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(typeof(string)))
            {
                // The clipboard must hold one line of exactly three comma-separated values, in the
                // order DeviceName, DeviceSecret, ProductKey.
                string[] s = ((string)iData.GetData(typeof(string))).Split(',');
                if (s.Length != 3)
                {
                    MessageBox.Show("格式有误，不是标准阿里三元组数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                this.txtGwDeviceName.Text = s[0];
                this.txtGwDeviceSecret.Text = s[1];
                this.txtGwProductkey.Text = s[2];
            }
            else
            {
                MessageBox.Show("粘贴板不是字符串类型的数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnDeviceCopy_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(typeof(string)))
            {
                // Normalises CRLF to LF so the text can be split into lines; the first line must
                // be the "DeviceName,DeviceSecret,ProductKey" header.
                string[] s = ((string)iData.GetData(typeof(string))).Replace("\r\n", "\n").Split('\n');
                string[] ss = s[0].Split(',');
                if (ss.Length != 3 || ss[0] != "DeviceName" || ss[1] != "DeviceSecret" || ss[2] != "ProductKey")
                {
                    MessageBox.Show("格式有误，不是标准阿里三元组数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Stays true until a "ProductKey,ThingModel" line is seen; rows after that line
                // are no longer read as devices.
                bool ischeck=true;
                Dictionary<string,List<string>> DictPM=new Dictionary<string,List<string>>();
                for (int i = 1; i < s.Length; i++)
                {
                    ss = s[i].Split(',');
                    if (ss.Length>=2 && ss[0] == "ProductKey" && ss[1] == "ThingModel")
                    {
                        ischeck = false;
                    }
                    else if (ischeck && ss.Length == 3)
                    {
                        // The same "ProductKey-DeviceName-DeviceSecret" order the CSV import uses.
                        // A row is added only when no existing entry starts with this text, so
                        // pasting the same data twice adds nothing new.
                        string sstr = ss[2] + "-" + ss[0] + "-" + ss[1];
                        bool isexists = true;
                        for(int j=0;j<this.lstSubDevice.Items.Count;j++)
                        { 
                            if (this.lstSubDevice.Items[j].ToString().IndexOf(sstr) == 0)
                            {
                                isexists = false;
                                break;
                            }
                        }
                        if (isexists)
                            this.lstSubDevice.Items.Add(sstr + "-");
                    }
                    else if (ischeck == false && ss.Length >= 2)
                    {
                        // Collects the rest of the row under its first field; a repeated first
                        // field makes Dictionary.Add throw.
                        List<string> lists=new List<string>();
                        for(int ji=1;ji<ss.Length;ji++)
                        {
                            lists.Add(ss[ji]);
                        }
                        DictPM.Add(ss[0],lists);
                    }
                }
            }
        }
    }
}
