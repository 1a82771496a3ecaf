/*
 * Drives the manager form frmManager end to end against the simulated device, reaching its
 * non-public fields, methods and handlers through reflection. xUnit makes a new instance for each
 * test. The constructor clears the static IsApplicationChange flag, builds and shows the form with
 * tmrNox2 stopped, and waits out the start-up pass. Dispose drops the device link, resets the
 * flag, disposes the form and removes the temp directory. Device tests call Connect first, then
 * usually write a YFIOs_Config record carrying an address, deploy through frmDeploy and read back
 * with GetPexSize or the live monitor. ImageLayoutTests needs no form; it checks the byte layout
 * that CreatePEX writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using JaldeDor;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Xunit;

namespace JaldeDor.Tests.ManagerDevice
{
    /// <summary>
    /// The manager's script build, device link, deploy, extract, live monitor and network record,
    /// on frmManager constructed directly (behind the dongle check) and the simulated device.
    /// </summary>
    public class ManagerDeviceTests : IDisposable
    {
        const uint AppAddr = 0x00080000;    // the simulated device's 0xC0 sector
        /// <summary>
        /// Fetched by name from the manager's assembly and used only through reflection; its static
        /// fields (iosApplication, ApplicationFile, IsApplicationChange) are shared by every test
        /// in the process.
        /// </summary>
        static readonly Type Domain = typeof(frmManager).Assembly.GetType("JaldeDor.CYDEVO_AppDomain");
        readonly frmManager f;
        /// <summary>
        /// A fresh temp directory per test instance, so saved projects never collide between tests;
        /// Dispose deletes it with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mgrdev_" + Guid.NewGuid().ToString("N"));

        public ManagerDeviceTests()
        {
            Directory.CreateDirectory(dir);
            // Reset before the form is built, since the start-up pass reads this shared static
            // flag and an earlier test may have left it set.
            Domain.GetField("IsApplicationChange").SetValue(null, false);
            f = new frmManager();
            // Switched off right after construction and before Show, so the key watch never gets a
            // tick in which to end the form.
            Get<Timer>("tmrNox2").Enabled = false;
            f.Show();
            // The info panel hiding marks the end of the start-up pass; Pump fails the constructor
            // if that takes over 10 seconds.
            Pump(() => !Get<Panel>("pnlShowInfo").Visible);
        }

        /// <summary>
        /// Spins the message loop on the test thread 20 ms at a time until done is true or 10
        /// seconds pass. It then asserts done once more, so a timeout fails the test instead of
        /// returning quietly. Handlers, timers and callbacks the form queues run only inside
        /// DoEvents.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        public void Dispose()
        {
            // The flag is cleared before the link is dropped and the form disposed. The static
            // project flag is reset so the next constructor starts from an unchanged project. The
            // temp directory goes last.
            Set("ViewDataRunFlag", false);
            Call("DisconnectFromSelectedDevice");
            Domain.GetField("IsApplicationChange").SetValue(null, false);
            f.Dispose();
            Directory.Delete(dir, true);
        }

        T Get<T>(string name)
        {
            // Reads any instance field of frmManager by name, public or not; a wrong name gives a
            // null FieldInfo and so a NullReferenceException.
            return (T)typeof(frmManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(f);
        }

        void Set(string name, object value)
        {
            typeof(frmManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(f, value);
        }

        object Call(string name, params object[] args)
        {
            // Matches on name and parameter count only, so among overloads with the same count the
            // first one returned wins. Arguments, null included, are passed as given, and
            // exceptions thrown inside come back wrapped in TargetInvocationException.
            MethodInfo m = typeof(frmManager).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(f, args);
        }

        MFDevice Connect()
        {
            // Picks the first transport and pumps once so the form can react to the selection
            // before the connect click runs; M7 then finds COM1 in the device list.
            Get<ComboBox>("comboBoxTransport").SelectedIndex = 0;
            Application.DoEvents();
            Call("tsbConnect_Click", null, EventArgs.Empty);
            // The click handler stores the open link in m_device, which is read back here rather
            // than returned.
            MFDevice dev = Get<MFDevice>("m_device");
            Call("ClearErConfig", dev);     // the manager's own compaction keeps the record sector from filling up
            return dev;
        }

        /// <summary>A saved project with two IO data, one with a UTF-8 name longer in bytes than in chars.</summary>
        string SaveProject()
        {
            // Edits the shared static project in place, so the form and frmDeploy see the same
            // object; the list is cleared first so only these two entries are saved.
            YFIOS_Application app = (YFIOS_Application)Domain.GetField("iosApplication").GetValue(null);
            app.head.Name = "demo";
            app.lstIOData.Clear();
            app.lstIOData.Add(new IOData { Name = "温度1", Type = "F", Value = "21.5", Comment = "t", RWMode = "2" });
            app.lstIOData.Add(new IOData { Name = "H", Type = "I", Value = "5", Comment = "h", RWMode = "2" });
            string file = Path.Combine(dir, "demo.ios");
            // XMLSerializer reports success as a bool. The saved file then becomes
            // ApplicationFile, which deploy and compile-only read; M8 expects the .pex beside it.
            Assert.True(app.XMLSerializer(file));
            Domain.GetField("ApplicationFile").SetValue(null, file);
            return file;
        }

        [Fact]
        public void M6_ScriptBuildsToPe()
        {
            // The build output lies under the program's Tools folder; the path is spelled with
            // backslashes and converted to the running system's separator before use.
            string pe = Application.StartupPath + "\\Tools\\F-RenraVik\\Build\\YFUserStrategy_System.pe";
            // Deleted first so the header check reads this build's file, not one left by an
            // earlier run; File.Delete does nothing if the file is absent.
            File.Delete(pe.Replace('\\', Path.DirectorySeparatorChar));
            Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").Text = "int a = 1;\r\nop.Print(MessageType.Debug, \"x\", a.ToString());";

            // BuildScript returns 0 for a good build and -1 for a failed one, as the next test
            // shows.
            Assert.Equal(0, (int)Call("BuildScript"));

            byte[] data = File.ReadAllBytes(pe.Replace('\\', Path.DirectorySeparatorChar));
            // A freshly built PE starts with the seven ASCII bytes MSSpot1, the same mark the
            // firmware test looks for inside a pack.
            Assert.Equal("MSSpot1", Encoding.ASCII.GetString(data, 0, 7));
            Assert.True(Get<TreeView>("tvCommand").Nodes.Count > 0);

            // "(" after "if " leaves the list closed; "Thr" typed on a new line opens it on Thread.
            JaldeDor.Tests.RenraVik.RenraVikTests.TypeOnNewLine(Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").ActiveTextAreaControl.TextArea, "if (");
            Assert.False(Get<frmOnlineKey>("OnlineKey").Visible);
            JaldeDor.Tests.RenraVik.RenraVikTests.TypeOnNewLine(Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").ActiveTextAreaControl.TextArea, "Thr");
            Assert.True(Get<frmOnlineKey>("OnlineKey").Visible);
            Assert.Equal("Thread", Get<frmOnlineKey>("OnlineKey").lstKey.Text);

            // Enter after an indented line that starts with '}' takes one indent off that line.
            Get<frmOnlineKey>("OnlineKey").Visible = false;
            // The closing line starts with four spaces; Enter at the end removes them and appends
            // a CRLF, giving the expected text below.
            Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").Text = "do {\r\n    } while (a < 3);";
            JaldeDor.Tests.RenraVik.RenraVikTests.PressEnterAtEnd(Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").ActiveTextAreaControl.TextArea);
            Assert.Equal("do {\r\n} while (a < 3);\r\n", Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").Text);
        }

        [Fact]
        public void M6_ScriptErrorIsMarkedOnItsLine()
        {
            var txtCode = Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode");
            txtCode.Text = "#int c = 0;\r\nint a = c;\r\nint b = zz;\r\n";

            Assert.Equal(-1, (int)Call("BuildScript"));

            // The output panel numbers lines from 1, so the third line is labelled 行号3. The
            // editor's custom line marker is zero-based, so the same error sits at StartLineNr 2.
            Assert.Contains("行号3:", Get<RichTextBox>("richTextBoxOutput").Text);
            Assert.Contains(txtCode.ActiveTextAreaControl.Document.CustomLineManager.CustomLines, l => l.StartLineNr == 2);

            // A message without a line (a missing reference) is shown and fails the build, even
            // over the dll of an earlier build.
            txtCode.Text = "int a = 1;";
            // A good build first, so a dll from an earlier build is in place, and the failure
            // below must come from the missing reference, not from a stale result.
            Assert.Equal(0, (int)Call("BuildScript"));
            // WithoutFile hides JaldeDor.Utility.dll only while the lambda runs. The compiler then
            // reports CS0006, a metadata file not found, which carries no line number, and the
            // build must still return -1.
            JaldeDor.Tests.RenraVik.RenraVikTests.WithoutFile(Path.Combine(Application.StartupPath, "Tools", "F-RenraVik", "Build", "JaldeDor.Utility.dll"),
                () => Assert.Equal(-1, (int)Call("BuildScript")));
            Assert.Contains("CS0006", Get<RichTextBox>("richTextBoxOutput").Text);
        }

        [Fact]
        public void M7_LinkListsPortsConnectsPingsAndShowsDebugText()
        {
            MFDevice dev = Connect();
            Assert.NotNull(dev);
            Assert.Contains(Get<ComboBox>("comboBoxDevice").Items.Cast<MFPortDefinition>(), p => p.Name == "COM1");
            Assert.True(Get<ToolStripButton>("tsbDisconnect").Enabled);

            // One DoEvents lets the reset's output reach the panel before the Reboot text is
            // looked for.
            Call("tsmReset_Click", null, EventArgs.Empty);
            Application.DoEvents();
            Assert.Contains("Reboot", Get<RichTextBox>("richTextBoxOutput").Text);

            Call("tsbDisconnect_Click", null, EventArgs.Empty);
            // Disconnect clears m_device, and Ping is still expected to answer true afterwards.
            Assert.Null(Get<MFDevice>("m_device"));
            Assert.True((bool)Call("Ping"));
        }

        [Fact]
        public void M8_M9_DeployedProjectIsExtractedBack()
        {
            string ios = SaveProject();
            MFDevice dev = Connect();
            // Block 192 (0xC0) of the simulated device resolves to AppAddr. The global address set
            // here is where the following deploy writes.
            YFIOS_Application.g_ApplicationAddr = (uint)Call("GetBlockAddr", dev, 192u);
            Assert.Equal(AppAddr, YFIOS_Application.g_ApplicationAddr);
            // A 128-byte YFIOs_Config record whose bytes 4..7 carry the address in BitConverter's
            // byte order; all other bytes stay zero.
            byte[] config = new byte[128];
            Array.Copy(BitConverter.GetBytes(AppAddr), 0, config, 4, 4);
            Assert.True((bool)Call("WriteErConfig", "YFIOs_Config", config, 0, config.Length, dev));

            Get<ICSharpCode.TextEditor.TextEditorControl>("txtCode").Text = "int a = 1;";
            Assert.Equal(0, (int)Call("BuildScript"));
            // The built script is added as a user strategy only for the deploy and removed right
            // after, so the shared project is not left holding it.
            Call("AddUserStrategy");
            frmDeploy d = new frmDeploy(dev, true);
            Assert.True(d.Deploy());
            Call("DelUserStrategy");

            // GetPexSize takes two out parameters; Invoke writes them back into args[1] and
            // args[2], which is why the array is kept in a variable.
            object[] args = { dev, null, null };
            int size = (int)typeof(frmManager).GetMethod("GetPexSize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, args);
            byte[] image = File.ReadAllBytes(d.ImageFile);
            Assert.Equal(1u, BitConverter.ToUInt32(image, 216));    // the user script's strategy
            // The image is the pex, then 12 more bytes, then the .ios file, and GetPexSize returns
            // the pex part: a 5000-byte image with a 900-byte .ios gives 5000 - 12 - 900 = 4088.
            Assert.Equal(image.Length - 12 - new FileInfo(ios).Length, size);
            Assert.Equal(image.Take(size), (byte[])args[1]);
            Assert.Equal(File.ReadAllBytes(ios), (byte[])args[2]);
        }

        [Fact]
        public void M8_FirmwareIsPackedAndDownloadedToTheSystemArea()
        {
            MFDevice dev = Connect();
            // The download menu's YFIOs entry carries its FirmwareConfig in Tag.
            FirmwareConfig fw = (FirmwareConfig)Get<ToolStripMenuItem>("tsmDownloadIOs").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "YFIOs").Tag;
            Assert.True((bool)Call("EraseDeployMemory", dev));
            // The memory is erased first; the pack then goes to the block address GetBlockAddr
            // returns for 0x50, which is also where it is read back.
            YFIOS_Application.g_ApplicationAddr = (uint)Call("GetBlockAddr", dev, 0x50u);
            frmDeploy d = new frmDeploy(dev, fw.PeFile, fw.Explanation);
            d.PackFileName = "CydeVo.pes";
            Assert.True(d.Deploy());

            byte[] pack = File.ReadAllBytes(d.ImageFile), back;
            // PE files in the pack start on 4-byte boundaries, so the second begins at the first's
            // length rounded up to a multiple of 4; for example, a 1001-byte first file puts it at
            // 1004.
            int second = (File.ReadAllBytes(fw.PeFile[0]).Length + 3) & ~3;
            Assert.Equal("MSSpot1", Encoding.ASCII.GetString(pack, second, 7));
            // Reading the whole pack back from that address and comparing proves it reached the
            // device byte for byte.
            Assert.True(dev.DbgEngine.ReadMemory(YFIOS_Application.g_ApplicationAddr, (uint)pack.Length, out back));
            Assert.Equal(pack, back);
        }

        [Fact]
        public void M8_CompileOnlyWritesThePexWithoutADevice()
        {
            string ios = SaveProject();
            // A null device with false as the third argument builds the image only; it is written
            // beside the saved .ios and starts with ASCII YFIOs.
            frmDeploy d = new frmDeploy((MFDevice)null, true, false);
            Assert.True(d.Deploy());
            Assert.Equal(Path.ChangeExtension(ios, ".pex"), d.ImageFile);
            Assert.Equal("YFIOs", Encoding.ASCII.GetString(File.ReadAllBytes(d.ImageFile), 0, 5));
        }

        [Fact]
        public void M9_ExtractStartsAtTheAddressOfTheConfigRecord()
        {
            string ios = SaveProject();
            MFDevice dev = Connect();
            // The record points 0x1000 past the sector start. After the deploy there, the sector's
            // first 0x1000 bytes are erased, so extraction can succeed only by following the
            // record's address.
            uint addr = AppAddr + 0x1000;
            byte[] config = new byte[128];
            Array.Copy(BitConverter.GetBytes(addr), 0, config, 4, 4);
            Assert.True((bool)Call("WriteErConfig", "YFIOs_Config", config, 0, config.Length, dev));
            YFIOS_Application.g_ApplicationAddr = addr;
            Assert.True(new frmDeploy(dev, true).Deploy());
            dev.DbgEngine.EraseMemory(AppAddr, 0x1000);

            object[] args = { dev, null, null };
            Assert.True((int)typeof(frmManager).GetMethod("GetPexSize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, args) > 0);
            // The .ios part read back equals the saved file, which shows the read started at the
            // recorded address.
            Assert.Equal(File.ReadAllBytes(ios), (byte[])args[2]);
        }

        [Fact]
        public void M10_MonitorReadsIOValuesAndWritesOne()
        {
            // Deployed where the YFIOs_Config record points, not at the start of the sector.
            SaveProject();
            MFDevice dev = Connect();
            byte[] config = new byte[128];
            // Same scheme as the extract test, but 0x2000 into the sector; the erase below clears
            // the start of the sector so only the recorded place holds the project.
            Array.Copy(BitConverter.GetBytes(AppAddr + 0x2000), 0, config, 4, 4);
            Assert.True((bool)Call("WriteErConfig", "YFIOs_Config", config, 0, config.Length, dev));
            YFIOS_Application.g_ApplicationAddr = AppAddr + 0x2000;
            Assert.True(new frmDeploy(dev, false).Deploy());
            dev.DbgEngine.EraseMemory(AppAddr, 0x1000);
            dev.Reboot(false);

            TreeView tv = Get<TreeView>("tvItem");
            TreeNode node = tv.Nodes.Find("DataView", true)[0];
            tv.SelectedNode = node;
            // The DataView click starts the live view. Pump waits until both IO rows are listed
            // and the first shows 21.5, the value saved with the project.
            Call("tvItem_NodeMouseClick", tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            ListView lv = Get<ListView>("lvItem");
            Pump(() => lv.Items.Count == 2 && lv.Items[0].SubItems[2].Text == "21.5");
            Assert.Equal("温度1", lv.Items[0].Text);
            Assert.Equal("5", lv.Items[1].SubItems[2].Text);

            // The double click lands 2 px inside the value cell, which opens txtInput over that
            // cell holding the current value.
            System.Drawing.Rectangle r = lv.Items[0].SubItems[2].Bounds;
            Call("lvItem_MouseDoubleClick", lv, new MouseEventArgs(MouseButtons.Left, 2, r.X + 2, r.Y + 2, 0));
            TextBox txtInput = Get<TextBox>("txtInput");
            Assert.True(txtInput.Visible);
            Assert.Equal("21.5", txtInput.Text);
            txtInput.Text = "30.25";
            // With the write flag checked, Enter in the box sends 30.25; the loop then waits until
            // a later read shows it in the list.
            Get<ToolStripButton>("tsbWriteFlag").Checked = true;
            Call("txtInput_PreviewKeyDown", txtInput, new PreviewKeyDownEventArgs(Keys.Enter));
            Pump(() => lv.Items[0].SubItems[2].Text == "30.25");
        }

        [Fact]
        public void M11_NetworkRecordReadEditedAndWrittenBack()
        {
            MFDevice dev = Connect();
            MFIPConfigDialog dialog = new MFIPConfigDialog();
            byte[] record = new byte[104];
            record[0] = 1; record[4] = 1;
            new byte[] { 192, 168, 1, 20 }.CopyTo(record, 12);
            new byte[] { 255, 255, 255, 0 }.CopyTo(record, 16);
            record[36] = 6;
            new byte[] { 0x00, 0x21, 0x03, 0x80, 0x4A, 0x10 }.CopyTo(record, 40);
            Assert.True((bool)Call("WriteErConfig", dialog.ConfigName, record, 0, record.Length, dev));

            byte[] read = new byte[104];
            Assert.True((bool)Call("ReadErConfig", dialog.ConfigName, read, 0, read.Length, dev));
            dialog.SetConfig(read);
            Assert.Equal("192.168.1.20", dialog.Controls["txtAddr0"].Text);
            Assert.Equal("00-21-03-80-4A-10", dialog.Controls["txtMac"].Text);
            // GetConfig on the unedited dialog reproduces the record it was given, byte for byte.
            Assert.Equal(read, dialog.GetConfig());

            dialog.Controls["txtAddr0"].Text = "10.0.0.7";
            ((CheckBox)dialog.Controls["chkDhcp"]).Checked = true;
            // Editing the address and ticking DHCP must change bytes 12..15 and bit 0 of the
            // 32-bit word at offset 8; everything from byte 16 on is checked equal to the first
            // record.
            byte[] edited = dialog.GetConfig();
            Assert.True((bool)Call("WriteErConfig", dialog.ConfigName, edited, 0, edited.Length, dev));

            byte[] back = new byte[104];
            Assert.True((bool)Call("ReadErConfig", dialog.ConfigName, back, 0, back.Length, dev));
            Assert.Equal(new byte[] { 10, 0, 0, 7 }, back.Skip(12).Take(4));
            Assert.Equal(1u, BitConverter.ToUInt32(back, 8) & 1);
            Assert.Equal(record.Skip(16), back.Skip(16));

            dialog.Controls["txtAddr1"].Text = "255.255.0.x";
            // A field that does not parse as an address makes GetConfig return null rather than a
            // record.
            Assert.Null(dialog.GetConfig());
        }
    }

    /// <summary>The image 014 builds for the device, as the device reads it.</summary>
    public class ImageLayoutTests
    {
        /// <summary>
        /// Files go straight into the temp folder under fixed names and are overwritten on each
        /// run.
        /// </summary>
        readonly string dir = Path.GetTempPath();

        [Fact]
        public void ImageLayoutHeadSizesCountsAndTheDeviceOwnChannel()
        {
            string drv = Path.Combine(dir, "mgrdev_drv.pe");
            File.WriteAllBytes(drv, new byte[] { 1, 2, 3, 4 });
            // The static driver table maps the ID the devices use to this 4-byte file, which
            // CreatePEX looks up by that ID.
            YFIOS_Application.dicDriverPath["SerialPort-M-T"] = drv;
            YFIOS_Application app = new YFIOS_Application();
            app.lstIOData.Add(new IOData { Name = "A", Type = "I", Value = "1" });
            // Each pair is {port, scan time}: devices on port 1, port 2 and port 1 again, only the
            // last with a nonzero scan time.
            foreach (int[] d in new[] { new[] { 1, 0 }, new[] { 2, 0 }, new[] { 1, 100 } })
            {
                YFIOS_Device dev = new YFIOS_Device();
                dev.DriverID = "SerialPort-M-T";
                dev.head.Name = "d" + d[0] + d[1];
                dev.head.PortAddr = d[0];
                dev.head.Scantime = d[1];
                dev.head.PortConfig = "9600,n,8,1";
                dev.head.DeviceConfig = "";
                app.lstDevice.Add(dev);
            }
            string pex = Path.Combine(dir, "mgrdev_layout.pex");
            Assert.True(app.CreatePEX(pex, new ListBox()));
            byte[] b = File.ReadAllBytes(pex);

            Assert.Equal("YFIOs", Encoding.ASCII.GetString(b, 0, 5));
            // Seven sizes stored as 32-bit words from offset 12; every offset the checks below use
            // is built from these.
            Assert.Equal(new uint[] { 228, 52, 164, 52, 40, 64, 128 }, Enumerable.Range(0, 7).Select(i => BitConverter.ToUInt32(b, 12 + i * 4)));
            Assert.Equal(1u, BitConverter.ToUInt32(b, 208));    // IO data
            Assert.Equal(2u, BitConverter.ToUInt32(b, 212));    // channels
            // The first channel starts at 228 + 128 = 356 and holds the two port-1 devices, so the
            // second starts at 356 + 52 + 2 * 164 = 736.
            int ch1 = 228 + 128, ch2 = ch1 + 52 + 2 * 164;
            Assert.Equal(1, BitConverter.ToInt32(b, ch1 + 12)); // port 1 holds the enabled device
            Assert.Equal(0, BitConverter.ToInt32(b, ch1));
            Assert.Equal(2, BitConverter.ToInt32(b, ch2 + 12));
            Assert.Equal(1, BitConverter.ToInt32(b, ch2));
            // The second channel holds one device, and the file ends 4 bytes after it: 736 + 52 +
            // 164 + 4 = 956.
            Assert.Equal(ch2 + 52 + 164 + 4, b.Length);
        }
    }
}
