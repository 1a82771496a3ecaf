/*
 * Edits the device configuration of a gateway and its sub-devices, and reads, writes, clears and
 * compacts it on a connected device through a YFDeploy instance. Ping must succeed before the
 * Read, Write and Clear buttons are enabled. The configuration is kept as one text record named
 * "YFLink_Config" in a 1024-byte buffer, laid out as
 * "server:port:connType|projectId-productId-deviceId-key|sub|sub...". Each sub-device entry in
 * lstSubDevice has the form "productId-deviceId-key-ioName". Read, Write, Save, Load and the
 * clipboard handlers all parse or build text in that form by splitting on '|', ':', '-' and ','.
 * After every write to the device, ClearErConfig rewrites the flash sector so that only records
 * whose CRC checks out remain.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Microsoft.SPOT.Debugger;
using Microsoft.SPOT.Debugger.WireProtocol;
using Microsoft.SPOT.Debugger.WireProtocol.Commands;

namespace JaldeDor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created in frmMain_Load and bound to the transport and device combo boxes; closed when
        /// the form closes.
        /// </summary>
        YFDeploy deploy;
        /// <summary>
        /// Address and size of the flash sector that holds the config records, found by
        /// ClearErConfig on its first run and reused after that; 0 means not found yet.
        /// </summary>
        uint ErConfigAddr = 0;
        uint ErConfigSize = 0;
        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The deploy object fills and tracks comboBoxTransport and comboBoxDevice, so it must
            // be created after InitializeComponent has made them.
            deploy = new YFDeploy(comboBoxTransport, comboBoxDevice, null);
            deploy.Initialize();
            btnPing.Tag = "false";
            // btnWrite stores SelectedIndex as the connection type, so a selection is set here to
            // avoid writing -1.
            cmbConnType.SelectedIndex = 0;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            deploy.Close();
        }

        private void btnPing_Click(object sender, EventArgs e)
        {
            tssText.Text = "设备通信检测...";

            Cursor cacheCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            // The device box colour doubles as the ping result: White means no device was
            // returned, LightGreen means a reply and Red means no connection or an exception.
            comboBoxDevice.BackColor = System.Drawing.Color.White;

            try
            {
                MFDevice device = deploy.ConnectToSelectedDevice();
                if (device != null)
                {
                    if (device.Ping() != PingConnectionType.NoConnection)
                    {
                        comboBoxDevice.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        comboBoxDevice.BackColor = System.Drawing.Color.Red;
                    }
                    deploy.DisconnectFromSelectedDevice();
                }
            }
            catch
            {
                comboBoxDevice.BackColor = System.Drawing.Color.Red;
            }

            // When no device was returned, the colour stays White and this branch is skipped, but
            // the buttons below still end up disabled because White is not LightGreen.
            if (comboBoxDevice.BackColor == System.Drawing.Color.Red)
            {
                tspBar.Visible = false;
                Cursor = cacheCursor;
                tssText.Text = "设备通信故障!!!";
                return;
            }

            Cursor = cacheCursor;
            tssText.Text = "Ready.";
            // Read, Write and Clear are enabled only after a ping that got a reply; a later failed
            // ping disables them again.
            btnRead.Enabled = comboBoxDevice.BackColor == System.Drawing.Color.LightGreen;
            btnWrite.Enabled = btnRead.Enabled;
            btnClear.Enabled = btnRead.Enabled;
        }

        /// <summary>
        /// 读数据配置
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            byte[] content = new byte[1024];

            // Reads the named record into a 1024-byte buffer; unused bytes stay zero, and the Trim
            // below removes that padding.
            bool IsRight = deploy.ReadErConfig("YFLink_Config", content, 0, content.Length);
            if (IsRight)
            {
                string contentstring = System.Text.Encoding.UTF8.GetString(content).Trim('\0');
                // "[none]" is the marker that btnClear_Click writes in place of a configuration.
                if (contentstring == "[none]")
                {
                    MessageBox.Show("数据已经被清空");
                    return;
                }
                string[] parts = contentstring.Split('|');
                // Split always returns at least one element, so the server part is always parsed;
                // it needs three ':' fields, and the third must be a valid index into cmbConnType.
                if (parts.Length > 0)
                {
                    var svrsets = parts[0].Split(':');
                    txtServer.Text = svrsets[0];
                    txtPort.Text = svrsets[1];
                    cmbConnType.SelectedIndex = int.Parse(svrsets[2]);
                }
                if (parts.Length > 1)
                {
                    string[] gwcells = parts[1].Split('-');
                    txtGwProjectId.Text = gwcells[0];
                    txtGwProductId.Text = gwcells[1];
                    txtGwDeviceId.Text = gwcells[2];
                    txtGwDeviceKey.Text = gwcells[3];
                }
                if (parts.Length > 2)
                {
                    lstSubDevice.Items.Clear();
                    // Entries from index 2 onward are sub-devices; pieces of three characters or
                    // fewer are skipped, and the list is replaced only when at least one '|'
                    // section follows the gateway part.
                    for (int i = 2; i < parts.Length; i++)
                    {
                        if (parts[i].Length > 3)
                            lstSubDevice.Items.Add(parts[i]);
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            MessageBox.Show(IsRight ? "读成功" : "读失败");
        }

        /// <summary>
        /// 写入配置数据
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            byte[] content = new byte[1024];
            // Builds the same layout that btnRead_Click parses, so no field may contain ':', '|'
            // or '-' without shifting the fields on the next read.
            string contentstring = txtServer.Text + ":" + txtPort.Text + ":" + cmbConnType.SelectedIndex.ToString() + "|";
            contentstring += txtGwProjectId.Text + "-" + txtGwProductId.Text + "-" + txtGwDeviceId.Text + "-" + txtGwDeviceKey.Text;
            if (lstSubDevice.Items.Count > 0)
            {
                contentstring += "|";
                for (int i = 0; i < lstSubDevice.Items.Count; i++)
                    contentstring += lstSubDevice.Items[i].ToString() + "|";
                // Drops the trailing '|' added after the last sub-device entry.
                contentstring = contentstring.Substring(0, contentstring.Length - 1);
            }
            byte[] writeBytes = System.Text.Encoding.UTF8.GetBytes(contentstring);
            // The limit is on UTF-8 bytes, not characters, because the record is a fixed 1024-byte
            // buffer.
            if (writeBytes.Length > 1024)
            {
                MessageBox.Show("参数总字节数超过1024！", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }
            //先判断是否已经有同样配置，如果有就不用写了
            if (deploy.ReadErConfig("YFLink_Config", content, 0, content.Length))
            {
                // Compared with TrimEnd so that the zero padding of the stored buffer does not
                // stop an exact match.
                if (System.Text.Encoding.UTF8.GetString(content).TrimEnd('\0') == contentstring)
                {
                    MessageBox.Show("同样配置底层已存在,无须再写！", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }
            }
            // The full 1024 bytes are written so the unused tail is zero, which the readers trim
            // away.
            byte[] caccacheBuffer = new byte[1024];
            Array.Copy(writeBytes, caccacheBuffer, writeBytes.Length);
            bool IsRight = deploy.WriteErConfig("YFLink_Config", caccacheBuffer, 0, caccacheBuffer.Length);
            // Runs after every write attempt, whether or not it succeeded, and opens its own
            // connection to the device.
            ClearErConfig();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            MessageBox.Show(IsRight ? "写成功" : "写失败");
        }
        /// <summary>
        /// 【私有方法】回收ER_CONFIG扇区上重复的数据
        /// </summary>
        private void ClearErConfig()
        {
            // Makes its own connection and disconnects on every exit path after this check.
            MFDevice device = deploy.ConnectToSelectedDevice();
            if (device == null)
                return;

            if (ErConfigAddr == 0)
            {
                Monitor_FlashSectorMap.Reply sectorMap = device.DbgEngine.GetFlashSectorMap();
                if (sectorMap != null)
                {
                    for (int i = 0; i < sectorMap.m_map.Length; i++)
                    {
                        Monitor_FlashSectorMap.FlashSectorData sector = sectorMap.m_map[i];
                        // The sector whose upper flag nibble equals 0x30 is taken as the config
                        // sector; the first match wins.
                        uint usage = sector.m_flags & 0xF0u;
                        if (usage == 0x30u)
                        {
                            ErConfigAddr = sector.m_address;
                            ErConfigSize = sector.m_size;
                            break;
                        }
                    }
                }
            }
            if ((ErConfigAddr == 0 && ErConfigSize == 0))
            {
                deploy.DisconnectFromSelectedDevice();
                return;
            }

            // The whole sector is read, parsed record by record, and a new image is built in
            // newSectorBytes.
            byte[] sectorBytes = new byte[ErConfigSize];
            if (!device.DbgEngine.ReadMemory(ErConfigAddr, ErConfigSize, out sectorBytes))
            {
                deploy.DisconnectFromSelectedDevice();
                return;
            }

            MemoryStream newSectorBytes = new MemoryStream();

            // The first four bytes read as an int, plus 80, give the length of a leading region
            // that is copied unchanged; records start right after it.
            int offset = BitConverter.ToInt32(sectorBytes, 0) + 80;
            int start = 0;
            int total = 0;
            int mod = 0;
            newSectorBytes.Write(sectorBytes, 0, offset);

            // Each record has an 80-byte header (signature, sequence, CRC and length, each 4
            // bytes, then a 64-byte name), followed by the data padded to a multiple of 4.
            while (true)
            {

                start = offset;
                if (offset >= sectorBytes.Length)
                    break;

                uint signature = BitConverter.ToUInt32(sectorBytes, offset);
                offset += 4; // signature
                // An all-ones signature is read as erased flash and ends the record list.
                if (signature == uint.MaxValue)
                    break;
                uint seq = BitConverter.ToUInt32(sectorBytes, offset);
                offset += 4; // sequence
                uint crc = BitConverter.ToUInt32(sectorBytes, offset);
                offset += 4; // CRC
                int length = BitConverter.ToInt32(sectorBytes, offset);
                offset += 4; // data length
                string name = System.Text.Encoding.UTF8.GetString(sectorBytes, offset, 64).TrimEnd('\0');
                offset += 64; //name
                string debug = "";
                uint crcTest = 0;
                // crcTest stays 0 unless the record has data, a name and data that fits inside the
                // sector, so zero-length records are kept only if their stored CRC is 0.
                if (length > 0)
                {
                    if (name != null && name.Length > 0)
                    {
                        if (offset + length <= sectorBytes.Length)
                        {
                            crcTest = CRC32.Compute(sectorBytes, offset, length, 0);
                            int dn = length > 1024 ? 1024 : length;
                            for (int i = 0; i < dn; i++)
                            {
                                debug += sectorBytes[offset + i].ToString("X2") + " ";
                            }
                        }
                    }
                }
                offset += length; // data
                // Example: a record starting at offset 100 with 6 bytes of data ends at 186; 186 %
                // 4 is 2, so mod is 2 and 88 bytes are copied for it.
                if (offset % 4 != 0)
                {
                    mod = 4 - offset % 4;
                    offset += mod; // skip alignment bytes
                }
                else
                {
                    mod = 0;
                }
                if (name != null)
                {
                    if (name.Length > 0)
                    {
                        if (offset <= sectorBytes.Length)
                        {
                            // Only records with a non-empty name that fit in the sector and whose
                            // data CRC matches the stored CRC go into the new image; any others
                            // are left out.
                            if (crc == crcTest)
                            {
                                total += length + 80;
                                newSectorBytes.Write(sectorBytes, start, length + 80 + mod);
                            }
                        }
                    }
                }
            }
            sectorBytes = newSectorBytes.ToArray();
            newSectorBytes.Close();
            if (sectorBytes != null)
            {
                // The form is disabled while the sector is erased and rewritten, and re-enabled
                // even if either call throws.
                this.Enabled = false;
                try
                {
                    // Erases the whole sector, then writes back only the compacted image; the rest
                    // of the sector stays erased.
                    device.DbgEngine.EraseMemory(ErConfigAddr, ErConfigSize);
                    System.Threading.Thread.Sleep(200);
                    System.Windows.Forms.Application.DoEvents();

                    device.DbgEngine.WriteMemory(ErConfigAddr, sectorBytes, 0, sectorBytes.Length);
                }
                finally
                {
                    this.Enabled = true;
                }
            }
            deploy.DisconnectFromSelectedDevice();
            return;

        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The CSV branch is taken when ".csv" appears anywhere after the first character of
            // the name; every other file is loaded as XML.
            ofd.Filter = "Excel CSV（*.csv)|*.csv|YFLink Quad（*.xml)|*.xml";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //导入csv格式四元组文件
                if (ofd.FileName.ToLower().IndexOf(".csv") > 0)
                {
                    try
                    {
                        using (TextReader tr = new StreamReader(ofd.FileName, System.Text.Encoding.UTF8))
                        {
                            // The header must match these four names exactly, including case; the
                            // clipboard paste in btnDeviceCopy_Click expects lower-case names
                            // instead.
                            string[] cells = tr.ReadLine().Split(',');
                            if (cells.Length != 4 || cells[0] != "ProjectId" || cells[1] != "ProductId" || cells[2] != "DeviceId" || cells[3] != "DeviceKey")
                            {
                                MessageBox.Show("文件格式有误，不是标准轻量级四元组文件!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // CSV rows are appended to the existing list without clearing it; rows
                            // that do not have exactly four fields are skipped.
                            while (tr.Peek() != -1)
                            {
                                cells = tr.ReadLine().Split(',');
                                if (cells.Length == 4)
                                {
                                    // CSV rows are listed like Add-button entries, productId-deviceId-key-ioName,
                                    // with no IO name; the project id is not kept per entry.
                                    lstSubDevice.Items.Add(cells[1] + "-" + cells[2] + "-" + cells[3] + "-");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "导入CSV文件失败!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // An XML load replaces the gateway fields and the whole sub-device list, and
                    // empties the sub-device input boxes.
                    YFLinkConfig etcfg = YFLinkConfig.LoadFromXml(ofd.FileName);
                    if (etcfg != null)
                    {
                        //读取4元组
                        txtGwProjectId.Text = etcfg.GwQuad.ProjectId;
                        txtGwProductId.Text = etcfg.GwQuad.ProductId;
                        txtGwDeviceId.Text = etcfg.GwQuad.DeviceId;
                        txtGwDeviceKey.Text = etcfg.GwQuad.DeviceKey;
                        txtSubProductId.Text = "";
                        txtSubDeviceId.Text = "";
                        txtSubDeviceKey.Text = "";
                        lstSubDevice.Items.Clear();
                        if (etcfg.SubQuad != null)
                        {
                            for (int i = 0; i < etcfg.SubQuad.Length; i++)
                            {
                                lstSubDevice.Items.Add(etcfg.SubQuad[i].ProductId + "-" + etcfg.SubQuad[i].DeviceId + "-" + etcfg.SubQuad[i].DeviceKey + "-" + etcfg.SubQuad[i].IODeviceName);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("打开失败!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            YFLinkConfig etcfg = new YFLinkConfig();

            // The gateway quad is saved with an empty IO device name.
            etcfg.GwQuad = new YFLinkConfig.Quad(txtGwProjectId.Text, txtGwProductId.Text, txtGwDeviceId.Text, txtGwDeviceKey.Text, "");
            if (lstSubDevice.Items.Count > 0)
            {
                etcfg.SubQuad = new YFLinkConfig.Quad[lstSubDevice.Items.Count];
                for (int i = 0; i < lstSubDevice.Items.Count; i++)
                {
                    // Each entry must split into at least four '-' parts; entries made by the Add
                    // button always do, because the IO name part is present even when it is empty.
                    string[] txtcells = ((string)lstSubDevice.Items[i]).Split('-');
                    // Sub-device entries do not keep a project id, so each one is saved with the
                    // gateway's project id.
                    etcfg.SubQuad[i] = new YFLinkConfig.Quad(txtGwProjectId.Text, txtcells[0], txtcells[1], txtcells[2], txtcells[3]);
                }
            }

            if (etcfg != null)
            {
                SaveFileDialog ofd = new SaveFileDialog();
                // The dialog suggests the gateway device id as the file name.
                ofd.FileName = txtGwDeviceId.Text + ".xml";
                ofd.Filter = "(*.xml)|*.xml";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    etcfg.SaveToXml(ofd.FileName);
                    MessageBox.Show("保存完毕!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            else
            {
                MessageBox.Show("保存失败!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnSubAdd_Click(object sender, EventArgs e)
        {
            // The IO device name may be empty; the other three fields are required.
            if (txtSubProductId.Text.Length == 0 || txtSubDeviceId.Text.Length == 0 || txtSubDeviceKey.Text.Length == 0)
            {
                MessageBox.Show("子产品Id或子设备Id或子设备Key不能为空!!!");
            }
            else
            {
                lstSubDevice.Items.Add(txtSubProductId.Text + "-" + txtSubDeviceId.Text + "-" + txtSubDeviceKey.Text + "-" + txtIODeviceName.Text);
                // Selecting the new entry raises SelectedIndexChanged, which copies its fields
                // back into the same text boxes.
                lstSubDevice.SelectedIndex = lstSubDevice.Items.Count - 1;
            }
        }

        private void btnSubDel_Click(object sender, EventArgs e)
        {
            if (lstSubDevice.SelectedIndex > -1)
            {
                // The "SubUpdate" tag makes lstSubDevice_SelectedIndexChanged ignore the selection
                // change caused by the removal, so the text boxes keep their contents; it is reset
                // right after.
                btnSubUpdate.Tag = "SubUpdate";
                lstSubDevice.Items.RemoveAt(lstSubDevice.SelectedIndex);
                btnSubUpdate.Tag = "";
            }
        }

        private void btnSubUpdate_Click(object sender, EventArgs e)
        {
            if (lstSubDevice.SelectedIndex > -1)
            {
                // Same guard as in btnSubDel_Click: replacing the item can raise
                // SelectedIndexChanged, which must not overwrite the text boxes being saved.
                btnSubUpdate.Tag = "SubUpdate";
                lstSubDevice.Items[lstSubDevice.SelectedIndex] = txtSubProductId.Text + "-" + txtSubDeviceId.Text + "-" + txtSubDeviceKey.Text + "-" + txtIODeviceName.Text;
                btnSubUpdate.Tag = "";
            }
        }

        private void lstSubDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (btnSubUpdate.Tag != null && btnSubUpdate.Tag.ToString() == "SubUpdate")
                {
                    return;
                }
                // When the selection is cleared, SelectedItem is null and the exception is
                // swallowed below, leaving the text boxes unchanged.
                string[] litems = lstSubDevice.SelectedItem.ToString().Split('-');
                txtSubProductId.Text = litems[0];
                txtSubDeviceId.Text = litems[1];
                txtSubDeviceKey.Text = litems[2];
                // An entry with only three parts leaves the IO device box holding its previous
                // value.
                if (litems.Length > 3)
                {
                    txtIODeviceName.Text = litems[3];
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("真的要清空么?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // "[none]" is written as the whole configuration, zero-padded to 1024 bytes, so
                // btnRead_Click reports the data as cleared.
                byte[] content = System.Text.Encoding.UTF8.GetBytes("[none]");
                byte[] caccacheBuffer = new byte[1024];
                Array.Copy(content, caccacheBuffer, content.Length);
                bool IsRight = deploy.WriteErConfig("YFLink_Config", caccacheBuffer, 0, caccacheBuffer.Length);
                ClearErConfig();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(IsRight ? "清空成功" : "清空失败");
            }
        }

        private void btnGatewayCopy_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();

            if (iData.GetDataPresent(typeof(System.String)))
            {
                // The clipboard text must be exactly four comma-separated values with no header,
                // in the order project, product, device and key.
                string[] cells = ((string)iData.GetData(typeof(System.String))).Split(',');
                if (cells.Length != 4)
                {
                    MessageBox.Show("格式有误，不是标准四元组数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtGwProjectId.Text = cells[0];
                txtGwProductId.Text = cells[1];
                txtGwDeviceId.Text = cells[2];
                txtGwDeviceKey.Text = cells[3];

            }
            else
            {
                MessageBox.Show("粘贴板不是字符串类型的数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnDeviceCopy_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();

            if (iData.GetDataPresent(typeof(System.String)))
            {
                // Line endings are normalized so both "\r\n" and "\n" separated text splits into
                // rows.
                string[] lines = ((string)iData.GetData(typeof(System.String))).Replace("\r\n", "\n").Split('\n');

                string[] cells = lines[0].Split(',');
                //验证表头
                if (cells.Length != 4 || cells[0] != "projectId" || cells[1] != "productId" || cells[2] != "deviceId" || cells[3] != "deviceKey")
                {
                    MessageBox.Show("格式有误，不是标准轻量级四元组数据!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                for (int i = 1; i < lines.Length; i++)
                {
                    cells = lines[i].Split(',');
                    if (cells.Length == 4)
                    {
                        string qkey = cells[1] + "-" + cells[2] + "-" + cells[3];
                        bool bagain = true;
                        for (int j = 0; j < lstSubDevice.Items.Count; j++)
                        {
                            // A row is skipped when an existing entry starts with the same
                            // "product-device-key" text, whatever its IO name; for example
                            // "p1-d1-k1-io" blocks the row p,p1,d1,k1.
                            if (lstSubDevice.Items[j].ToString().IndexOf(qkey) == 0)
                            {
                                bagain = false;
                                break;
                            }
                        }
                        if (bagain)
                        {
                            // New entries get an empty IO name after the trailing '-', matching
                            // the four-part form that btnSave_Click splits.
                            lstSubDevice.Items.Add(qkey + "-");
                        }
                    }
                }
            }

        }

    }
}
