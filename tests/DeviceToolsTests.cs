extern alias T009;
extern alias T011;
extern alias T015;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using JaldeDor;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Xunit;

namespace JaldeDor.Tests.DeviceTools
{
    /// <summary>Drives the tools' own handlers against the simulated device; message boxes are answered.</summary>
    static class Tool
    {
        static Tool()
        {
            // This runs before any Tool member, so every test in this run shares one fresh flash
            // file, and records one test leaves are seen by the next.
            Environment.SetEnvironmentVariable("JALDEDOR_DEVICE_FLASH", Path.Combine(Path.GetTempPath(), "JaldeDor-tests-" + Guid.NewGuid().ToString("N") + ".flash"));
        }

        public static T Open<T>() where T : Form, new()
        {
            // Show raises Load and DoEvents pumps pending messages, so the form is set up before a
            // handler is invoked.
            T f = new T();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static C Get<C>(object form, string name)
        {
            // Non-public fields are included. An unknown name makes GetField return null and this
            // line throw.
            return (C)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Runs a handler, answers each message box it opens and returns their texts.</summary>
        public static List<string> Click(object form, string handler, DialogResult answer = DialogResult.Yes)
        {
            List<string> said = new List<string>();
            // A Forms timer ticks on the UI thread. A modal box's message loop keeps pumping, so
            // it fires while the handler waits on the box.
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                // Copied first, because setting DialogResult closes the form and would change
                // OpenForms during the loop.
                List<Form> open = new List<Form>();
                foreach (Form o in Application.OpenForms) open.Add(o);
                foreach (Form o in open)
                {
                    if (!o.Modal) continue;
                    // Boxes with a msgbox_text field report that text; other modal forms report
                    // their caption.
                    FieldInfo text = o.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    said.Add(text == null ? o.Text : (string)text.GetValue(o));
                    // Setting DialogResult on a modal form closes it with that answer.
                    o.DialogResult = answer;
                }
            };
            t.Start();
            try
            {
                // Exceptions thrown by the handler arrive wrapped in TargetInvocationException.
                form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // Stopped in finally so a stray tick cannot answer a later dialog.
                t.Stop();
                t.Dispose();
            }
            return said;
        }

        public static MFDevice Device()
        {
            MFDeploy d = new MFDeploy();
            // Takes the first wire port and throws if none is listed.
            return d.Connect(d.EnumPorts(TransportType.WIRE)[0], null);
        }

        /// <summary>The config sector as the tools find it (flags 0x30).</summary>
        public static uint ConfigSector(MFDevice dev, out uint size)
        {
            // Only the upper nibble of the flags is compared. No match returns address 0 and size
            // 0.
            foreach (var s in dev.DbgEngine.GetFlashSectorMap().m_map)
                if ((s.m_flags & 0xF0) == 0x30) { size = s.m_size; return s.m_address; }
            size = 0;
            return 0;
        }

        /// <summary>Names of the records in the config sector, in order (a replaced one has an empty name).</summary>
        public static List<KeyValuePair<string, int>> Records()
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            using (MFDevice dev = Device())
            {
                uint size, addr = ConfigSector(dev, out size);
                byte[] data;
                Assert.True(dev.DbgEngine.ReadMemory(addr, size, out data));
                // Records start at the sector's first word plus 80.
                int pos = BitConverter.ToInt32(data, 0) + 80;
                // A first word of 0xFFFFFFFF ends the list, and a full 80-byte header must fit in
                // what is left.
                while (pos + 80 <= data.Length && BitConverter.ToUInt32(data, pos) != 0xFFFFFFFF)
                {
                    // The name is 64 bytes at header offset 16, padded with zeros.
                    list.Add(new KeyValuePair<string, int>(Encoding.UTF8.GetString(data, pos + 16, 64).TrimEnd('\0'), pos));
                    // The header is 80 bytes with the data length at offset 12, and the next
                    // record starts on a 4-byte boundary. For example, 10 data bytes give
                    // (80+10+3)&~3 = 92.
                    pos += (80 + BitConverter.ToInt32(data, pos + 12) + 3) & ~3;
                }
            }
            return list;
        }
    }

    public class DeviceToolsTests
    {
        [Fact]
        public void T1_TwoPointCalibrationIsSavedAsYFADConfigAndLoadedBack()
        {
            // The manager's image: IO data AD1:A1 (write-only, so not listed), AD1:A2 (a readable
            // channel), AD1:Config and a meter on A1.
            YFIOS_Application app = new YFIOS_Application();
            app.head.Name = "T1";
            app.lstIOData.Add(new IOData { Name = "AD1:A1", Type = "F", Value = "12", Comment = "AD", RWMode = "2", RWFlag = "W" });
            app.lstIOData.Add(new IOData { Name = "AD1:A2", Type = "F", Value = "800", Comment = "AD", RWMode = "0", RWFlag = "R" });
            app.lstIOData.Add(new IOData { Name = "AD1:Config", Type = "I", Value = "0", Comment = "cfg", RWMode = "2", RWFlag = "RW" });
            app.lstIOData.Add(new IOData { Name = "Tank", Type = "F", Value = "0", Comment = "level (A1)", RWMode = "2", RWFlag = "RW" });
            string pex = Path.Combine(Path.GetTempPath(), "JaldeDor-T1.pex");
            Assert.True(app.CreatePEX(pex, new ListBox()));
            byte[] image = File.ReadAllBytes(pex);
            using (MFDevice dev = Tool.Device())
            {
                // The image goes into each sector whose flags have 0xC0 in the upper nibble.
                foreach (var s in dev.DbgEngine.GetFlashSectorMap().m_map)
                    if ((s.m_flags & 0xF0) == 0xC0)
                    {
                        // Written at the start of the sector, which the YFIOs_Config record names.
                        byte[] record = new byte[68 + 128];
                        record[0] = 0xA4; record[1] = 0x02; record[2] = 128;
                        Encoding.ASCII.GetBytes("YFIOs_Config").CopyTo(record, 4);
                        BitConverter.GetBytes(s.m_address).CopyTo(record, 72);
                        // Command 15 must be acknowledged before the sector is erased and written.
                        Assert.True(Microsoft.SPOT.Debugger.WireProtocol.IncomingMessage.IsPositiveAcknowledge(dev.DbgEngine.CustomCommand(15, record, 0, record.Length)));
                        Assert.True(dev.DbgEngine.EraseMemory(s.m_address, s.m_size) && dev.DbgEngine.WriteMemory(s.m_address, image, 0, image.Length));
                    }
            }

            var f = Tool.Open<T009::JaldeDor.frmMain>();
            // Connecting must open no message box.
            Assert.Empty(Tool.Click(f, "btnPing_Click"));
            Assert.Equal("AD1", Tool.Get<Label>(f, "lblAdDeviceName").Text);
            // The raw 800 is the value of AD1:A2, the listed channel.
            Assert.Equal("800", Tool.Get<TextBox>(f, "txtADRaw").Text);
            Tool.Get<RadioButton>(f, "rb20mA").Checked = true;
            Tool.Get<TextBox>(f, "txtADX1").Text = "800";
            Tool.Get<TextBox>(f, "txtADX2").Text = "4000";
            Tool.Click(f, "btnADCalculation_Click");
            // A 20 mA range with X1=800 and X2=4000 gives A=0.005, and B reads back as 0 below.
            Assert.Equal("0.005", Tool.Get<TextBox>(f, "txtADA").Text);
            Assert.Equal(new[] { "写成功" }, Tool.Click(f, "btnADSave_Click"));
            // The factors belong to the listed channel's own slot, and the meter reads its own channel.
            Assert.Equal("AD1:AD2", Tool.Get<Label>(f, "lblAdName").Text);
            // The first slot still holds 1, so saving left A1's factors alone.
            Assert.Equal(1f, Tool.Get<T009::JaldeDor.YFADConfig>(f, "adc").a[0]);
            Tool.Get<TabControl>(f, "tcBar").SelectedIndex = 1;
            // With the meter tab selected the scan fills the meter fields. 12 is AD1:A1's value.
            Tool.Click(f, "tmrScan_Tick");
            Assert.Equal("12", Tool.Get<TextBox>(f, "txtMeterRaw").Text);
            Tool.Get<TabControl>(f, "tcBar").SelectedIndex = 0;
            // Restore defaults is reachable once connected and sets Config bit 6.
            Assert.True(Tool.Get<Button>(f, "btnParamRestore").Enabled);
            Tool.Click(f, "btnParamRestore_Click");
            // Only bit 6 (64) is checked, so other Config bits may differ.
            Assert.Equal(64, int.Parse(Tool.Get<YFDeploy>(f, "deploy").IODB_Read("AD1:Config.Value")) & 64);
            // The meter range of the channel is saved with the type its buttons show.
            Tool.Get<RadioButton>(f, "rb10V").Checked = true;
            Tool.Get<TextBox>(f, "txtMeterMinValue").Text = "0";
            Tool.Get<TextBox>(f, "txtMeterMaxValue").Text = "250";
            Assert.Equal(new[] { "写成功" }, Tool.Click(f, "btnMeterSave_Click"));
            // A fresh form follows, so every value it shows must come from the device.
            f.Close();

            var g = Tool.Open<T009::JaldeDor.frmMain>();
            Tool.Click(g, "btnPing_Click");
            Assert.Equal(new[] { "读成功" }, Tool.Click(g, "btnADLoad_Click"));
            Assert.Equal("0.005", Tool.Get<TextBox>(g, "txtADA").Text);
            Assert.Equal("0", Tool.Get<TextBox>(g, "txtADB").Text);
            Assert.Equal(new[] { "读成功" }, Tool.Click(g, "btnMeterLoad_Click"));
            // rb10V being restored shows the range type was saved along with min and max.
            Assert.True(Tool.Get<RadioButton>(g, "rb10V").Checked);
            Assert.Equal("250", Tool.Get<TextBox>(g, "txtMeterMaxValue").Text);
            g.Close();
        }

        /// <summary>
        /// Connects, fills the gateway fields and the "key-name-secret" sub-devices, writes, and
        /// returns the still-open form for the caller to close.
        /// </summary>
        static T011::JaldeDor.frmMain WriteAlink(string key, string name, string secret, params string[] subs)
        {
            var f = Tool.Open<T011::JaldeDor.frmMain>();
            Tool.Click(f, "btnPing_Click");
            Assert.True(Tool.Get<Button>(f, "btnWrite").Enabled);
            Tool.Get<TextBox>(f, "txtGwProductkey").Text = key;
            Tool.Get<TextBox>(f, "txtGwDeviceName").Text = name;
            Tool.Get<TextBox>(f, "txtGwDeviceSecret").Text = secret;
            foreach (string s in subs) Tool.Get<ListBox>(f, "lstSubDevice").Items.Add(s);
            Assert.Equal(new[] { "写成功" }, Tool.Click(f, "btnWrite_Click"));
            return f;
        }

        [Fact]
        public void T2_AlinkConfigIsWrittenReadBackAndCleared()
        {
            WriteAlink("a1Prod", "gw01", "sec01", "a1Sub-dev02-sec02").Close();

            var g = Tool.Open<T011::JaldeDor.frmMain>();
            Tool.Click(g, "btnPing_Click");
            Assert.Equal(new[] { "读成功" }, Tool.Click(g, "btnRead_Click"));
            Assert.Equal("a1Prod", Tool.Get<TextBox>(g, "txtGwProductkey").Text);
            Assert.Equal("gw01", Tool.Get<TextBox>(g, "txtGwDeviceName").Text);
            Assert.Equal("sec01", Tool.Get<TextBox>(g, "txtGwDeviceSecret").Text);
            Assert.Equal("a1Sub-dev02-sec02", Tool.Get<ListBox>(g, "lstSubDevice").Items[0]);
            // Clearing asks first, and the Yes answer from Click lets it go on.
            Assert.Equal(new[] { "真的要清空么?", "清空成功" }, Tool.Click(g, "btnClear_Click"));
            // After clearing, a read reports the data as cleared rather than as failed.
            Assert.Equal(new[] { "数据已经被清空" }, Tool.Click(g, "btnRead_Click"));
            g.Close();
        }

        [Fact]
        public void T3_YFLinkConfigIsWrittenReadBackAndCleared()
        {
            var f = Tool.Open<T015::JaldeDor.frmMain>();
            Tool.Click(f, "btnPing_Click");
            Tool.Get<TextBox>(f, "txtServer").Text = "iot.example";
            Tool.Get<TextBox>(f, "txtPort").Text = "1884";
            Tool.Get<TextBox>(f, "txtGwProjectId").Text = "p1";
            Tool.Get<TextBox>(f, "txtGwProductId").Text = "pr1";
            Tool.Get<TextBox>(f, "txtGwDeviceId").Text = "d1";
            Tool.Get<TextBox>(f, "txtGwDeviceKey").Text = "k1";
            // Sub-devices here carry four dash-separated parts.
            Tool.Get<ListBox>(f, "lstSubDevice").Items.Add("pr2-d2-k2-AD1");
            Assert.Equal(new[] { "写成功" }, Tool.Click(f, "btnWrite_Click"));
            f.Close();

            var g = Tool.Open<T015::JaldeDor.frmMain>();
            Tool.Click(g, "btnPing_Click");
            Assert.Equal(new[] { "读成功" }, Tool.Click(g, "btnRead_Click"));
            Assert.Equal("iot.example", Tool.Get<TextBox>(g, "txtServer").Text);
            Assert.Equal("1884", Tool.Get<TextBox>(g, "txtPort").Text);
            Assert.Equal("k1", Tool.Get<TextBox>(g, "txtGwDeviceKey").Text);
            Assert.Equal("pr2-d2-k2-AD1", Tool.Get<ListBox>(g, "lstSubDevice").Items[0]);
            Assert.Equal(new[] { "真的要清空么?", "清空成功" }, Tool.Click(g, "btnClear_Click"));
            Assert.Equal(new[] { "数据已经被清空" }, Tool.Click(g, "btnRead_Click"));
            g.Close();
        }

        /// <summary>011's own loop: it asks page after page (32 a page) until the last and joins them in order.</summary>
        [Fact]
        public void QueryProductListJoinsEveryPage()
        {
            string store = Path.Combine(Path.GetTempPath(), "JaldeDor-products.txt");
            List<string> lines = new List<string>();
            // 70 products at 32 a page take three pages: 32, 32 and 6.
            for (int i = 1; i <= 70; i++) lines.Add("pk" + i + ",product " + i);
            File.WriteAllLines(store, lines.ToArray());
            // The product store file is named through this variable.
            Environment.SetEnvironmentVariable("JALDEDOR_ALIYUN_PRODUCTS", store);

            var list = new T011::JaldeDor.YFAliIoT("cn-shanghai", "id", "secret").QueryProductList();
            // Order must be kept across page boundaries.
            Assert.Equal(lines, list.ConvertAll(p => p.ProductKey + "," + p.ProductName));
        }

        [Fact]
        public void CRC32MatchesKnownValues()
        {
            byte[] b = Encoding.ASCII.GetBytes("123456789");
            // The last argument is the starting value, and 0 and 0xFFFFFFFF give different
            // results.
            Assert.Equal(0x89A1897Fu, CRC32.Compute(b, 0, b.Length, 0));
            Assert.Equal(0x0376E6E7u, CRC32.Compute(b, 0, b.Length, 0xFFFFFFFF));
            // Offset 2 with count 9 covers the same digits, so the result must match the first.
            Assert.Equal(0x89A1897Fu, CRC32.Compute(Encoding.ASCII.GetBytes("xx123456789"), 2, 9, 0));
        }

        /// <summary>The names of these two records in sector order; others' records (the other tests') are left out.</summary>
        static string[] Names(List<KeyValuePair<string, int>> records)
        {
            // An empty name would mean a replaced record was left in place.
            Assert.DoesNotContain(records, r => r.Key.Length == 0);
            return records.FindAll(r => r.Key == "YFLink_Config" || r.Key == "Alink_Config").ConvertAll(r => r.Key).ToArray();
        }

        [Fact]
        public void CompactionDropsReplacedAndCorruptRecordsAndKeepsTheOthers()
        {
            // The writes go Alink, YFLink, then Alink again. The later Alink must end up after
            // YFLink, so its first record was dropped rather than rewritten in place.
            WriteAlink("k1", "n1", "s1").Close();
            var y = Tool.Open<T015::JaldeDor.frmMain>();
            Tool.Click(y, "btnPing_Click");
            Tool.Get<TextBox>(y, "txtGwDeviceKey").Text = "keep";
            Assert.Equal(new[] { "写成功" }, Tool.Click(y, "btnWrite_Click"));
            y.Close();
            WriteAlink("k2", "n2", "s2").Close();

            var records = Tool.Records();
            Assert.Equal(new[] { "YFLink_Config", "Alink_Config" }, Names(records));

            // A record whose data no longer matches its CRC reads as failed and leaves the fields alone.
            using (MFDevice dev = Tool.Device())
            {
                uint size, addr = Tool.ConfigSector(dev, out size);
                // Offset 80 is the record's first data byte, and changing it breaks the record's
                // CRC.
                Assert.True(dev.DbgEngine.WriteMemory(addr + (uint)records.Find(r => r.Key == "Alink_Config").Value + 80, new byte[] { (byte)'X' }, 0, 1));
            }
            var g = Tool.Open<T011::JaldeDor.frmMain>();
            Tool.Click(g, "btnPing_Click");
            Assert.Equal(new[] { "读失败" }, Tool.Click(g, "btnRead_Click"));
            // The failed read leaves the product key box empty.
            Assert.Equal("", Tool.Get<TextBox>(g, "txtGwProductkey").Text);
            g.Close();
            // Writing again must drop the corrupt record and keep YFLink's.
            WriteAlink("k3", "n3", "s3").Close();
            Assert.Equal(new[] { "YFLink_Config", "Alink_Config" }, Names(Tool.Records()));

            var h = Tool.Open<T015::JaldeDor.frmMain>();
            Tool.Click(h, "btnPing_Click");
            Assert.Equal(new[] { "读成功" }, Tool.Click(h, "btnRead_Click"));
            // YFLink's key survives both compactions.
            Assert.Equal("keep", Tool.Get<TextBox>(h, "txtGwDeviceKey").Text);
            h.Close();
        }
    }
}
