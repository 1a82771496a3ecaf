using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JaldeDor;
using Xunit;

namespace JaldeDor.Tests.PlugIns
{
    /// <summary>Loads a config plug-in with the manager's own loader and shows its panels as tabs, as the host does.</summary>
    static class PlugInHost
    {
        /// <summary>
        /// Takes the plug-in's file name without ".dll" and loads it from the Plugins folder next
        /// to the test assembly. A null from the loader fails the test here rather than at first
        /// use.
        /// </summary>
        public static IConfig Load(string name)
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(PlugInHost).Assembly.Location), "Plugins");
            IConfig c = YFIOS_Application.GetConfigAssembly(Path.Combine(dir, name + ".dll"));
            Assert.NotNull(c);
            return c;
        }

        /// <summary>
        /// GetPanel runs before any form exists. Showing the form creates the control handles, and
        /// DoEvents runs pending messages, so the controls are live as in the host when a test sets
        /// them.
        /// </summary>
        public static Panel[] Open(IConfig c, byte[] init, ConfigParameter p)
        {
            Panel[] panels = c.GetPanel(init, p);
            var f = new Form();
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (Panel pl in panels)
            {
                // A panel with no Tag gets an empty tab title rather than a
                // NullReferenceException.
                var page = new TabPage(pl.Tag == null ? "" : pl.Tag.ToString());
                page.Controls.Add(pl);
                tabs.TabPages.Add(page);
            }
            f.Controls.Add(tabs);
            f.Show();
            Application.DoEvents();
            return panels;
        }

        public static T Find<T>(Panel[] panels, string name) where T : Control
        {
            // Searches every panel and all nested children. First throws when no control of type T
            // has that name, which fails the test.
            return panels.SelectMany(p => p.Controls.Find(name, true)).OfType<T>().First();
        }

        public static ConfigParameter Param(params string[] io)
        {
            // Device and strategy names are empty arrays rather than null, so a plug-in that
            // enumerates them sees no entries.
            return new ConfigParameter { IODataNames = io, DeviceNames = new string[0], StrategyNames = new string[0] };
        }
    }

    public class PlugInTests
    {
        /// <summary>
        /// Two IO entries with fields split by ';'. T2, of type I, is the second entry, and the
        /// tests rely on that order.
        /// </summary>
        static readonly ConfigParameter P = PlugInHost.Param("T1;B;0;开关;R;R;0;0", "T2;I;0;温度;R;R;0;0");

        [Fact]
        public void AlarmRulesComeBackFromSavedBytes()
        {
            IConfig cfg = PlugInHost.Load("JaldeDor.Strategy.AlarmConfig");
            Panel[] p = PlugInHost.Open(cfg, null, P);
            PlugInHost.Find<ComboBox>(p, "cmbInIO").Text = "T2";
            PlugInHost.Find<TextBox>(p, "txtAlarm").Text = "00:10";
            PlugInHost.Find<Button>(p, "btnAdd").PerformClick();
            byte[] saved = cfg.GetConfig();
            // The alarm block opens with an 8-byte ASCII magic: "YFALARM" and a NUL.
            Assert.Equal("YFALARM\0", Encoding.ASCII.GetString(saved, 0, 8));

            p = PlugInHost.Open(cfg, saved, P);
            Assert.Equal("IT2**0*00:10", PlugInHost.Find<ListBox>(p, "lstIOAlarm").Items[0]);
            // Saving again with no edits must give the same bytes.
            Assert.Equal(saved, cfg.GetConfig());

            // A rule list past 10 KB is saved whole.
            byte[] text = Encoding.UTF8.GetBytes(string.Join("|", Enumerable.Repeat("IT2**0*00:10", 1000)));
            // Built by hand as the 8-byte magic, a 16-bit text length low byte first, then the
            // text. 1000 rules of 12 characters plus 999 separators make 12999 bytes, stored as
            // 0xC7 then 0x32.
            byte[] many = saved.Take(8).Concat(new[] { (byte)text.Length, (byte)(text.Length >> 8) }).Concat(text).ToArray();
            p = PlugInHost.Open(cfg, many, P);
            List<string> said = new List<string>();
            // said must stay empty, so saving the long list raises no message.
            ManagerData.ManagerDataTests.Answer(() => saved = cfg.GetConfig(), DialogResult.OK, said);
            Assert.Empty(said);
            // The length field and text come back byte for byte.
            Assert.Equal(many, saved);
        }

        [Fact]
        public void IOListPutsTheIOSectionBeforeTheSavedNames()
        {
            IConfig cfg = PlugInHost.Load("JaldeDor.PRIDAZA.TCPServerConfig");
            // Holds only the saved-names tail, with no IO section in front.
            byte[] tail = Encoding.UTF8.GetBytes("T2;I;0;温度;R|3|");
            Panel[] p = PlugInHost.Open(cfg, tail, P);
            Assert.Equal("T2;I;0;温度;R", PlugInHost.Find<ListBox>(p, "lstIOName").Items[0]);

            byte[] all = cfg.GetConfig();
            // IOConfig lives in the plug-in assembly, so it is reached by reflection.
            Type ioConfig = cfg.GetType().Assembly.GetType("JaldeDor.IOConfig");
            object ioc = Activator.CreateInstance(ioConfig, all);
            // size is where the IO section ends and the host's own bytes begin.
            int size = (int)ioConfig.GetMethod("GetIOConfigSize").Invoke(ioc, new object[] { all });
            Assert.Equal("T2", ioConfig.GetField("IONames").GetValue(ioc));
            Assert.Equal("I", ioConfig.GetField("IOTypes").GetValue(ioc));
            // The host keeps the bytes after the IO section; they reload to the same list.
            byte[] rest = all.Skip(size).ToArray();
            // The tail is padded to a multiple of 4 bytes. That is why the text is checked with
            // StartsWith and not Equal.
            Assert.Equal(0, rest.Length % 4);
            Assert.StartsWith("T2;I;0;温度;R|3|", Encoding.UTF8.GetString(rest));

            // A damaged file is refused with a message and the list stays as it was.
            string bad = Path.Combine(Path.GetTempPath(), "JaldeDor-damaged.xml");
            // A truncated XML document.
            File.WriteAllText(bad, "<XmlData><Item>");
            List<string> said = new List<string>();
            ManagerData.ManagerDataTests.Answer(() => PlugInHost.Find<Button>(p, "btnLoad").PerformClick(), DialogResult.OK, said, bad);
            // Exactly one message must be raised for the damaged file.
            Assert.Single(said);
            Assert.Equal("T2;I;0;温度;R", PlugInHost.Find<ListBox>(p, "lstIOName").Items[0]);
        }

        [Fact]
        public void IOListVariantShowsNamesWithPriority()
        {
            IConfig cfg = PlugInHost.Load("JaldeDor.QCP.TCPConfig");
            // The two trailing NUL bytes are part of the block and must come back on save.
            byte[] saved = Encoding.UTF8.GetBytes("Pump;A1|2|\0\0");
            Panel[] p = PlugInHost.Open(cfg, saved, P);
            // Shown as the name with the priority after "L" in parentheses.
            Assert.Equal("Pump(L2)", PlugInHost.Find<ListBox>(p, "lstDB").Items[0]);
            Assert.Equal(saved, cfg.GetConfig());

            // A file of another kind is not taken and the list stays as it was.
            string other = Path.Combine(Path.GetTempPath(), "JaldeDor-other.xml");
            File.WriteAllText(other, "<Other />");
            ManagerData.ManagerDataTests.Answer(() => PlugInHost.Find<Button>(p, "btnLoad").PerformClick(), DialogResult.OK, null, other);
            // Unchanged bytes show the list was left as it was.
            Assert.Equal(saved, cfg.GetConfig());
        }

        [Fact]
        public void HuaweiFieldsAndUploadListRoundTrip()
        {
            IConfig cfg = PlugInHost.Load("JaldeDor.Strategy.TinyHwIoTConfig");
            Panel[] p = PlugInHost.Open(cfg, null, P);
            PlugInHost.Find<TextBox>(p, "txtHostName").Text = "hw.local";
            PlugInHost.Find<TextBox>(p, "txtDeviceID").Text = "dev-1";
            PlugInHost.Find<TextBox>(p, "txtDeviceSecret").Text = "secret";
            PlugInHost.Find<TextBox>(p, "txtScanTime").Text = "15";
            PlugInHost.Find<RadioButton>(p, "rbES2").Checked = true;
            // Index 1 is T2.
            PlugInHost.Find<CheckedListBox>(p, "lstSysIO").SetItemChecked(1, true);
            byte[] saved = cfg.GetConfig();

            p = PlugInHost.Open(cfg, saved, P);
            Assert.Equal("hw.local", PlugInHost.Find<TextBox>(p, "txtHostName").Text);
            Assert.Equal("dev-1", PlugInHost.Find<TextBox>(p, "txtDeviceID").Text);
            Assert.True(PlugInHost.Find<RadioButton>(p, "rbES2").Checked);
            Assert.Equal(new[] { 1 }, PlugInHost.Find<CheckedListBox>(p, "lstSysIO").CheckedIndices.Cast<int>());
            Assert.Equal(saved, cfg.GetConfig());

            // A '-' inside a name or description is not taken for the alias separator.
            ConfigParameter dash = PlugInHost.Param("T-1;I;0;温-度;R;R;0;0");
            p = PlugInHost.Open(cfg, null, dash);
            PlugInHost.Find<CheckedListBox>(p, "lstSysIO").SetItemChecked(0, true);
            p = PlugInHost.Open(cfg, cfg.GetConfig(), dash);
            // The item is shown as name(description). Reloading must not split at the dashes
            // inside either part.
            Assert.Equal(new object[] { "T-1(温-度)" }, PlugInHost.Find<CheckedListBox>(p, "lstSysIO").CheckedItems.Cast<object>());
        }

        [Fact]
        public void TencentFieldsAndUploadListRoundTrip()
        {
            IConfig cfg = PlugInHost.Load("JaldeDor.Strategy.TinyTxIoTConfig");
            Panel[] p = PlugInHost.Open(cfg, null, P);
            PlugInHost.Find<TextBox>(p, "txtProductID").Text = "P1";
            PlugInHost.Find<TextBox>(p, "txtDeviceName").Text = "D1";
            PlugInHost.Find<TextBox>(p, "txtDeviceSecret").Text = "S1";
            PlugInHost.Find<CheckBox>(p, "chkChangeUpload").Checked = true;
            PlugInHost.Find<CheckedListBox>(p, "lstSysIO").SetItemChecked(0, true);
            byte[] saved = cfg.GetConfig();

            p = PlugInHost.Open(cfg, saved, P);
            // The host was never typed. After reload it is built from the product ID, so "P1"
            // gives "P1.iotcloud.tencentdevices.com".
            Assert.Equal("P1.iotcloud.tencentdevices.com", PlugInHost.Find<TextBox>(p, "txtHostName").Text);
            Assert.Equal("D1", PlugInHost.Find<TextBox>(p, "txtDeviceName").Text);
            Assert.True(PlugInHost.Find<CheckBox>(p, "chkChangeUpload").Checked);
            Assert.Equal(new[] { 0 }, PlugInHost.Find<CheckedListBox>(p, "lstSysIO").CheckedIndices.Cast<int>());
            Assert.Equal(saved, cfg.GetConfig());
        }

        [Fact]
        public void WebBundleHeaderIsExactlyItsDataAndReloads()
        {
            IConfig cfg = PlugInHost.Load("JaldeDor.Strategy.WebSocketConfig");
            Panel[] p = PlugInHost.Open(cfg, null, P);
            PlugInHost.Find<TextBox>(p, "txtWebRoot").Text = "\\SD\\WWW";
            PlugInHost.Find<TextBox>(p, "txtDefaultFile").Text = "home.htm";
            PlugInHost.Find<CheckBox>(p, "chkSystemMode").Checked = true;
            byte[] saved = cfg.GetConfig();
            // The block has a fixed size of 64 bytes whatever is typed.
            Assert.Equal(64, saved.Length);
            // The web root sits in the 32 NUL-padded bytes at offset 16 and is stored lower-cased.
            Assert.Equal("\\sd\\www", Encoding.UTF8.GetString(saved, 16, 32).TrimEnd('\0'));

            p = PlugInHost.Open(cfg, saved, P);
            Assert.True(PlugInHost.Find<CheckBox>(p, "chkSystemMode").Checked);
            Assert.Equal(saved, cfg.GetConfig());
        }

        [Fact]
        public void VirtualDeviceKeepsTheChosenVariableAndID()
        {
            // This file name has no "JaldeDor.Strategy." prefix and is loaded as it stands.
            IConfig cfg = PlugInHost.Load("JaldeDor_VirtualDeviceConfig");
            Panel[] p = PlugInHost.Open(cfg, null, P);
            // The test expects index 2 to be the T2 entry.
            PlugInHost.Find<ComboBox>(p, "cmbIOName").SelectedIndex = 2;
            PlugInHost.Find<TextBox>(p, "txtID").Text = "AAAA-BBBB";
            byte[] saved = cfg.GetConfig();
            // A fixed 128-byte block: the whole IO entry, '|', the ID, then NUL padding.
            Assert.Equal(128, saved.Length);
            Assert.Equal("T2;I;0;温度;R;R;0;0|AAAA-BBBB", Encoding.UTF8.GetString(saved).TrimEnd('\0'));

            p = PlugInHost.Open(cfg, saved, P);
            // The label shows the full IO entry, not only its name.
            Assert.Equal("T2;I;0;温度;R;R;0;0", PlugInHost.Find<Label>(p, "lblValueName").Text);
            Assert.Equal(saved, cfg.GetConfig());
        }
    }
}
