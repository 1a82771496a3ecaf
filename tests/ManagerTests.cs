/*
 * Exercises the manager window itself: start-up without a dongle, the tree and lists filled at
 * start, project new/save/open, and the Tools menu. Open builds the form the way Main would after
 * the key check and waits for the start-up pass. Close resets the shared IsApplicationChange flag
 * before closing and disposing, and Click drives the tree as a mouse click would. The open project
 * lives in static fields of CYDEVO_AppDomain reached by reflection, so tests read it through
 * Project each time. CloseModals and Pump keep a test from blocking on a dialog.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JaldeDor;
using Xunit;

namespace JaldeDor.Tests.Manager
{
    /// <summary>
    /// The manager (012 + 014) behind its dongle check: each test builds frmManager itself, stops
    /// tmrNox2 (the key watch, which would otherwise refuse and exit), and pumps its own messages.
    /// Modal windows the code opens (message boxes, file dialogs) are closed by the test and
    /// their captions kept.
    /// </summary>
    public class ManagerTests
    {
        /// <summary>
        /// Fetched by name from the manager's assembly; only its static fields and Main are used,
        /// all through reflection.
        /// </summary>
        static readonly Type AppDomainType = typeof(frmManager).Assembly.GetType("JaldeDor.CYDEVO_AppDomain");
        /// <summary>
        /// Captions of the modal windows CloseModals shut, in closing order; tests check its count
        /// or contents.
        /// </summary>
        readonly List<string> closedModals = new List<string>();

        /// <summary>
        /// Reads an instance field of frmManager on the given form by name, public or not.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)typeof(frmManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static object Domain(string name)
        {
            // GetField with no binding flags finds public fields only, so every domain field used
            // here is public and static.
            return AppDomainType.GetField(name).GetValue(null);
        }

        static void SetDomain(string name, object value)
        {
            AppDomainType.GetField(name).SetValue(null, value);
        }

        /// <summary>
        /// Read afresh on each use, since New and Open replace the project object; M1 checks this
        /// with NotSame.
        /// </summary>
        static YFIOS_Application Project { get { return (YFIOS_Application)Domain("iosApplication"); } }

        /// <summary>A timer on the test's thread that closes every modal window as it opens.</summary>
        System.Windows.Forms.Timer CloseModals()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                // A snapshot via ToArray, since closing a form changes OpenForms while it is being
                // walked. A modal dialog runs its own message loop on this thread, and the tick
                // still fires inside it; that lets the timer close the dialog that blocked the
                // test.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal && !(f is frmManager))
                    {
                        closedModals.Add(f.Text);
                        f.Close();
                    }
                }
            };
            t.Start();
            return t;
        }

        static void Pump(Func<bool> done)
        {
            // Up to 20 seconds, then the same final assert so a timeout fails the test.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>Opens the main window the way Main would after the key check, and waits for its start-up pass.</summary>
        frmManager Open()
        {
            SetDomain("IsApplicationChange", false);    // else the start's New asks to save
            frmManager f = new frmManager();
            // Switched off before Show so the key watch never ticks during a test.
            Field<System.Windows.Forms.Timer>(f, "tmrNox2").Enabled = false;
            f.Show();
            Pump(() => !Field<Panel>(f, "pnlShowInfo").Visible);
            return f;
        }

        static void Close(frmManager f)
        {
            SetDomain("IsApplicationChange", false);
            f.Close();
            f.Dispose();
        }

        static void Click(frmManager f, string page)
        {
            // Nodes.Find searches the whole tree by key; an unknown key yields an empty array, and
            // [0] then throws.
            TreeNode node = f.tvItem.Nodes.Find(page, true)[0];
            f.tvItem.SelectedNode = node;
            f.tvItem_NodeMouseClick(f.tvItem, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        [Fact]
        public void StartRefusesWithoutDongle()
        {
            // Main runs on its own thread; its refusal is a message box, closed here.
            bool managerShown = false;
            // The timer is created on the new thread, so its ticks run in the message loops Main
            // starts there; each tick also records whether a frmManager ever appeared.
            Thread main = new Thread(() =>
            {
                System.Windows.Forms.Timer t = CloseModals();
                t.Tick += (s, e) => managerShown |= Application.OpenForms.OfType<frmManager>().Any();
                AppDomainType.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                t.Dispose();
            });
            // WinForms needs a single-threaded apartment on the thread that shows windows.
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            // A 30-second join so a Main that never returns fails the test instead of hanging it.
            Assert.True(main.Join(30000), "Main did not return");
            // Exactly one modal window, captioned CydeVo, must have been closed, and no manager
            // window may have opened.
            Assert.Equal(new[] { "CydeVo" }, closedModals);
            Assert.False(managerShown);
        }

        [Fact]
        public void M0_WindowOpensAndEnumeratesDevicesDriversStrategies()
        {
            frmManager f = Open();
            try
            {
                // The root's children must come in exactly this order, checked by node name.
                Assert.Equal(new[] { "System", "Drive", "Data", "Strategy" }, f.tvItem.Nodes["CydeVoManager"].Nodes.Cast<TreeNode>().Select(n => n.Name));
                // The start-up pass loads device descriptions; one model must be YF3028-U4 with
                // two ports.
                Assert.Contains(YFIOS_Application.lstDeviceDescriptions, d => d.Device.Any(x => x.DeviceModel == "YF3028-U4" && x.Port.Count == 2));
                Assert.Contains(frmManager.lstSysStrategy, s => s.Name == "JaldeDor.Strategy.Alarm");

                // M2: the driver list page shows the 010 driver, the properties page the project.
                Click(f, "DriveList");
                ListViewItem drv = f.lvItem.Items["TTTT"];
                // The first five columns of the driver row, compared in order.
                Assert.Equal(new[] { "TTTT", "1.0", "Modbus", "TTTT", "SerialPort" }, drv.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(s => s.Text));
                // M8 needs the driver's runtime file that EnumDriver joins to it.
                Assert.True(File.Exists(YFIOS_Application.dicDriverPath["SerialPort-Modbus-TTTT"]));
                Project.head.Name = "Pump1";
                Click(f, "ApplicationProperty");
                Assert.Equal("Pump1", f.lvItem.Items["项目名称"].SubItems[1].Text);
                Assert.Equal("256", f.lvItem.Items["YFIODB最大条目数"].SubItems[1].Text);
            }
            finally
            {
                Close(f);
            }
        }

        [Fact]
        public void M1_NewSaveOpenGivesTheSameProject()
        {
            // Deleted first so the save below creates the file anew; File.Delete does nothing when
            // it is absent.
            string file = Path.Combine(Path.GetTempPath(), "manager_m1.ios");
            File.Delete(file);
            frmManager f = Open();
            // Started after Open, so the start-up pass runs without it.
            System.Windows.Forms.Timer modals = CloseModals();
            try
            {
                Field<ToolStripMenuItem>(f, "tsmNew").PerformClick();
                YFIOS_Application created = Project;
                created.head.Name = "M1";
                created.lstIOData.Add(new IOData { Name = "A", Type = "I", Value = "7", Comment = "c" });
                f.txtCode.Text = "int a = 1;";
                // Marked changed by hand so the checks below can see whether Save clears the flag.
                SetDomain("IsApplicationChange", true);

                // Save with no file yet asks for one; cancelled, nothing is saved or marked saved.
                f.tsmSave_Click(null, null);
                Assert.True((bool)Domain("IsApplicationChange"));
                Assert.Single(closedModals);

                // With a file name set, Save writes without asking and clears the changed flag.
                SetDomain("ApplicationFile", file);
                f.tsmSave_Click(null, null);
                Assert.False((bool)Domain("IsApplicationChange"));
                Assert.True(File.Exists(file));

                // New replaces the project object with an empty one and clears the file name.
                Field<ToolStripMenuItem>(f, "tsmNew").PerformClick();
                Assert.NotSame(created, Project);
                Assert.Empty(Project.lstIOData);
                Assert.Equal("", (string)Domain("ApplicationFile"));

                // Open recent: the saved file is first in the history menu.
                Field<ToolStripMenuItem>(f, "tsmFile01").PerformClick();
                Assert.Equal(file, (string)Domain("ApplicationFile"));
                Assert.Equal("M1", Project.head.Name);
                IOData io = Assert.Single(Project.lstIOData);
                Assert.Equal(new[] { "A", "I", "7", "c" }, new[] { io.Name, io.Type, io.Value, io.Comment });
                Assert.Equal("int a = 1;", f.txtCode.Text);
                Assert.EndsWith(file, f.Text);

                // A file that no longer parses: refused, the open project stays.
                YFIOS_Application loaded = Project;
                // Overwriting the saved file with text that is not well-formed XML makes the
                // reopen from the history menu fail.
                File.WriteAllText(file, "<broken");
                Field<ToolStripMenuItem>(f, "tsmFile01").PerformClick();
                Assert.Same(loaded, Project);
            }
            finally
            {
                // The timer is disposed before the form is closed.
                modals.Dispose();
                Close(f);
            }
        }

        [Fact]
        public void M12_ToolsMenuListsTheConfiguredTools()
        {
            frmManager f = Open();
            try
            {
                ToolStripMenuItem tools = Field<ToolStripMenuItem>(f, "tsmTools");
                Assert.True(tools.Visible);
                // One menu entry per appSettings key, in key order; the entry at the index of key
                // -1 must be a separator.
                string[] keys = ConfigurationManager.AppSettings.AllKeys;
                Assert.Equal(keys.Length, tools.DropDownItems.Count);
                Assert.IsType<ToolStripSeparator>(tools.DropDownItems[Array.IndexOf(keys, "-1")]);
                foreach (ToolStripMenuItem item in tools.DropDownItems.OfType<ToolStripMenuItem>())
                {
                    string path = (string)item.Tag;
                    // Each item's Tag ends with its configured path, backslashes turned to
                    // slashes; the file must exist and the item must be enabled.
                    Assert.EndsWith(ConfigurationManager.AppSettings[item.Text].Replace('\\', '/'), path);
                    Assert.True(File.Exists(path), path);
                    Assert.True(item.Enabled, item.Text);
                }
                // A click starts the tool, which finds its dlls beside it and keeps running.
                tools.DropDownItems.OfType<ToolStripMenuItem>().Single(i => ((string)i.Tag).EndsWith("RenraVik.exe")).PerformClick();
                // Four seconds for the started tool to come up before the process table is read.
                Thread.Sleep(4000);
                // Processes are found through /proc by searching each numeric directory's cmdline
                // for RenraVik.exe; entries that vanish or cannot be read count as no match. Any
                // matches are killed before the assertion, so none are left running even when it
                // fails.
                int[] running = Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(n => n.All(char.IsDigit)).Where(n =>
                {
                    try { return File.ReadAllText("/proc/" + n + "/cmdline").Contains("RenraVik.exe"); } catch (Exception) { return false; }
                }).Select(int.Parse).ToArray();
                foreach (int id in running) System.Diagnostics.Process.GetProcessById(id).Kill();
                Assert.NotEmpty(running);
            }
            finally
            {
                Close(f);
            }
        }
    }
}
