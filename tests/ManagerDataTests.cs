/*
 * Drives the manager's main window and its dialogs through reflection, calling private handlers
 * and reading private fields by name, to check how user devices, IO data and strategies are added,
 * refused, saved, reopened, deployed, imported and exported. The project lives in static fields of
 * a type found by name, so tests reach it through Project and Changed rather than through the
 * window. A handler that opens a modal window blocks the test thread, so WithModals answers such
 * windows from a timer that ticks inside the modal's own message loop. Each test opens a window
 * with Open, acts, asserts on the project and on files in the shared folder dir, and calls Close
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JaldeDor;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Xunit;

namespace JaldeDor.Tests.ManagerData
{
    /// <summary>
    /// The manager's user devices, IO data and strategies (012 + 014), behind the dongle check: the
    /// main window is built here with its key watch (tmrNox2) stopped. Modal windows the code
    /// opens are answered by a timer on the test's thread.
    /// </summary>
    public class ManagerDataTests
    {
        /// <summary>
        /// Looked up by name in the manager's assembly; if the name does not resolve, this is null
        /// and every Project or Changed access throws a NullReferenceException.
        /// </summary>
        static readonly Type AppDomainType = typeof(frmManager).Assembly.GetType("JaldeDor.CYDEVO_AppDomain");
        /// <summary>
        /// The static field is read again on each access, so after OpenApplication loads a file
        /// this returns the newly loaded project rather than the one seen before.
        /// </summary>
        static YFIOS_Application Project { get { return (YFIOS_Application)AppDomainType.GetField("iosApplication").GetValue(null); } }
        /// <summary>
        /// The project's unsaved-change flag: tests assert it turns true after an edit and clear it
        /// before deploying and before closing.
        /// </summary>
        static bool Changed
        {
            get { return (bool)AppDomainType.GetField("IsApplicationChange").GetValue(null); }
            set { AppDomainType.GetField("IsApplicationChange").SetValue(null, value); }
        }
        /// <summary>
        /// One folder under the temp path shared by every test; files such as vdev.ios are
        /// overwritten on each run instead of being cleaned up.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "managerdata");

        public ManagerDataTests()
        {
            // xUnit makes a new instance for each test, and CreateDirectory does nothing when the
            // folder already exists, so this runs safely every time.
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Looks the field up on the runtime type; a private field declared only in a base class is
        /// not found that way, and a missing name makes GetField return null, so the test fails
        /// with a NullReferenceException.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Exceptions thrown inside the handler arrive wrapped in a TargetInvocationException; a
        /// name with several overloads makes GetMethod throw an AmbiguousMatchException.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; when nothing matches, the [0]
        /// index throws.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Runs action while each modal window that opens is handed once to answer.</summary>
        static void WithModals(Action action, Action<Form> answer)
        {
            // An answered modal can stay in OpenForms for a few more ticks while it closes; the
            // set ensures answer is called once per form.
            HashSet<Form> seen = new HashSet<Form>();
            // A Windows Forms timer ticks on the thread that pumps messages, so its ticks still
            // arrive while action is blocked inside the nested loop of ShowDialog or a message box
            // on this thread.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                // seen.Add is true only for a form not met before; ToArray takes a snapshot
                // because answering closes forms and changes OpenForms.
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal && seen.Add(x)).ToArray())
                {
                    answer(m);
                }
            };
            t.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops the timer, so modals opened by later calls are not answered by
                // this handler.
                t.Dispose();
            }
        }

        /// <summary>Answers each modal with result; a file dialog gets file typed in and its OK button pressed, a folder dialog file chosen.</summary>
        internal static void Answer(Action action, DialogResult result, List<string> said = null, string file = null)
        {
            WithModals(action, m =>
            {
                // Common dialogs appear as a form with a private owner field pointing at the
                // dialog object; for message boxes and the project's own forms the field is
                // missing and owner stays null.
                object owner = m.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(m);
                FileDialog dialog = owner as FileDialog;
                // Without a file the dialog is not filled in; it falls through and is closed with
                // result like any other modal.
                if (dialog != null && file != null)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                    return;
                }
                // The folder dialog gets its path set first, and then its form's accept button is
                // pressed so the chosen path is returned as if picked by hand.
                if (owner is FolderBrowserDialog && file != null)
                {
                    ((FolderBrowserDialog)owner).SelectedPath = file;
                    m.AcceptButton.PerformClick();
                    return;
                }
                // A message box keeps its text in msgbox_text; other forms record their title,
                // m.Text, instead.
                FieldInfo text = m.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (said != null) said.Add(text == null ? m.Text : (string)text.GetValue(m));
                // Setting DialogResult on a modal form closes it and makes its ShowDialog return
                // this value, which the code under test then branches on, such as Yes or No.
                m.DialogResult = result;
            });
        }

        /// <summary>The main window as Main opens it after the key check, on a new project.</summary>
        static frmManager Open()
        {
            frmManager f = new frmManager();
            // Stopped before Show, so the timer cannot tick while the wait loop below pumps
            // messages.
            Get<System.Windows.Forms.Timer>(f, "tmrNox2").Enabled = false;
            f.Show();
            DateTime end = DateTime.Now.AddSeconds(20);
            // Pumps messages until the start-up panel hides, for at most 20 seconds; the assert
            // then fails the test if the panel is still shown.
            while (Get<Panel>(f, "pnlShowInfo").Visible && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.False(Get<Panel>(f, "pnlShowInfo").Visible, "start-up pass");
            return f;
        }

        static void Close(frmManager f)
        {
            // Close is not wrapped in WithModals, so the flag is cleared first and the window
            // closes with the project marked unchanged.
            Changed = false;
            f.Close();
            f.Dispose();
        }

        static void Click(frmManager f, string page)
        {
            // Find with searchAllChildren matches the node's Name, not its text, and throws if no
            // node has it; the handler is called directly because setting SelectedNode does not
            // raise NodeMouseClick.
            TreeNode node = f.tvItem.Nodes.Find(page, true)[0];
            f.tvItem.SelectedNode = node;
            f.tvItem_NodeMouseClick(f.tvItem, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>A driver entry as EnumDriver makes it, for a driver the install does not ship.</summary>
        static string AddDriver(DeviceConnMode mode, string type, int autoFlag)
        {
            // Every string is set, empty where unused, and ItemValue carries five values; AutoFlag
            // is passed through, and the tests pass 0.
            DriverInfo info = new DriverInfo
            {
                Name = "Test" + type, Ver = "1.0", Explain = "", Manufacturer = "JaldeDor", DeviceType = type, ConnMode = mode, AutoFlag = autoFlag,
                PortAddrExplain = "", PortAddrValue = "", PortConfigExplain = "", PortConfigValue = "",
                DeviceAddrExplain = "设备地址", DeviceAddrValue = "1", DeviceConfigExplain = "", DeviceConfigValue = "",
                ItemExplain = new string[0], ItemValue = new[] { "V", "I", "0", "0", "value" }
            };
            // The key is connection mode, maker and device type, in the form of
            // "Other-JaldeDor-VirtualDevice"; SerialPort with "Meter" gives
            // "SerialPort-JaldeDor-Meter".
            string key = mode + "-JaldeDor-" + type;
            // dicDriver is static, so the entry stays for later tests in this process; the indexer
            // replaces an entry with the same key instead of throwing.
            YFIOS_Application.dicDriver[key] = info;
            // Drops any config plug-in stored earlier under this key, so none is paired with the
            // new entry.
            YFIOS_Application.dicDriverConfig.Remove(key);
            return key;
        }

        /// <summary>frmUserDevice for a new device with the driver picked in its tree.</summary>
        static Form NewDevice(frmManager f, string key, string name, string addr)
        {
            // A null device asks the dialog for a new one; editing passes the existing
            // YFIOS_Device instead.
            frmUserDevice d = new frmUserDevice(null, f);
            TreeNode node = Get<TreeView>(d, "tvListDriver").Nodes.Find(key, true)[0];
            // The double-click handler is what picks the driver; it is called with a click count
            // of 2, as a real double-click would give.
            Call(d, "tvListDriver_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            Get<TextBox>(d, "txtDeviceName").Text = name;
            Get<ComboBox>(d, "cmbDeviceAddr").Text = addr;
            return d;
        }

        [Fact]
        public void M3_DeviceAddedWithItsConfigPlugInBytes()
        {
            frmManager f = Open();
            try
            {
                // The shipped virtual-device driver (stand-in) with 040's plug-in beside it.
                string key = "Other-JaldeDor-VirtualDevice";
                Click(f, "UserDevice");
                using (Form d = NewDevice(f, key, "Vdev1", "3"))
                {
                    TabControl tabs = Get<TabControl>(d, "tabBar");
                    // The third tab holds the config plug-in's panel, titled 显示变量.
                    Assert.Equal("显示变量", tabs.TabPages[2].Text);
                    Find<TextBox>(tabs.TabPages[2], "txtID").Text = "AB-12";
                    Call(d, "btnOK_Click", null, EventArgs.Empty);
                }
                YFIOS_Device dev = Project.GetDevice("Vdev1");
                Assert.Equal(key, dev.DriverID);
                Assert.Equal(3, dev.head.DeviceAddr);
                // The stored config is a 128-byte block: the UTF-8 text "none|AB-12" at the start
                // and zeros after it, with only the ID typed into the panel.
                byte[] want = new byte[128];
                Encoding.UTF8.GetBytes("none|AB-12").CopyTo(want, 0);
                Assert.Equal(want, dev.Config);
                Assert.True(Changed);

                // Saved and reopened, the page lists it; editing shows the stored config in the plug-in's panel.
                string ios = Path.Combine(dir, "vdev.ios");
                // XMLSerializer reports success as a bool, and the file is then loaded back
                // through the window's own open path.
                Assert.True(Project.XMLSerializer(ios));
                Call(f, "OpenApplication", ios);
                dev = Project.GetDevice("Vdev1");
                Assert.Equal(want, dev.Config);
                Click(f, "UserDevice");
                // Column 1 of the device list shows the driver's name, which is found through the
                // stored DriverID after reload.
                Assert.Equal("JaldeDor_VirtualDevice", f.lvItem.Items["Vdev1"].SubItems[1].Text);
                using (Form d = new frmUserDevice(dev, f))
                {
                    // The stored field is padded with NUL bytes, which reach the text box, so they
                    // are trimmed before comparing.
                    Assert.Equal("AB-12", Find<TextBox>(Get<TabControl>(d, "tabBar").TabPages[2], "txtID").Text.TrimEnd('\0'));
                }
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M3_DriverConfigPlugInIsFoundBesideItsDriverInAMixedCasePath()
        {
            // 010's driver with a config plug-in put beside it as "<driver>Config.dll".
            string d = Path.Combine(dir, "DriverEx");
            Directory.CreateDirectory(d);
            // The virtual-device plug-in is copied under the name "<driver>Config.dll", so it can
            // be found only by its file name beside TTTT.dll.
            File.Copy(Path.Combine(Application.StartupPath, "Driver", "TTTT.dll"), Path.Combine(d, "TTTT.dll"), true);
            File.Copy(Path.Combine(Application.StartupPath, "Plugins", "JaldeDor_VirtualDeviceConfig.dll"), Path.Combine(d, "TTTTConfig.dll"), true);
            // EnumDriver is given the file list directly; TTTT registers under
            // "SerialPort-Modbus-TTTT", and its plug-in is then stored under the same key.
            YFIOS_Application.EnumDriver(null, new[] { Path.Combine(d, "TTTT.dll") });
            Assert.Equal("JaldeDor_VirtualDeviceConfig", YFIOS_Application.dicDriverConfig["SerialPort-Modbus-TTTT"].GetType().Name);
        }

        [Fact]
        public void M3_NameAndCanAddressChecksRefuse()
        {
            frmManager f = Open();
            try
            {
                string key = AddDriver(DeviceConnMode.CAN, "DI8", 0);
                // Can1 at CAN address 4 is added first, so each later case collides with it in one
                // way.
                using (Form d = NewDevice(f, key, "Can1", "4")) Call(d, "btnOK_Click", null, EventArgs.Empty);
                List<string> said = new List<string>();
                // Each case fails one check: Can1 repeats a name, 9x begins with a digit, and Can2
                // asks for the CAN address 4 already taken.
                foreach (string[] c in new[] { new[] { "Can1", "5" }, new[] { "9x", "5" }, new[] { "Can2", "4" } })
                {
                    using (Form d = NewDevice(f, key, c[0], c[1]))
                    {
                        Answer(() => Call(d, "btnOK_Click", null, EventArgs.Empty), DialogResult.OK, said);
                    }
                }
                Assert.Equal(new[] { "设备名称已存在，请重新命名用户设备！", "设备名称不合法，必须字母开头，字母或数字组合，长度1-31！", "CAN地址有冲突，其它设备已选用！" }, said);
                // None of the refused dialogs added a device; only Can1 remains.
                Assert.Single(Project.lstDevice);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M3_BatchWithoutAutoVariablesCreatesNumberedCopies()
        {
            frmManager f = Open();
            try
            {
                string key = AddDriver(DeviceConnMode.SerialPort, "Meter", 0);
                using (Form d = NewDevice(f, key, "Dev07", "5"))
                {
                    Assert.False(Get<CheckBox>(d, "chkAutoValue").Checked);
                    Get<CheckBox>(d, "chkBatchCreate").Checked = true;
                    // Index 1 of the count list yields three devices, as the assert below shows.
                    Get<ComboBox>(d, "cmbBatchCreateNum").SelectedIndex = 1;
                    // The batch asks for confirmation, and Yes lets it go on.
                    Answer(() => Call(d, "btnOK_Click", null, EventArgs.Empty), DialogResult.Yes);
                }
                // The trailing number of the name is counted up with its width kept and the
                // address rises with it: Dev07 at 5, Dev08 at 6, Dev09 at 7.
                Assert.Equal(new[] { "Dev07:5", "Dev08:6", "Dev09:7" }, Project.lstDevice.Select(x => x.head.Name + ":" + x.head.DeviceAddr));
                Assert.All(Project.lstDevice, x => Assert.Equal(key, x.DriverID));
                // With auto variables unchecked, no IO data is made for the copies.
                Assert.Empty(Project.lstIOData);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M3_DriverSwapKeepsTheDeviceAndItsBindingsThroughAFailedCheck()
        {
            frmManager f = Open();
            try
            {
                string a = AddDriver(DeviceConnMode.SerialPort, "MeterA", 0), b = AddDriver(DeviceConnMode.SerialPort, "MeterB", 0);
                using (Form d = NewDevice(f, a, "Dev1", "5")) Call(d, "btnOK_Click", null, EventArgs.Empty);
                // A bound IO item on the device, which must survive the driver change.
                Project.GetDevice("Dev1").lstItem.Add(new IOItem { Name = "V1" });
                Click(f, "UserDevice");
                f.lvItem.Items["Dev1"].Selected = true;
                using (Form d = new frmUserDevice(Project.GetDevice("Dev1"), f))
                {
                    TreeNode node = Get<TreeView>(d, "tvListDriver").Nodes.Find(b, true)[0];
                    Call(d, "tvListDriver_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
                    // An empty scan time is refused; filled in, the next OK saves the swap.
                    Get<TextBox>(d, "txtScantime").Text = "";
                    // The first OK with an empty scan time shows exactly one message and saves
                    // nothing.
                    List<string> said = new List<string>();
                    Answer(() => Call(d, "btnOK_Click", null, EventArgs.Empty), DialogResult.OK, said);
                    Assert.Single(said);
                    Get<TextBox>(d, "txtScantime").Text = "100";
                    Call(d, "btnOK_Click", null, EventArgs.Empty);
                }
                YFIOS_Device dev = Assert.Single(Project.lstDevice);
                // Still one device, with its name and the binding kept but the new driver's key
                // stored.
                Assert.Equal(new[] { "Dev1", b, "V1" }, new[] { dev.head.Name, dev.DriverID, dev.lstItem.Single().Name });
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void DeployWritesTheCanDeviceTypeFromTheDriverId()
        {
            frmManager f = Open();
            try
            {
                string key = AddDriver(DeviceConnMode.CAN, "DI8", 0);
                using (Form d = NewDevice(f, key, "Can1", "9")) Call(d, "btnOK_Click", null, EventArgs.Empty);
                string ios = Path.Combine(dir, "can.ios");
                // Deploy reads the project from ApplicationFile, so it is pointed at the file just
                // written.
                AppDomainType.GetField("ApplicationFile").SetValue(null, ios);
                Assert.True(Project.XMLSerializer(ios));
                Changed = false;
                MethodInfo connect = typeof(frmManager).GetMethod("ConnectToSelectedDevice", BindingFlags.NonPublic | BindingFlags.Instance);
                // A non-null result shows that a device answers before any deploy is tried.
                MFDevice dev = (MFDevice)connect.Invoke(f, null);
                Assert.NotNull(dev);
                // The table is written on a board without one, then over an older one that differs.
                foreach (bool older in new[] { false, true })
                {
                    // The second pass first writes 128 zero bytes, so the deploy meets a table
                    // that differs from the one it builds.
                    if (older) Assert.True(f.WriteErConfig("SmartIOConfigs", new byte[128], 0, 128, (MFDevice)connect.Invoke(f, null)));
                    // Every prompt the deploy raises is answered No.
                    Answer(() => Call(f, "tsbDeploy_Click", null, EventArgs.Empty), DialogResult.No);
                    byte[] table = new byte[128];
                    Assert.True(f.ReadErConfig("SmartIOConfigs", table, 0, 128, (MFDevice)connect.Invoke(f, null)));
                    // Both passes must end with the same table, whether or not one was there
                    // before.
                    Assert.Equal(new byte[] { 0xbf, 1, 1 }, table.Take(3));
                    // Byte 16 carries 9, the CAN address given to Can1 above, followed by 1.
                    Assert.Equal(new byte[] { 9, 1 }, table.Skip(16).Take(2));
                }
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M8_M9_SystemStrategyAndVirtualDeviceAreDeployedAndExtractedBack()
        {
            frmManager f = Open();
            try
            {
                // 报警策略 (018) from the strategy page and a device of the shipped virtual-device driver.
                Click(f, "StrategyList");
                WithModals(() => Get<ToolStripButton>(f, "tsbAdd").PerformClick(), m =>
                {
                    // Picks the alarm strategy by its index in the system list, which the dialog's
                    // combo box mirrors.
                    Get<ComboBox>(m, "cmbStrategy").SelectedIndex = frmManager.lstSysStrategy.FindIndex(s => s.Name == "JaldeDor.Strategy.Alarm");
                    Get<Button>(m, "btnOK").PerformClick();
                });
                using (Form d = NewDevice(f, "Other-JaldeDor-VirtualDevice", "Vdev1", "1")) Call(d, "btnOK_Click", null, EventArgs.Empty);
                string ios = Path.Combine(dir, "sys.ios");
                AppDomainType.GetField("ApplicationFile").SetValue(null, ios);
                Assert.True(Project.XMLSerializer(ios));
                Changed = false;
                // With embedding on, the .ios goes into the image too, which GetPexSize below
                // reads back.
                Get<CheckBox>(f, "chkEmbedCydeVoFile").Checked = true;
                Form deploy = null;
                WithModals(() => Call(f, "tsbDeploy_Click", null, EventArgs.Empty), m =>
                {
                    // The deploy window is kept so its log can be read after it closes; every
                    // modal, this one included, is answered No.
                    if (m is frmDeploy) deploy = m;
                    m.DialogResult = DialogResult.No;
                });
                Assert.Contains(">>> 部署完毕", Get<ListBox>(deploy, "lstInfo").Items.Cast<string>());

                // The image holds the strategy's runtime file, and the device gives the .ios back.
                byte[] pe = File.ReadAllBytes(Path.Combine(Application.StartupPath, "Strategy", "JaldeDor.Strategy.Alarm", "JaldeDor.Strategy.Alarm.pe"));
                // Comparing hex strings turns the search for the .pe bytes inside the .pex into a
                // substring check.
                Assert.Contains(BitConverter.ToString(pe), BitConverter.ToString(File.ReadAllBytes(Path.ChangeExtension(ios, ".pex"))));
                // Invoke writes out parameters back into the args array, so the second and third
                // slots start null and are filled by the call.
                object[] args = { typeof(frmManager).GetMethod("ConnectToSelectedDevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null), null, null };
                typeof(frmManager).GetMethod("GetPexSize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, args);
                // The third parameter returns the .ios bytes held on the device, which must match
                // the file on disk exactly.
                Assert.Equal(File.ReadAllBytes(ios), (byte[])args[2]);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M4_ImportThenExportXmlCsvCsharpAndClear()
        {
            string input = Path.Combine(dir, "in.xml");
            // Each item is one semicolon-separated row; Pump's comment holds a comma, which the
            // CSV export must quote.
            string[] items = { "Pump;I;7;flow, l/s;2;R;0;10;", "Run;b;;on;1;N;;;", "Flow;F;9.5;;0;N;;;", "Tag;s;;;0;N;;;" };
            new XmlData { items = items.Select(n => new XmlData.Item { name = n }).ToArray() }.SaveToXml(input);
            frmManager f = Open();
            try
            {
                Click(f, "DataConfig");
                Answer(() => Get<ToolStripMenuItem>(f, "tsmImportXml").PerformClick(), DialogResult.OK, null, input);
                Assert.Equal(new[] { "Pump", "Run", "Flow", "Tag" }, Project.lstIOData.Select(x => x.Name));
                Assert.True(Changed);
                // Column 3 of the data list shows the comment.
                Assert.Equal("flow, l/s", f.lvItem.Items["Pump"].SubItems[3].Text);

                string xml = Path.Combine(dir, "SystemIO.xml"), csv = Path.Combine(dir, "SystemIO.csv"), cs = Path.Combine(dir, "SystemIO.cs");
                // Old exports are deleted so each assert reads a file this run wrote.
                foreach (string old in new[] { xml, csv, cs }) File.Delete(old);
                Answer(() => Get<ToolStripMenuItem>(f, "tsmExportXml").PerformClick(), DialogResult.OK, null, xml);
                Answer(() => Get<ToolStripMenuItem>(f, "tsmExportCsv").PerformClick(), DialogResult.OK, null, csv);
                Answer(() => Get<ToolStripMenuItem>(f, "tsmExportCsharp").PerformClick(), DialogResult.OK, null, cs);
                Assert.Equal(items, XmlData.LoadFromXml(xml).items.Select(i => i.name));
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(8, lines.Length);
                // The comment with a comma is quoted; the last two columns are empty since Pump is
                // bound to no device.
                Assert.Equal("Pump,[外部]整型,7,\"flow, l/s\",读写(自动读),,", lines[4]);
                Assert.Equal("Run,[内部]布尔型,,on,只写,,", lines[5]);
                string code = File.ReadAllText(cs);
                Assert.Contains("private int Pump = 7;  //flow, l/s(读写(自动读))", code);
                Assert.Contains("private bool Run = false;", code);
                Assert.Contains("private float Flow = 9.5f;", code);
                Assert.Contains("private string Tag = \"\";", code);
                Assert.Contains("Pump = op.IOReadInt(\"Pump\");", code);
                // Run is write-only, so no read line is made for it, only the write.
                Assert.DoesNotContain("Run = (op.IOReadInt(\"Run\")>0);", code);
                Assert.Contains("op.Extern_IOWrite(\"Run\",Run.ToString());", code);

                // Importing again stops at the first name already there.
                List<string> said = new List<string>();
                Answer(() => Get<ToolStripMenuItem>(f, "tsmImportXml").PerformClick(), DialogResult.OK, said, input);
                // Pump comes first in the file, so the import stops there and adds nothing.
                Assert.Equal(new[] { "[Pump]数据名称已存在，导入中止！" }, said);

                // Down and Delete act on the data page's selected row.
                f.lvItem.Items["Pump"].Selected = true;
                // Down swaps Pump with the next row, from 0 to 1, and keeps it selected.
                Get<ToolStripButton>(f, "tsbDown").PerformClick();
                Assert.Equal(new[] { "Run", "Pump", "Flow", "Tag" }, Project.lstIOData.Select(x => x.Name));
                Assert.True(f.lvItem.Items["Pump"].Selected);
                Answer(() => Get<ToolStripButton>(f, "tsbDel").PerformClick(), DialogResult.OK);
                Assert.Equal(new[] { "Run", "Flow", "Tag" }, Project.lstIOData.Select(x => x.Name));
                Assert.Null(f.lvItem.Items["Pump"]);

                Changed = false;
                // Clearing empties the IO list and marks the project changed again.
                Answer(() => Call(f, "tsmClearIO_Click", null, EventArgs.Empty), DialogResult.OK);
                Assert.Empty(Project.lstIOData);
                Assert.True(Changed);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M4_APointOnADeviceWhoseDriverIsGoneIsListedAndExported()
        {
            frmManager f = Open();
            try
            {
                string key = AddDriver(DeviceConnMode.SerialPort, "Gone", 0);
                using (Form d = NewDevice(f, key, "Old1", "2")) Call(d, "btnOK_Click", null, EventArgs.Empty);
                Project.GetDevice("Old1").lstItem.Add(new IOItem { Name = "T" });
                Project.lstIOData.Add(new IOData { Name = "T", Type = "F", Value = "1.5", Comment = "t", RWMode = "2" });
                // The device keeps its DriverID, but no driver entry answers to that key any more.
                YFIOS_Application.dicDriver.Remove(key);    // the driver is no longer installed
                Click(f, "DataConfig");
                // Column 5 still names the device the point is bound to.
                Assert.Equal("Old1", f.lvItem.Items["T"].SubItems[5].Text);

                string csv = Path.Combine(dir, "gone.csv");
                File.Delete(csv);
                List<string> said = new List<string>();
                Answer(() => Get<ToolStripMenuItem>(f, "tsmExportCsv").PerformClick(), DialogResult.OK, said, csv);
                Assert.Equal(new[] { "导出成功!" }, said);
                // The export goes through, and the device name is written from the device itself.
                Assert.Equal("T,[外部]浮点型,1.5,t,读写(自动读),Old1,", File.ReadAllLines(csv)[4]);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M1_MoveApplicationCopiesAStrategyNamedRelativeToTheProject()
        {
            // The target folder is removed first, since the copy expects to make the project's
            // folder inside it.
            string from = Path.Combine(dir, "move"), to = Path.Combine(dir, "moved");
            if (Directory.Exists(to)) Directory.Delete(to, true);
            Directory.CreateDirectory(from);
            Directory.CreateDirectory(to);
            File.WriteAllText(Path.Combine(from, "Logic.pe"), "pe");
            frmManager f = Open();
            try
            {
                // The strategy file is named relative to the project, and Logic.pe sits beside
                // Pump.ios.
                YFIOS_Strategy st = new YFIOS_Strategy { FileName = "Logic.pe" };
                st.head.Name = "Logic";
                Project.lstStrategy.Add(st);
                string ios = Path.Combine(from, "Pump.ios");
                Assert.True(Project.XMLSerializer(ios));
                Call(f, "OpenApplication", ios);
                Assert.Equal("Logic.pe", Project.lstStrategy.Single().FileName);

                List<string> said = new List<string>();
                // The folder dialog is given the target folder, and the one message recorded is
                // the success report.
                Answer(() => Call(f, "tsmMoveApplication_Click", null, EventArgs.Empty), DialogResult.OK, said, to);
                Assert.Equal(new[] { "项目迁移成功！" }, said);
                // The project is copied into a folder named after it, with the strategy file under
                // Strategy.
                Assert.Equal("pe", File.ReadAllText(Path.Combine(to, "Pump", "Strategy", "Logic.pe")));
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M4_DamagedImportFileIsReported()
        {
            string input = Path.Combine(dir, "damaged.xml");
            // A cut-off XML document that cannot be parsed.
            File.WriteAllText(input, "<XmlData><items>");
            frmManager f = Open();
            try
            {
                List<string> said = new List<string>();
                Answer(() => Get<ToolStripMenuItem>(f, "tsmImportXml").PerformClick(), DialogResult.OK, said, input);
                Assert.Equal(new[] { "导入失败（文件内容有可能被破坏）" }, said);
                // A failed import leaves the IO list unchanged.
                Assert.Empty(Project.lstIOData);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M5_EveryStrategyConfigOpensAndItsBytesAreStoredAndComeBack()
        {
            frmManager f = Open();
            try
            {
                // The system strategy list holds 15 entries; the counts below rest on it.
                Assert.Equal(15, frmManager.lstSysStrategy.Count);

                // Add on the strategy page opens the dialog; the WebSocket plug-in's bytes are kept.
                int web = frmManager.lstSysStrategy.FindIndex(s => s.Name == "JaldeDor.Strategy.WebSocket");
                Click(f, "StrategyList");
                WithModals(() => Get<ToolStripButton>(f, "tsbAdd").PerformClick(), m =>
                {
                    Get<ComboBox>(m, "cmbStrategy").SelectedIndex = web;
                    // The second tab holds the WebSocket plug-in's panel.
                    Find<TextBox>(Get<TabControl>(m, "tabBar").TabPages[1], "txtDefaultFile").Text = "Main.htm";
                    Get<Button>(m, "btnOK").PerformClick();
                });
                YFIOS_Strategy st = Assert.Single(Project.lstStrategy);
                Assert.Equal("JaldeDor.Strategy.WebSocket", st.head.Name);
                Assert.Equal("YFWEB", Encoding.ASCII.GetString(st.Config, 0, 5));
                // The default file is stored in lower case in a 16-byte field at offset 48,
                // NUL-padded.
                Assert.Equal("main.htm", Encoding.UTF8.GetString(st.Config, 48, 16).TrimEnd('\0'));
                // The list shows one more row than there are strategies, so one row here means one
                // strategy.
                Assert.Equal(1, f.lvItem.Items.Count - 1);
                byte[] stored = st.Config;

                // Edit shows the stored config and gives the same bytes back.
                f.lvItem.Items[0].Selected = true;
                List<string> shown = new List<string>();
                WithModals(() => Get<ToolStripButton>(f, "tsbEdit").PerformClick(), m =>
                {
                    shown.Add(Find<TextBox>(Get<TabControl>(m, "tabBar").TabPages[1], "txtDefaultFile").Text.TrimEnd('\0'));
                    Get<Button>(m, "btnOK").PerformClick();
                });
                Assert.Equal(new[] { "main.htm" }, shown);
                Assert.Equal(stored, Project.lstStrategy[0].Config);

                // Every strategy's panels open and its default bytes are kept, except 021 and 023,
                // which keep nothing until an IO list is imported into their panel (021 says so).
                List<string> said = new List<string>();
                // Each strategy is tried in a fresh dialog for a new entry, and every message
                // shown is recorded.
                foreach (SysStrategy ss in frmManager.lstSysStrategy)
                {
                    using (Form s = new frmStrategy(null))
                    {
                        Get<ComboBox>(s, "cmbStrategy").SelectedIndex = frmManager.lstSysStrategy.IndexOf(ss);
                        Assert.True(Get<TabControl>(s, "tabBar").TabPages.Count > 1, ss.Name);
                        Answer(() => Call(s, "btnOK_Click", null, EventArgs.Empty), DialogResult.OK, said);
                    }
                }
                // Only one of the two strategies that keep nothing says so.
                Assert.Equal(new[] { "没有添加IO名称,请导入!" }, said);
                // The WebSocket strategy added above plus 13 of the 15 tried here.
                Assert.Equal(14, Project.lstStrategy.Count);
                Assert.DoesNotContain(Project.lstStrategy, x => x.Config == null || x.head.Name.EndsWith("TCP") || x.head.Name.EndsWith("TCPServer"));

                // 021's IO list comes back on edit; the IO block in front of it is not kept, and
                // the items it names that the project lacks are added.
                YFIOS_Strategy tcp = new YFIOS_Strategy { Config = Encoding.UTF8.GetBytes("Temp;F;1.5;t;2;R;;;|0|") };
                // A stored config with one IO row ahead of the "|0|" part, given to the TCP server
                // strategy.
                tcp.head.Name = "JaldeDor.PRIDAZA.TCPServer";
                Project.lstStrategy.Add(tcp);
                // OK with no change runs the panel's save path on the stored bytes.
                using (Form s = new frmStrategy(tcp)) Call(s, "btnOK_Click", null, EventArgs.Empty);
                // The saved bytes keep the text as given and end with two NUL bytes.
                Assert.Equal("Temp;F;1.5;t;2;R;;;|0|\0\0", Encoding.UTF8.GetString(tcp.Config));
                // The row named an item the project lacked, so Temp is added with every field
                // taken from it.
                IOData io = Project.GetIOData("Temp");
                Assert.Equal(new[] { "F", "1.5", "t", "2", "R" }, new[] { io.Type, io.Value, io.Comment, io.RWMode, io.RWFlag });

                // The bytes are saved in the .ios.
                string ios = Path.Combine(dir, "m5.ios");
                Assert.True(Project.XMLSerializer(ios));
                // Every strategy's config bytes, in order, must come back unchanged from the saved
                // file.
                Assert.Equal(Project.lstStrategy.Select(x => x.Config), YFIOS_Application.XMLDeserialize(ios).lstStrategy.Select(x => x.Config));
            }
            finally
            {
                Close(f);
            }
        }
    }
}
