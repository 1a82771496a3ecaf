extern alias Simulator;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JaldeDor.Protocol;
using JaldeDor.Tests.ManagerData;
using Xunit;
using SimForm = Simulator::JaldeDor.frmMain;
using SimConfig = Simulator::JaldeDor.SimulatorConfig;

namespace JaldeDor.Tests.Simulator
{
    public class SimulatorTests
    {
        const BindingFlags F = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, F).GetValue(o); }

        static object Call(object o, string name, params object[] args)
        {
            // Unwraps the reflection exception, so a failing handler's own exception reaches the
            // assertion.
            try { return o.GetType().GetMethod(name, F).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// Hex pairs must be separated by exactly one space.
        /// </summary>
        static byte[] Hex(string s) { return s.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray(); }

        static byte[] Frame(string hex)
        {
            return JaldeDor.Tests.Device.DeviceTests.Rtu(Hex(hex));
        }

        static SimForm Open()
        {
            var f = new SimForm();
            f.Show();
            // One DoEvents lets the form finish loading before its fields are read.
            Application.DoEvents();
            return f;
        }

        static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            // Keeps the message loop running while waiting, so the window can work on this thread.
            while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static byte[] Ask(FileStream m, byte[] req, int len)
        {
            // The FileStream has a 1-byte buffer and is flushed, so the request reaches the pty at
            // once.
            m.Write(req, 0, req.Length);
            m.Flush();
            var buf = new byte[len];
            int n = 0;
            var sw = Stopwatch.StartNew();
            while (n < len && sw.ElapsedMilliseconds < 5000)
            {
                // Reads are polled with DoEvents in between, because a blocking read would stop
                // the message loop the simulator needs.
                IAsyncResult ar = m.BeginRead(buf, n, len - n, null, null);
                while (!ar.IsCompleted && sw.ElapsedMilliseconds < 5000) { Application.DoEvents(); Thread.Sleep(10); }
                if (!ar.IsCompleted) break;
                n += m.EndRead(ar);
            }
            // The whole wait is capped at 5 s. On timeout, fewer than len bytes come back.
            return buf.Take(n).ToArray();
        }

        // S1: after a failed open, a master on the other end of a pty pair writes an item and reads back what the window shows.
        [Fact]
        public void S1_MasterWritesAndReadsItemsOverPtyPair()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sim" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string slave = dir + "/slave", master = dir + "/master";
            // socat links two raw ptys. The simulator opens one end, and the test acts as master
            // on the other.
            var socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + slave + " pty,raw,echo=0,link=" + master) { UseShellExecute = false });
            SimForm f = null;
            try
            {
                // Waits up to 5 s for socat to create both links.
                for (int i = 0; i < 50 && !(File.Exists(slave) && File.Exists(master)); i++) Thread.Sleep(100);
                f = Open();
                // A damaged file fails to open and leaves the items the window has.
                File.WriteAllText(dir + "/damaged.xml", "<SimulatorConfig>");
                var said = new List<string>();
                ManagerDataTests.Answer(() => Call(f, "tsmOpen_Click", null, EventArgs.Empty), DialogResult.OK, said, dir + "/damaged.xml");
                Assert.Equal(new[] { "配置文件打开失败（文件内容有可能被破坏）" }, said);
                var cmb = Get<ComboBox>(f, "cmbPortName");
                // Linux names are listed whole, so they can be opened.
                Assert.Equal(SerialPort.GetPortNames(), cmb.Items.Cast<string>().ToArray());
                // The pty is not in the port list, so it is added by hand.
                cmb.Items.Add(slave);
                cmb.SelectedItem = slave;
                var lv = Get<ListView>(f, "lvItem");
                lv.Items[0].Checked = lv.Items[1].Checked = false;   // hold the values still
                Call(f, "btnOpen_Click", null, EventArgs.Empty);
                Assert.Equal("关闭", Get<Button>(f, "btnOpen").Text);

                using (var m = new FileStream(master, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    // FC06 writes 0x01F4 = 500 to register 1. The reply is an 8-byte echo of the
                    // request.
                    Assert.Equal(Frame("01 06 00 01 01 F4"), Ask(m, Frame("01 06 00 01 01 F4"), 8));
                    // The window shows 500 as 50, scaled by 10.
                    for (int i = 0; i < 50 && lv.Items[1].SubItems[2].Text != "50"; i++) Pump(100);   // scan passes
                    Assert.Equal("50", lv.Items[1].SubItems[2].Text);
                    // A read of 2 registers from 0 returns 9 bytes: 00 B4 = 180, shown as 18, and
                    // 01 F4 = 500.
                    byte[] want = Frame("01 03 04 00 B4 01 F4"), got = null;
                    for (int i = 0; i < 20 && !(got = Ask(m, Frame("01 03 00 00 00 02"), 9)).SequenceEqual(want); i++) Pump(200);   // until a pass has copied item 0
                    Assert.Equal(want, got);
                    Assert.Equal("18", lv.Items[0].SubItems[2].Text);
                }
                Assert.Contains("<<< 01 03 00 00 00 02", Get<TextBox>(f, "txtInfo").Text);
            }
            finally
            {
                // The port is closed before Dispose and before socat is killed.
                if (f != null && Get<Button>(f, "btnOpen").Text == "关闭") Call(f, "btnOpen_Click", null, EventArgs.Empty);
                if (f != null) f.Dispose();
                socat.Kill();
                Directory.Delete(dir, true);
            }
        }

        // S2: an item added through the editor and set by hand serves its scaled value in its byte order.
        [Fact]
        public void S2_AddedItemSetByHandIsScaledInItsByteOrder()
        {
            using (var f = Open())
            {
                Get<TextBox>(f, "txtIdentifier").Text = "P";
                Get<TextBox>(f, "txtName").Text = "压力";
                Get<ComboBox>(f, "cmbDataParser").SelectedIndex = 1;
                // Scale factor 10, so 1234.5 is held as 12345.
                Get<ComboBox>(f, "cmbMDValue").Text = "10";
                Get<TextBox>(f, "txtDataAddr").Text = "4";
                Get<ComboBox>(f, "cmbDataType").SelectedIndex = 2;      // Int32
                Get<ComboBox>(f, "cmbByteOrder").SelectedItem = "4321";
                Get<TextBox>(f, "txtMin").Text = "0";
                Get<TextBox>(f, "txtMax").Text = "100000";
                Call(f, "btnAdd_Click", null, EventArgs.Empty);
                var lv = Get<ListView>(f, "lvItem");
                // The two default items plus the new one.
                Assert.Equal(3, lv.Items.Count);
                Assert.Equal("4321", lv.Items[2].SubItems[11].Text);

                lv.Items[0].Selected = false;
                lv.Items[2].Selected = true;
                Call(f, "lvItem_MouseClick", lv, null);
                var txt = Get<TextBox>(f, "txtInput");
                // The input box acts on the row in WriteIndex and its Tag, so both are pointed at
                // the new row.
                f.GetType().GetField("WriteIndex", F).SetValue(f, 2);
                txt.Tag = lv.Items[2];
                txt.Text = "1234.5";
                Call(f, "txtInput_PreviewKeyDown", txt, new PreviewKeyDownEventArgs(Keys.Return));
                Assert.Equal("1234.5", lv.Items[2].SubItems[2].Text);
                // 12345 = 0x3039, shown as 00 00 30 39 in order 4321.
                Assert.Equal("00 00 30 39", lv.Items[2].SubItems[10].Text.Trim());
            }
        }

        // S3: settings and items written to a file come back in a fresh window.
        [Fact]
        public void S3_ConfigFileRoundTrip()
        {
            string file = Path.Combine(Path.GetTempPath(), "sim" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var f = Open())
                {
                    Get<ToolStripComboBox>(f, "tscDeviceAddr").SelectedIndex = 4;
                    Get<ToolStripComboBox>(f, "tscCRCByteOrder").SelectedIndex = 1;
                    Call(f, "SaveFile", file);
                }
                using (var g = Open())
                {
                    // New runs before the load, so the checked values come from the file and not
                    // from the window's start state.
                    Call(g, "tsmNew_Click", null, EventArgs.Empty);
                    Call(g, "LoadFile", file);
                    Assert.Equal(4, Get<ToolStripComboBox>(g, "tscDeviceAddr").SelectedIndex);
                    Assert.Equal(1, Get<ToolStripComboBox>(g, "tscCRCByteOrder").SelectedIndex);
                    var items = Get<SimConfig>(g, "SimConfig").Items;
                    Assert.Equal(new[] { "T", "H" }, items.Select(i => i.Identifier).ToArray());
                    Assert.Equal(1, items[1].DataAddr);
                    var lv = Get<ListView>(g, "lvItem");
                    // T holds 180, shown as 00 B4.
                    Assert.Equal("00 B4", lv.Items[0].SubItems[10].Text.Trim());
                    Assert.EndsWith(file, g.Text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A master's bytes decode to the value the window encoded, for every order.
        [Fact]
        public void ByteOrdersEncodeAndDecodeBothWays()
        {
            using (var f = Open())
            {
                var item = new SimConfig.ValueItem { DataType = SimConfig.ModbusType.Int32, ByteOrder = SimConfig.ModbusByteOrder.B4321 };
                // B4321 shows the value most significant byte first: 0x12345678 becomes 12 34 56
                // 78.
                Assert.Equal("12 34 56 78", ((string)Call(f, "GetRowValue", item, (double)0x12345678)).Trim());
                foreach (SimConfig.ModbusType t in new[] { SimConfig.ModbusType.Int16, SimConfig.ModbusType.Int32, SimConfig.ModbusType.Float })
                {
                    foreach (SimConfig.ModbusByteOrder o in Enum.GetValues(typeof(SimConfig.ModbusByteOrder)))
                    {
                        int len = t == SimConfig.ModbusType.Int16 ? 2 : 4;
                        // A 16-bit value has only two byte orders, so the four-byte orders are
                        // skipped.
                        if (len == 2 && o > SimConfig.ModbusByteOrder.B2143) continue;
                        item = new SimConfig.ValueItem { DataType = t, ByteOrder = o };
                        byte[] raw = Hex(((string)Call(f, "GetRowValue", item, -1234.0)).Trim());
                        // args[3] is the out parameter. Invoke writes it back into this array.
                        object[] args = { raw, 0, len, null, o };
                        Call(f, "LBHandover", args);
                        byte[] le = (byte[])args[3];
                        double back = t == SimConfig.ModbusType.Int16 ? BitConverter.ToInt16(le, 0)
                            : t == SimConfig.ModbusType.Int32 ? BitConverter.ToInt32(le, 0) : BitConverter.ToSingle(le, 0);
                        // -1234 is exact in every type, float included, so plain equality holds.
                        Assert.Equal(-1234.0, back);
                    }
                }
            }
        }

        // Coil writes: FC15 counts coils, and addresses outside the 128 coils are refused.
        [Fact]
        public void CoilWritesStayInsideTheBuffer()
        {
            using (var f = Open())
            {
                // FC15 at coil 8, 3 coils, 1 data byte: coil 8 lands in byte 1 of DO_Buffer, and
                // the count stays 1.
                object[] fc15 = { Modbus_Slave_RTU.FunctionCode.WriteMQ, 8, 3, new byte[] { 0x05 }, 1 };
                Call(f, "modbus_DataEvent", fc15);
                Assert.Equal(0x05, Get<byte[]>(f, "DO_Buffer")[1]);
                Assert.Equal(1, fc15[4]);
                // Coils 126 to 128 run past the last coil, 127. A count of 0 marks the refusal.
                object[] far15 = { Modbus_Slave_RTU.FunctionCode.WriteMQ, 126, 3, new byte[] { 0x07 }, 1 };
                Call(f, "modbus_DataEvent", far15);
                Assert.Equal(0, far15[4]);
                // A single-coil write at 128 is also outside the buffer.
                object[] fc05 = { Modbus_Slave_RTU.FunctionCode.WriteQ, 128, 1, new byte[] { 0xFF, 0 }, 2 };
                Call(f, "modbus_DataEvent", fc05);
                Assert.Equal(0, fc05[4]);
            }
        }

        static byte[] Answer(Modbus_Slave_RTU s, byte[] frame) { return (byte[])Call(s, "Process", frame, frame.Length); }

        // RTU rules: address filter, CRC check and byte order, exception 02, FC15/FC16 framing.
        [Fact]
        public void SlaveFramesRequestsAndReplies()
        {
            var s = new Modbus_Slave_RTU(1);
            Modbus_Slave_RTU.FunctionCode code = 0;
            int gotAddr = -1, gotSize = -1, gotCount = -1;
            byte[] got = null;
            bool refuse = false;
            // The handler records what the slave passes. Setting count to 0 makes the slave refuse
            // the request.
            s.DataEvent += (Modbus_Slave_RTU.FunctionCode c, int addr, int size, ref byte[] buffer, ref int count) =>
            {
                code = c; gotAddr = addr; gotSize = size; gotCount = count; got = (byte[])buffer.Clone();
                if (refuse) count = 0;
            };

            // A read of 10 registers returns 25 bytes: address, function, byte count, 20 data
            // bytes and 2 CRC bytes.
            Assert.Equal(25, Answer(s, Hex("01 03 00 00 00 0A C5 CD")).Length);
            // One wrong CRC byte: no reply.
            Assert.Null(Answer(s, Hex("01 03 00 00 00 0A C5 CE")));
            // A request for another slave address: no reply.
            Assert.Null(Answer(s, Frame("02 03 00 00 00 0A")));
            // With CRCByteOrder 1 the CRC bytes are expected swapped, so the normal order is
            // dropped.
            s.CRCByteOrder = 1;
            Assert.Null(Answer(s, Hex("01 03 00 00 00 0A C5 CD")));
            refuse = true;
            // A refused request gets exception 02 (function 0x83), with its CRC in the same
            // swapped order.
            Assert.Equal(Hex("01 83 02 F1 C0"), Answer(s, Hex("01 03 00 00 00 0A CD C5")));
            s.CRCByteOrder = 0;
            Assert.Equal(Hex("01 83 02 C0 F1"), Answer(s, Hex("01 03 00 00 00 0A C5 CD")));
            refuse = false;

            // The FC15 reply echoes start 0x13 and a quantity of 10 coils. The handler receives
            // the 2 data bytes.
            Assert.Equal(Hex("01 0F 00 13 00 0A 24 09"), Answer(s, Frame("01 0F 00 13 00 0A 02 CD 01")));
            Assert.Equal(Modbus_Slave_RTU.FunctionCode.WriteMQ, code);
            Assert.Equal(new[] { 0x13, 10, 2 }, new[] { gotAddr, gotSize, gotCount });
            Assert.Equal(Hex("CD 01"), got);

            // FC16 at register 1 for 2 registers passes 4 bytes. The reply echoes start and
            // quantity.
            Assert.Equal(Hex("01 10 00 01 00 02 10 08"), Answer(s, Frame("01 10 00 01 00 02 04 00 0A 01 02")));
            Assert.Equal(new[] { 1, 2, 4 }, new[] { gotAddr, gotSize, gotCount });
            Assert.Equal(Hex("00 0A 01 02"), got);
        }
    }
}
