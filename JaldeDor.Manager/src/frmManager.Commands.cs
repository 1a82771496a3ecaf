/*
 * Menu and toolbar handlers of the main window: saving the project, building and downloading it,
 * connecting to, disconnecting from and resetting the device, downloading a ready .pex, moving the
 * project to another folder, and exporting or clearing the IO list. A deploy runs in this order:
 * build the script, make sure the .ios is saved, connect and pause the device, read YFIOs_Config
 * for the application address, write the CAN device table if it changed (then compact ER_Config),
 * and show frmDeploy between AddUserStrategy and DelUserStrategy. The handlers share the static
 * project state in CYDEVO_AppDomain (ApplicationFile, iosApplication, IsApplicationChange).
 * YFIOS_Application.g_ApplicationAddr is also shared, and it must be set before frmDeploy runs,
 * because frmDeploy erases and writes at that address. Several handlers are called directly with
 * null arguments, so they don't rely on sender or e.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        /// <summary>
        /// Saves the project to ApplicationFile, asking for a name first when it is empty. Deploy,
        /// compile, exit and Save As also call it directly with null arguments. If that dialog is
        /// cancelled the name stays empty and nothing is written.
        /// </summary>
        public void tsmSave_Click(object sender, System.EventArgs e)
        {
            //保存应用配置
            if (CYDEVO_AppDomain.ApplicationFile.Length == 0)
            {
                SaveFileDialog s = new SaveFileDialog();
                s.Filter = CYDEVO_AppDomain.CydeVo_Title + "  Application（*.ios)|*.ios";
                if (s.ShowDialog() == DialogResult.OK)
                {
                    CYDEVO_AppDomain.ApplicationFile = s.FileName;
                }
            }

            // Both checks are needed, because a cancelled dialog leaves ApplicationFile empty and
            // there may be no project loaded.
            if (CYDEVO_AppDomain.iosApplication != null && CYDEVO_AppDomain.ApplicationFile.Length > 0)
            {
                // The editor text is copied in, trimmed, right before serializing, so the file
                // always holds what the editor showed at save time.
                CYDEVO_AppDomain.iosApplication.UserStrategy = txtCode.Text.Trim();
                if (CYDEVO_AppDomain.iosApplication.XMLSerializer(CYDEVO_AppDomain.ApplicationFile))
                {
                    // The title, history and change flag are updated only after a successful save.
                    this.Text = CYDEVO_AppDomain.CydeVo_Title + " - " + CYDEVO_AppDomain.ApplicationFile;
                    AddHistoryFile(CYDEVO_AppDomain.ApplicationFile);
                    CYDEVO_AppDomain.IsApplicationChange = false;
                }
            }
        }

        /// <summary>
        /// Sets a new file name and reuses tsmSave_Click. If this dialog is cancelled the save
        /// still runs: to the current name, or with a second prompt when there is none.
        /// </summary>
        private void tsmSaveAs_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog s = new SaveFileDialog();
            s.Filter = CYDEVO_AppDomain.CydeVo_Title + "  Application（*.ios)|*.ios";
            if (s.ShowDialog() == DialogResult.OK)
            {
                CYDEVO_AppDomain.ApplicationFile = s.FileName;
            }
            tsmSave_Click(null, null);
        }
               
        private void tsbDeploy_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A nonzero build result stops the deploy and switches the view from the item list
                // to the text editor bar.
                if (BuildScript() != 0)
                {
                    this.lvItem.Visible = false;
                    this.scTextEditorBar.Visible = true;
                    return;
                }
                // The project must exist on disk, because frmDeploy writes the .pex beside the
                // .ios and, when embedding, appends the .ios bytes read from that file.
                if (!System.IO.File.Exists(CYDEVO_AppDomain.ApplicationFile))
                {
                    MessageBox.Show("请先保存项目，然后再执行部署操作！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unsaved edits are saved first so that the .ios on disk, which the build and the
                // embed read, matches the editor.
                if (CYDEVO_AppDomain.IsApplicationChange)
                {
                    tsmSave_Click(null, null);
                }
                // Turns the info output on, so the steps below are shown.
                SetInfoShow(true);

                //连接设备
                Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev = ConnectToSelectedDevice();
                // With no device the whole download part is skipped, but the view is still
                // refreshed after the if.
                if (dev != null)
                {
                    ViewDataRunFlag = false;
                    DumpToOutput("获取用户数据区起始地址...");
                    // The device stays paused through the config reads and writes and the
                    // download. trmInfo_Tick is where execution is resumed.
                    dev.DbgEngine.PauseExecution();
                    //先读取组态配置区
                    byte[] initData = new byte[128];
                    //默认组态是有的，不朽在的话说明没能下载OK
                    if (ReadErConfig("YFIOs_Config", initData, 0, initData.Length, dev))
                    {
                        // YFIOs_Config holds the application start address in bytes 4..7 and its
                        // size in bytes 8..11. BitConverter reads both in host byte order.
                        uint appaddr = BitConverter.ToUInt32(initData, 4); //应用的起始地址
                        uint appsize = BitConverter.ToUInt32(initData, 8); //应用大小
                        // frmDeploy.Download erases and writes starting at this address.
                        YFIOS_Application.g_ApplicationAddr = appaddr;
                    }
                    else
                    {
                        // Cancel ends the deploy here. The fallback is the first flash sector
                        // whose flag block type is 192.
                        if (MessageBox.Show("读取组态地址失败,默认用户数据区。是否继续？", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                        YFIOS_Application.g_ApplicationAddr = this.GetBlockAddr(dev, 192);
                        // uint.MaxValue is what GetBlockAddr returns when no sector matches or
                        // there is no sector map.
                        if (YFIOS_Application.g_ApplicationAddr == uint.MaxValue)
                        {
                            MessageBox.Show("获取用户数据区起始地址失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    DumpToOutput("获取用户数据区起始地址完毕");

                    //检查相应的CAN设备，写入固件二进制文件                  
                    DumpToOutput("枚举CAN设备...");
                    // iCnt counts the CAN devices. The two 32-byte arrays share that index: the
                    // device address and the device type for each entry.
                    int iCnt = 0;
                    byte[] iDeviceAddr = new byte[32];  //CAN设备的地址表
                    byte[] iDeviceType = new byte[32];  //CAN设备的类型

                    foreach (YFIOS_Device item in CYDEVO_AppDomain.iosApplication.lstDevice)
                    {
                        if (item.head.ConnMode == DeviceConnMode.CAN)
                        {
                            // The limit is checked before storing, so at most 32 entries are
                            // filled. A 33rd CAN device stops the whole deploy before anything is
                            // written.
                            if (iCnt >= 32)
                            {
                                MessageBox.Show("CAN设备不能超过32个！！！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The byte cast keeps only the low 8 bits of DeviceAddr.
                            iDeviceAddr[iCnt] = (byte)item.head.DeviceAddr;
                            //设备类型
                            string[] DevTypes = new string[] { "QIA222", "DI8", "DQ5", "AO42", "A4", "DQ8", "DQ4", "QI44" };
                            // The type is the index in DevTypes of the device type, the text after the
                            // last '-' of DriverID ("<mode>-<manufacturer>-<type>"). For "CAN-x-DI8" it
                            // is 1. A name not in the list leaves type 0, the same as the first entry.
                            string DevShortName = item.DriverID.Substring(item.DriverID.LastIndexOf('-') + 1);
                            // The loop does not break, so if a name matched twice the last index
                            // would win. The names in DevTypes are all different, so at most one
                            // matches.
                            for (int i = 0; i < DevTypes.Length; i++)
                            {
                                if (DevTypes[i] == DevShortName)
                                {
                                    iDeviceType[iCnt] = (byte)i;
                                }
                            }
                            iCnt += 1;
                        }
                    }

                    // With no CAN devices, neither SmartIOConfigs nor ER_Config is touched.
                    if (iCnt > 0)
                    {
                        DumpToOutput("写CAN设备配置...");
                        // These 16 bytes are copied unchanged to offset 80 of the table.
                        byte[] SmartIOConfig = new byte[] { 0x22, 0x02, 0x08, 0x00, 0x50, 0x00, 0x00, 0x24, 0x00, 0x04, 0x80, 0x00, 0x40, 0x00, 0x44, 0x00 };
                        // The table is 128 bytes. Byte 0 is the magic, byte 1 the version, byte 2
                        // the count, then one address/type pair per device from offset 16, and the
                        // fixed block at 80. With the maximum of 32 devices the last pair ends at
                        // 16 + 31*2 + 1 = 79, just before 80, so the pairs never overlap the
                        // block.
                        initData = new byte[128];
                        initData[0] = 0xbf; // magic
                        initData[1] = 0x01; // version
                        initData[2] = (byte)iCnt;

                        for (int i = 0; i < iCnt; i++)
                        {
                            initData[16 + i * 2] = (byte)iDeviceAddr[i];
                            initData[16 + i * 2 + 1] = (byte)iDeviceType[i];
                        }
                        System.Array.Copy(SmartIOConfig, 0, initData, 80, SmartIOConfig.Length);

                        //对比数据是否相同,如果相同则不写
                        byte[] oldConfig = new byte[128];
                        // The table is written unless the existing one was read and is the same in
                        // every byte. A board without a table (a failed read) gets it written.
                        bool bRead = ReadErConfig("SmartIOConfigs", oldConfig, 0, oldConfig.Length, dev);
                        // Before the compare, bSameFlag starts as the read result, so an unread
                        // table always counts as different.
                        bool bSameFlag = bRead;
                        if (bRead)
                        {
                            for (int i = 0; i < oldConfig.Length; i++)
                            {
                                if (initData[i] != oldConfig[i])
                                {
                                    bSameFlag = false;
                                    break;
                                }
                            }
                        }

                        // A changed table is written and then ER_Config is compacted. A failed
                        // write shows a message, but the compaction still runs.
                        if (!bSameFlag)
                        {
                            if (!WriteErConfig("SmartIOConfigs", initData, 0, initData.Length, dev))
                            {
                                MessageBox.Show("写CAN设备失败！！！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            //清理ER_CONFIG
                            DumpToOutput("清理ER_Config区...");
                            // ClearErConfig rewrites the whole ER_Config area, keeping only
                            // records whose CRC checks out.
                            ClearErConfig(dev);
                            DumpToOutput("清理ER_Config区完毕");
                        }

                        DumpToOutput("写CAN设备配置完毕");
                    }

                    // ShowDialog blocks until frmDeploy closes, and frmDeploy builds and downloads
                    // when it is shown. That means the strategy added here is present for the
                    // whole build, and DelUserStrategy runs only after it.
                    AddUserStrategy();
                	
                    // Uses the constructor with compile false: build the .pex beside the .ios,
                    // embed the .ios if the box is checked, and download at g_ApplicationAddr.
                    frmDeploy f = new frmDeploy(dev, this.chkEmbedCydeVoFile.Checked);
                    f.ShowDialog();

                    DelUserStrategy();

                    // A reboot goes through tsmReset_Click, which reconnects and calls
                    // Reboot(false).
                    if (MessageBox.Show("系统是否重启？", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.tsmReset_Click(null, null);
                    }

                }
                // This also runs when no device was found. The info output is switched on and the
                // last tree node click is replayed with its saved event args.
                SetInfoShow(true);
                Application.DoEvents();
                this.tvItem_NodeMouseClick(null, oldTreeNode_e);
            }
            catch (System.Exception ex)
            {
                // Any exception during the deploy is only written to the output.
                DumpToOutput("[ERR]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Compacts the ER_Config flash area. It locates the sector once, reads the whole area,
        /// keeps the leading block plus each record whose stored CRC32 matches its payload, then
        /// erases the area and writes the kept bytes from its start. Dropped records let the later
        /// ones move down.
        /// </summary>
        private void ClearErConfig(Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev)
        {
            //备注：此部分不能使用异步方式操作，必须同步方式
            if (ErConfigAddr == 0)
            {
                // ErConfigAddr of 0 means the area has not been located yet. The sector found is
                // kept in ErConfigAddr/ErConfigSize, so later calls skip the sector map.
                DumpToOutput("获取ER_Config地址...");
                //枚举设备的flash扇面信息 
                Microsoft.SPOT.Debugger.WireProtocol.Commands.Monitor_FlashSectorMap.Reply flashMap = dev.DbgEngine.GetFlashSectorMap();

                if (flashMap != null)
                {
                    for (int i = 0; i < flashMap.m_map.Length; i++)
                    {
                        Microsoft.SPOT.Debugger.WireProtocol.Commands.Monitor_FlashSectorMap.FlashSectorData sector = flashMap.m_map[i];
                        // Only the high nibble of the flags is compared, so any low-nibble bits
                        // are ignored.
                        if ((sector.m_flags & 0xF0u) == 0x30u)
                        {
                            ErConfigAddr = sector.m_address;
                            ErConfigSize = sector.m_size;
                            break;
                        }
                    }
                }
            }

            if (ErConfigAddr == 0 && ErConfigSize == 0)
            {
                DumpToOutput("ER_CONFIG区不存在!");
                return;
            }

            //读取数据
            byte[] data = new byte[(int)ErConfigSize];
            // The out parameter replaces the array allocated above with the one read from the
            // device.
            if (!dev.DbgEngine.ReadMemory(ErConfigAddr, ErConfigSize, out data))
            {
                DumpToOutput("读ER_CONFIG区错误!");
                return;
            }

            DumpToOutput("清理ER_Config数据...");
            //写入新数据，保证有用的数据格式的完整性,参考YFFlashStore.h  
            MemoryStream ms = new MemoryStream();
            // The first Int32 gives a length, and the first i1 + 80 bytes are copied unchanged.
            // For example, with i1 = 20 the first 100 bytes are kept and the record scan starts at
            // offset 100.
            int i1 = BitConverter.ToInt32(data, 0);
            int pos = i1 + 80;
            int crc_start = 0; 
            int nSkipMemSize = 0;
            int eseSize = 0;
            ms.Write(data, 0, pos);
            // Each record is a 4-byte magic, 4-byte block, 4-byte CRC32, 4-byte size and 64-byte
            // comment (an 80-byte header), then size bytes of payload padded to a 4-byte boundary.
            // The scan ends at the end of the data or at a magic of 0xFFFFFFFF.
            while (true)
            {
                // crc_start marks where the record begins, so a kept record is copied from its
                // header on.
                crc_start = pos;
                if (pos >= data.Length)
                {
                    break;
                }
                uint magic = BitConverter.ToUInt32(data, pos);        //assert(Er_Magic
                pos += 4;
                if (magic == 0xFFFFFFFF)
                {
                    break;
                }
                uint block = BitConverter.ToUInt32(data, pos);        //block
                pos += 4;
                uint storedCrc = BitConverter.ToUInt32(data, pos);    //CRC32
                pos += 4;
                int size = BitConverter.ToInt32(data, pos);           //size of rest
                pos += 4;
                // The comment is 64 bytes of UTF-8 with trailing NULs trimmed. A record with an
                // empty comment is never kept.
                string Comment = System.Text.Encoding.UTF8.GetString(data, pos, 64).TrimEnd((char)0x0);     //comment
                pos += 64;

                //计算crc                        
                string sHexData = "";
                uint crc32 = 0;
                // The CRC is computed only for a positive size, a non-empty comment and a payload
                // that lies inside the data. Otherwise crc32 stays 0.
                if (size > 0 &&
                    Comment != null &&
                    Comment.Length > 0 &&
                    (pos + size) <= data.Length)
                {
                    crc32 = CRC32.Compute(data, pos, size, 0);
                    int txtlen = size > 1024 ? 1024 : size;
                    for (int i = 0; i < txtlen; i++)
                    {
                        sHexData += data[pos + i].ToString("X2") + " ";
                    }
                }
                // Skips the payload and its padding. For example, pos 180 with size 10 gives 190;
                // 190 % 4 = 2, so eseSize is 2 and the next record starts at 192.
                pos += size;
                if (pos % 4 != 0)
                {
                    eseSize = 4 - (pos % 4);
                    pos += eseSize;
                }
                else
                {
                    eseSize = 0;
                }

                // A record is kept only if its comment is non-empty, it ends inside the area and
                // the stored CRC equals the computed one. It is then copied whole: 80 header
                // bytes, the payload and the padding.
                if (Comment != null)
                {
                    if (Comment.Length > 0)
                    {
                        if (pos <= (int)(data.Length))
                        {
                            if (storedCrc == crc32)
                            {
                                nSkipMemSize += size + 80;
                                ms.Write(data, crc_start, size + 80 + eseSize);
                            }
                        }
                    }
                }
            }

            //剩下有效的数据
            data = ms.ToArray();
            ms.Close();

            //写入Flash
            if (data != null)
            {
                // The whole area is erased, then after a 200 ms pause the compacted bytes are
                // written back from its start address.
                DumpToOutput("Erase ER_CONFIG ...");
                dev.DbgEngine.EraseMemory(this.ErConfigAddr, this.ErConfigSize);
                System.Threading.Thread.Sleep(200);
                System.Windows.Forms.Application.DoEvents();
                DumpToOutput("Write ER_CONFIG ...");
                dev.DbgEngine.WriteMemory(this.ErConfigAddr, data, 0, data.Length);
                DumpToOutput("Clean success!");
            }
        }
        /// <summary>
        /// Returns the start address of the first flash sector whose flags, masked with 0xF0, equal
        /// BlockType, or uint.MaxValue when none matches or there is no map. Because of the mask,
        /// only BlockType values whose low nibble is zero can match; 192 is 0xC0.
        /// </summary>
        private uint GetBlockAddr(Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev, uint BlockType)
        {
            //枚举设备的flash扇面信息            
            Microsoft.SPOT.Debugger.WireProtocol.Commands.Monitor_FlashSectorMap.Reply flashMap = dev.DbgEngine.GetFlashSectorMap();

            if (flashMap != null)
            {
                for (int i = 0; i < flashMap.m_map.Length; i++)
                {
                    Microsoft.SPOT.Debugger.WireProtocol.Commands.Monitor_FlashSectorMap.FlashSectorData sector = flashMap.m_map[i];
                    if ((sector.m_flags & 0xF0u) == BlockType)
                    {
                        return sector.m_address;
                    }
                }
            }
            return uint.MaxValue;
        }
        /// <summary>
        /// Sets the menu text to the opposite state and then calls the toggle. Flag true therefore
        /// ends with output shown (m_InfoShuttingDown false, button checked), and false ends with
        /// it paused.
        /// </summary>
        private void SetInfoShow(bool Flag)
        {
            if (Flag)
            {
                this.tsmInfoStop.Text = "信息继续显示";
            }
            else
            {
                this.tsmInfoStop.Text = "信息暂停显示";
            }
            this.tsmInfoStop_Click(null, null);
        }

        /// <summary>
        /// The menu text is both the label and the state. The branch taken depends on the current
        /// text, and then the text, the flag and the toolbar button are flipped together.
        /// </summary>
        private void tsmInfoStop_Click(object sender, System.EventArgs e)
        {
            if (this.tsmInfoStop.Text == "信息暂停显示")
            {
                this.tsmInfoStop.Text = "信息继续显示";
                this.m_InfoShuttingDown = true;
                this.tsbInfoStop.Checked = false;
                this.tsbInfoStop.ToolTipText = "信息显示禁止";
            }
            else
            {
                this.tsmInfoStop.Text = "信息暂停显示";
                this.m_InfoShuttingDown = false;
                this.tsbInfoStop.Checked = true;
                this.tsbInfoStop.ToolTipText = "信息显示允许";
            }
        }

        private void tsmInfoClean_Click(object sender, System.EventArgs e)
        {
            this.richTextBoxOutput.Text = string.Empty;
        }

        /// <summary>
        /// Unsaved changes are saved before closing, through the same path as Save, so a new
        /// project prompts for a name.
        /// </summary>
        private void tsmExit_Click(object sender, System.EventArgs e)
        {
            if (CYDEVO_AppDomain.IsApplicationChange)
            {
                tsmSave_Click(null, null);
            }
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Flag 1 turns device enumeration on. An exception from connecting is handled by
        /// disconnecting, which leaves dev null and leads to the failure branch.
        /// </summary>
        private void tsbConnect_Click(object sender, System.EventArgs e)
        {
            this.OnDeviceListUpdate_Flag = 1;

            SetInfoShow(true);

            Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev = null;
            richTextBoxOutput.Text = "";
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                dev = ConnectToSelectedDevice();
            }
            catch
            {
                DisconnectFromSelectedDevice();
            }
            this.Cursor = oldCursor;

            // On success the connect commands are disabled and all device commands are enabled,
            // along with trmInfo.
            if (dev != null)
            {
                tsbConnect.Enabled = false;
                tsmConnect.Enabled = false;
                tsbDisconnect.Enabled = true;
                tsmDisconnect.Enabled = true;                
                tsbDeploy.Enabled = true;
                tsmDeploy.Enabled = true;
                tsmDownloadPex.Enabled = true;
                tsmDownloadPes.Enabled = true;
                tsmDownloadIOs.Enabled = true;
                tsmReset.Enabled = true;
                tsbReset.Enabled = true;
                tsmIPConfig.Enabled = true;
                trmInfo.Enabled = true;
                tsmLoadPex.Enabled = true;
                tsmLoadIOsFile.Enabled = true;

                // A running view-data refresh thread is stopped: its run flag is cleared first,
                // then it is aborted and dropped.
                if (thViewDataRefres != null)
                {
                    ViewDataRunFlag = false;
                    thViewDataRefres.Abort();
                    thViewDataRefres = null;
                }
                this.tvItem_NodeMouseClick(null, oldTreeNode_e);
            }
            else
            {
                // On failure the device list is refreshed before the message is shown.
                OnDeviceListUpdate(null, null);
                MessageBox.Show("通信失败，请检测相关硬件和通信线路！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsbDisconnect_Click(object sender, System.EventArgs e)
        {
            // Flag 0 turns device enumeration off. The device commands are disabled whether or not
            // a device was connected.
            this.OnDeviceListUpdate_Flag = 0;
            if (m_device != null)
            {
                DisconnectFromSelectedDevice();
            }

            tsbConnect.Enabled = true;
            tsmConnect.Enabled = true;
            tsbDisconnect.Enabled = false;
            tsmDisconnect.Enabled = false;
            tsbDeploy.Enabled = false;
            tsmDeploy.Enabled = false;
            tsmDownloadPex.Enabled = false;
            tsmDownloadPes.Enabled = false;
            tsmDownloadIOs.Enabled = false;
            tsmReset.Enabled = false;
            tsbReset.Enabled = false;

            tsmLoadPex.Enabled = false;
            tsmLoadIOsFile.Enabled = false;
            tsmIPConfig.Enabled = false;
        }
        private void tsmReset_Click(object sender, System.EventArgs e)
        {
            //0禁用枚举，1使用枚举，2软件正在关闭,3软件正在重启
            this.OnDeviceListUpdate_Flag = 3;

            // The flag is set back to 1 only when a device was found and rebooted. Without a
            // device it stays 3.
            SetInfoShow(true);
            System.Threading.Thread.Sleep(0);
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev = ConnectToSelectedDevice();
            if (dev != null)
            {
                richTextBoxOutput.Text = "";
                // The display is cleared and the view refreshed right after the reboot request.
                dev.Reboot(false);
                this.tvItem_NodeMouseClick(null, oldTreeNode_e);
                this.OnDeviceListUpdate_Flag = 1;
            }

            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Runs once per enable: it disables itself first, then resumes execution on the connected
        /// device if there is one.
        /// </summary>
        private void trmInfo_Tick(object sender, System.EventArgs e)
        {
            this.trmInfo.Enabled = false;
            if (m_device != null)
            {
                m_device.DbgEngine.ResumeExecution();
            }
        }

        /// <summary>
        /// Downloads a chosen .pex as it is, with no build. The address comes from YFIOs_Config, or
        /// from the first flash sector whose flag block type is 192.
        /// </summary>
        private void tsmDownloadPex_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog s = new OpenFileDialog();
            s.Filter = CYDEVO_AppDomain.CydeVo_Title + "  Application（*.pex)|*.pex";
            if (s.ShowDialog() == DialogResult.OK)
            {
                string pexFile = s.FileName;
                if (!Ping())
                {
                    MessageBox.Show("通信失败，请检测相关硬件和通信线路！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Info output is paused during the download and switched back on at the end, or on
                // the address failure.
                SetInfoShow(false);

                //连接设备
                Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice dev = ConnectToSelectedDevice();
                if (dev != null)
                {
                    ViewDataRunFlag = false;
                    dev.DbgEngine.PauseExecution();
                    //先读取组态配置区
                    byte[] initData = new byte[128];
                    bool ln = ReadErConfig("YFIOs_Config", initData, 0, initData.Length, dev);
                    // The address is zeroed before it is used. A failed read (after the user
                    // answers Yes) and a stored address of 0 both reach the sector fallback below.
                    YFIOS_Application.g_ApplicationAddr = 0;
                    //默认组态是有的，不朽在的话说明没能下载OK
                    if (ln)
                    {
                        uint appaddr = BitConverter.ToUInt32(initData, 4); //应用的起始地址
                        uint appsize = BitConverter.ToUInt32(initData, 8); //应用大小
                        YFIOS_Application.g_ApplicationAddr = appaddr;
                    }
                    else
                    {
                        if (MessageBox.Show("YFIOs_Config无法正确读取，继续部署组态应用么?", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    if (YFIOS_Application.g_ApplicationAddr == 0)
                    {
                        YFIOS_Application.g_ApplicationAddr = this.GetBlockAddr(dev, 192);
                        if (YFIOS_Application.g_ApplicationAddr == uint.MaxValue)
                        {
                            MessageBox.Show("获取项目存储地址失败！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.SetInfoShow(true);
                            return;
                        }
                    }

                    // The four-argument constructor with compile false reads the file unchanged
                    // and downloads it at g_ApplicationAddr.
                    frmDeploy f = new frmDeploy(dev, pexFile, this.chkEmbedCydeVoFile.Checked, false);
                    f.ShowDialog();
                }
                SetInfoShow(true);
            }
        }
        /// <summary>
        /// Runs the same build checks and save as a deploy, but frmDeploy is given no device and
        /// compile true. It writes the .pex beside the .ios and reports its size without
        /// downloading.
        /// </summary>
        private void tsmCompile_Click(object sender, System.EventArgs e)
        {            
            if (this.BuildScript() != 0)
            {
                this.lvItem.Visible = false;
                this.scTextEditorBar.Visible = true;
                return;
            }
            if (!System.IO.File.Exists(CYDEVO_AppDomain.ApplicationFile))
            {
                MessageBox.Show("请先保存项目，然后再执行全部编译操作！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }  
            if (CYDEVO_AppDomain.IsApplicationChange)
            {
                tsmSave_Click(null, null);
            }

            AddUserStrategy();

            frmDeploy f = new frmDeploy((Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine.MFDevice)null, true, this.chkEmbedCydeVoFile.Checked);
            f.ShowDialog();

            DelUserStrategy();
        }
        /// <summary>
        /// Stores the new column widths in the width array of the selected tree node. It does
        /// nothing while lvItemWidth_Flag is set. The length must equal the column count, so widths
        /// from a list built for another node are not saved.
        /// </summary>
        private void lvItem_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (lvItemWidth_Flag) return;
            int[] p = null;
            if (tvItem.SelectedNode.Name == "ApplicationProperty")
            {
                p = ApplicationProperty_Width;
            }
            else if (tvItem.SelectedNode.Name == "DriveList")
            {
                p = DriveList_Width;
            }
            else if (tvItem.SelectedNode.Name == "DataConfig")
            {
                p = DataConfig_Width;
            }
            else if (tvItem.SelectedNode.Name == "UserDevice")
            {
                p = UserDevice_Width;
            }
            else if (tvItem.SelectedNode.Name == "StrategyList")
            {
                p = StrategyList_Width;
            }
            if (p != null && p.Length == this.lvItem.Columns.Count)
            {
                for (int i = 0; i < p.Length; i++)
                {
                    p[i] = this.lvItem.Columns[i].Width;
                }
            }
        }
        /// <summary>
        /// Checks that the driver file of each device exists, looked up by DriverID in
        /// dicDriverPath. The first missing file gives false. Any exception, such as one from the
        /// lookup, is shown and also gives false.
        /// </summary>
        private bool CheckDriveFile()
        {
            try
            {
                if (CYDEVO_AppDomain.iosApplication != null)
                {
                    foreach (YFIOS_Device of in CYDEVO_AppDomain.iosApplication.lstDevice)
                    {
                        if (!System.IO.File.Exists(YFIOS_Application.dicDriverPath[of.DriverID]))
                        {
                            MessageBox.Show("驱动文件:" + YFIOS_Application.dicDriverPath[of.DriverID] + "不存在！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

        }
        /// <summary>
        /// Checks each strategy file, resolving relative names against the project's folder. With
        /// no project file name, or at the first missing file, it returns false.
        /// </summary>
        private bool CheckStrategyFile()
        {
            if (CYDEVO_AppDomain.ApplicationFile.Length <= 0) return false;

            System.IO.FileInfo fileInfo = new FileInfo(CYDEVO_AppDomain.ApplicationFile);
            string sAppPath = fileInfo.DirectoryName;

            if (CYDEVO_AppDomain.iosApplication != null)
            {
                foreach (YFIOS_Strategy sg in CYDEVO_AppDomain.iosApplication.lstStrategy)
                {
                    if (!System.IO.File.Exists(YFIOS_Application.AbsolutePath(sg.FileName, sAppPath)))
                    {
                        MessageBox.Show("策略文件:" + sg.FileName + "不存在！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Copies the project into a new folder named after the .ios without its extension. The
        /// .ios is rewritten so each &lt;FileName&gt; points into a Strategy subfolder, and each
        /// strategy file is copied there as .pe, as .dll and, if present, with its Config.dll.
        /// </summary>
        private void tsmMoveApplication_Click(object sender, System.EventArgs e)
        {
            if (!CheckStrategyFile()) return;
            if (!System.IO.File.Exists(CYDEVO_AppDomain.ApplicationFile))
            {
                MessageBox.Show("请先保存当前项目，然后再执行迁移操作！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
            dlg.ShowNewFolderButton = true;
            dlg.Description = "请选择要迁移的目标文件夹";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string sFolder = dlg.SelectedPath;

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(CYDEVO_AppDomain.ApplicationFile);
                string sAppCaption = fileInfo.Name;
                // nPos > 0 keeps the whole name when the only dot is the first character.
                int nPos = sAppCaption.LastIndexOf(".");
                if (nPos > 0)
                {
                    sAppCaption = sAppCaption.Substring(0, nPos);
                }
                string sFolderTo = sFolder + @"\" + sAppCaption;

                // After OK, an existing target folder is deleted with everything in it. Any delete
                // error ends the move.
                if (System.IO.Directory.Exists(sFolderTo))
                {
                    if (MessageBox.Show("文件夹:" + sFolderTo + "已存在，是否覆盖？", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        try
                        {
                            System.IO.Directory.Delete(sFolderTo, true);
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString(), CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                try
                {
                    string sFilename = CYDEVO_AppDomain.ApplicationFile;
                    System.IO.Directory.CreateDirectory(sFolderTo);
                    System.IO.Directory.CreateDirectory(sFolderTo + @"\Strategy");

                    System.IO.StreamReader sReader = new StreamReader(sFilename);
                    System.IO.StreamWriter sWriter = new StreamWriter(sFolderTo + @"\" + fileInfo.Name);

                    string sLine = "";
                    string sFileName = "";
                    int n, m = 0;

                    while (!sReader.EndOfStream)
                    {
                        sLine = sReader.ReadLine();

                        // Only lines holding <FileName>, its closing tag and ".pe" are rewritten.
                        // For "<FileName>a\B.pe</FileName>", n = 10, the closing tag is at 16, m =
                        // 13 - 1 = 12, n becomes 12 and Substring(12, 4) gives "B.pe". The whole
                        // line is then replaced, indentation included.
                        n = sLine.IndexOf(@"<FileName>");
                        if (n >= 0)
                        {
                            n = n + 10;
                            m = sLine.IndexOf(@"</FileName>", n);
                            if (m > 0)
                            {
                                m = sLine.ToLower().LastIndexOf(@".pe") - 1; //找到DLL文件后缀的位置
                                if (m > 0)
                                {
                                    n = sLine.LastIndexOf(@"\") + 1;//找到路径结束的"\"
                                    sFileName = sLine.Substring(n, m - n + 1 + 3);

                                    sLine = @"<FileName>\Strategy\" + sFileName + "</FileName>";
                                }
                            }
                        }

                        sWriter.WriteLine(sLine);
                    }
                    sWriter.Close();
                    sReader.Close();

                    //系值文件
                    foreach (YFIOS_Strategy sg in CYDEVO_AppDomain.iosApplication.lstStrategy)
                    {
                        // Resolved against the project's folder, as CheckStrategyFile and the deploy do.
                        string sStgFile = YFIOS_Application.AbsolutePath(sg.FileName, fileInfo.DirectoryName);
                        // A missing strategy file is reported and skipped, and the other files are
                        // still copied.
                        if (!System.IO.File.Exists(sStgFile))
                        {
                            MessageBox.Show("策略文件:" + sg.FileName + "不存在！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }
                        System.IO.FileInfo fileInfoStg = new System.IO.FileInfo(sStgFile);
                        // File.Copy does not overwrite. A second strategy with the same file name
                        // throws, which ends the move with the error message.
                        System.IO.File.Copy(sStgFile, sFolderTo + @"\Strategy\" + fileInfoStg.Name);
                        // The name is lowered before replacing, so "Foo.pe" is copied as
                        // "foo.dll".
                        System.IO.File.Copy(sStgFile, sFolderTo + @"\Strategy\" + fileInfoStg.Name.ToLower().Replace(".pe", ".dll"));
                        // Built from the lowered full path. For "C:\x\Foo.pe" it checks
                        // "c:\x\fooConfig.dll".
                        string sCfgDll = sStgFile.ToLower().Replace(".pe", "Config.dll");
                        if (System.IO.File.Exists(sCfgDll))
                        {
                            System.IO.File.Copy(sCfgDll, sFolderTo + @"\Strategy\" + fileInfoStg.Name.ToLower().Replace(".pe", "Config.dll"));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString(), CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                MessageBox.Show("项目迁移成功！", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }
        /// <summary>
        /// Exports IO items to XML, one item per IO, with its fields joined by ';' and a trailing
        /// ';', and priority 0. Only the selected rows are exported when the DataConfig node is
        /// shown and rows are selected; otherwise all items are.
        /// </summary>
        private void tsmExportXml_Click(object sender, System.EventArgs e)
        {
            //导出物理通道到XML文件            
            XmlData xml = new XmlData();
            xml.items = null;
            if (this.tvItem.SelectedNode.Name == "DataConfig" && this.lvItem.SelectedItems.Count > 0)
            {
                List<XmlData.Item> itemList = new List<XmlData.Item>();
                for (int n = 0; n < CYDEVO_AppDomain.iosApplication.lstIOData.Count; n++)
                {
                    IOData data = CYDEVO_AppDomain.iosApplication.lstIOData[n];
                    // A row matches an IO item by its text equal to the item's Name. Items come
                    // out in lstIOData order, not selection order.
                    for (int i = 0; i < this.lvItem.SelectedItems.Count; i++)
                    {
                        if (this.lvItem.SelectedItems[i].Text == data.Name)
                        {
                            string sValue = data.Name + ";" + data.Type + ";" + data.Value + ";" + data.Comment + ";" + data.RWMode + ";" + data.RWFlag + ";" + data.LO + ";" + data.HO + ";";
                            XmlData.Item itm = new XmlData.Item();
                            itm.name = sValue;
                            itm.priority = 0;
                            itemList.Add(itm);
                            break;
                        }
                    }
                }
                // If no selected row matched, xml.items stays null and all items are exported.
                if (itemList.Count > 0)
                {
                    xml.items = itemList.ToArray();
                }
            }

            if (xml.items == null)
            {
                xml.items = new XmlData.Item[CYDEVO_AppDomain.iosApplication.lstIOData.Count];
                for (int n = 0; n < CYDEVO_AppDomain.iosApplication.lstIOData.Count; n++)
                {
                    IOData data = CYDEVO_AppDomain.iosApplication.lstIOData[n];
                    string sValue = data.Name + ";" + data.Type + ";" + data.Value + ";" + data.Comment + ";" + data.RWMode + ";" + data.RWFlag + ";" + data.LO + ";" + data.HO + ";";
                    xml.items[n] = new XmlData.Item();
                    xml.items[n].name = sValue;
                    xml.items[n].priority = 0;
                }
            }

            // Reached with an empty array when the project has no IO items.
            if (xml.items == null || xml.items.Length == 0)
            {
                MessageBox.Show("无数据可导出!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.xml)|*.xml";
            saveFileDialog.FileName = "SystemIO.xml";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                xml.SaveToXml(saveFileDialog.FileName);
                MessageBox.Show("导出成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }
        private void tsmClearIO_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("删除后无法恢复，确定删除IO列表吗？", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }
            if (CYDEVO_AppDomain.iosApplication == null)
            {
                MessageBox.Show("(Program.iosApplication为空", CYDEVO_AppDomain.CydeVo_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Each item is removed through RemoveIOItem by name. lstIOData is cleared after the
            // loop, so it ends empty in any case.
            for (int n = 0; n < CYDEVO_AppDomain.iosApplication.lstIOData.Count; n++)
            {
                IOData data = CYDEVO_AppDomain.iosApplication.lstIOData[n];

                CYDEVO_AppDomain.iosApplication.RemoveIOItem(data.Name);
            }
            CYDEVO_AppDomain.iosApplication.lstIOData.Clear();
            CYDEVO_AppDomain.IsApplicationChange = true;

            if (this.tvItem.SelectedNode.Name == "DataConfig")
            {
                // A left click on the selected node is replayed to rebuild the now empty IO list
                // view.
                this.tvItem_NodeMouseClick(sender, new System.Windows.Forms.TreeNodeMouseClickEventArgs(this.tvItem.SelectedNode, System.Windows.Forms.MouseButtons.Left, 1, 0, 0));
            }
            MessageBox.Show("删除成功!");
        }
    }
}
