using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using JaldeDor.DeviceRuntime;
using JaldeDor.Protocol;
using Xunit;

namespace JaldeDor.Tests.Device
{
    using Dev = JaldeDor.Device;

    /// <summary>In-memory link: each frame the master sends goes to Reply, whose answer is read back.</summary>
    class Link : IStreamProtocol
    {
        /// <summary>
        /// Called synchronously inside Send, so the answer is queued before Send returns. A null
        /// Reply or a null result leaves nothing to read.
        /// </summary>
        public Func<byte[], byte[]> Reply;
        public List<byte[]> Sent = new List<byte[]>();
        Queue<byte> rx = new Queue<byte>();
        public void DiscardInBuffer() { rx.Clear(); }
        public void DiscardOutBuffer() { }
        public int AcceptSize() { return rx.Count; }
        /// <summary>
        /// Returns fewer than c bytes when the queue runs dry, and 0 when nothing is queued.
        /// </summary>
        public int Accept(byte[] b, int o, int c) { int n = 0; for (; n < c && rx.Count > 0; n++) b[o + n] = rx.Dequeue(); return n; }
        public void Send(byte[] b, int o, int c)
        {
            // A copy goes to Sent, so tests compare the bytes of this frame whatever later happens
            // to the caller's buffer.
            byte[] req = new byte[c];
            Array.Copy(b, o, req, 0, c);
            Sent.Add(req);
            byte[] r = Reply == null ? null : Reply(req);
            if (r != null) foreach (byte x in r) rx.Enqueue(x);
        }
        public void Print(string info) { }
    }

    /// <summary>The device runtime with its channel on the in-memory link.</summary>
    class LinkedRuntime : Runtime
    {
        public Link Link = new Link();
        /// <summary>
        /// Clearing drops any answer still queued from an earlier request.
        /// </summary>
        public override int ClearAcceptBuffer(Dev dv) { Link.DiscardInBuffer(); return 0; }
        public override int AcceptSize(Dev dv) { return Link.AcceptSize(); }
        /// <summary>
        /// Every byte is taken, so the full count is reported.
        /// </summary>
        public override int Send(Dev dv, byte[] b, int o, int c) { Link.Send(b, o, c); return c; }
        public override int Accept(Dev dv, byte[] b, int o, int c) { return Link.Accept(b, o, c); }
    }

    public class DeviceTests
    {
        /// <summary>
        /// Strategy and driver DLLs are looked for beside the test assembly.
        /// </summary>
        static string Dll(string name) { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name); }

        /// <summary>
        /// Appends the Modbus CRC of the PDU low byte first, the order RTU frames carry it in.
        /// </summary>
        internal static byte[] Rtu(params byte[] pdu)
        {
            ushort crc = ModbusCRC.Compute(pdu, 0, pdu.Length);
            byte[] f = new byte[pdu.Length + 2];
            pdu.CopyTo(f, 0);
            f[pdu.Length] = (byte)crc;
            f[pdu.Length + 1] = (byte)(crc >> 8);
            return f;
        }

        [Fact]
        public void D1_StrategyIncrementsH()
        {
            Runtime rt = new Runtime { Out = new StringWriter() };
            rt.AddIO("H", "I", "41", "RW");
            IStrategy s = Runtime.Load<IStrategy>(Dll("YFUserStrategy_System.dll"));
            // OnLoad writes OnInit to rt.Out, which is checked at the end.
            s.OnLoad(rt, null);
            s.OnRun(rt, new StrategyMode(), null);
            s.OnRun(rt, new StrategyMode(), null);
            // H starts at 41 and each OnRun adds one, so two runs give 43.
            Assert.Equal("43", rt.IORead("H"));
            Assert.Contains("OnInit", rt.Out.ToString());
        }

        [Fact]
        public void D2_BcdStrategyLoadsAndRuns()
        {
            Runtime rt = new Runtime { Out = new StringWriter() };
            IStrategy s = Runtime.Load<IStrategy>(Dll("BcdStrategy.dll"));
            Assert.Equal("aa11122", s.GetStrategyInfo().Name);
            Assert.Equal(0, s.OnLoad(rt, null));
            Assert.Equal(0, s.OnRun(rt, new StrategyMode(), null));
            Assert.Contains("aa11122: OnInit", rt.Out.ToString());
        }

        [Fact]
        public void D3_DriverReadsTwoHoldingRegistersIntoIOItems()
        {
            LinkedRuntime rt = new LinkedRuntime { Out = new StringWriter() };
            // Every request gets the same answer: function 3, 4 data bytes, registers 0x3930 and
            // 0x0000.
            rt.Link.Reply = req => Rtu(1, 3, 4, 0x39, 0x30, 0, 0);
            Dev dv = new Dev { Name = "D", DeviceAddr = 1, IOItems = new ArrayList() };
            foreach (var p in new[] { Tuple.Create("T", 0), Tuple.Create("CSR", 2), Tuple.Create("ST", 3) })
            {
                IOItem it = new IOItem { Name = p.Item1 };
                it.Param[0] = p.Item2;
                dv.IOItems.Add(it);
                // IORead only finds names the runtime holds, so each device item also gets a
                // runtime IO.
                rt.AddIO(p.Item1, "F", "", "R");
            }
            IDriver drv = Runtime.Load<IDriver>(Dll("TTTT.dll"));
            DriverInfo di = drv.GetDriverInfo();
            Assert.Equal("SerialPort-Modbus-TTTT", di.ConnMode + "-" + di.Manufacturer + "-" + di.DeviceType);
            Assert.Equal("TTTT", di.Name);
            drv.OnLoad(dv, rt, null);

            Assert.Equal(0, drv.OnRun(dv, rt, null));
            // This reads 2 registers from 0 at address 1. The CRC bytes C4 0B follow low byte
            // first.
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 2, 0xC4, 0x0B }, rt.Link.Sent[0]);
            Assert.Equal(new[] { "1234.5", "100.00", "0" }, new[] { rt.IORead("T"), rt.IORead("CSR"), rt.IORead("ST") });

            // No answer: the value stays, link quality and status tell of the failure.
            rt.Link.Reply = null;
            // With Reply null nothing comes back, so the poll ends in ERR_TIMEOUT.
            Assert.Equal(ModbusRTU.ERR_TIMEOUT, drv.OnRun(dv, rt, null));
            // T keeps 1234.5 from the earlier poll. CSR falls to 50.00 because one of two polls
            // was answered, and ST becomes -1.
            Assert.Equal(new[] { "1234.5", "50.00", "-1" }, new[] { rt.IORead("T"), rt.IORead("CSR"), rt.IORead("ST") });
        }

        [Fact]
        public void ReplyWithBadCrcOrWrongAddressIsRejected()
        {
            Link link = new Link();
            ModbusRTU m = new ModbusRTU(link);
            ushort[] buf = new ushort[1];
            byte[] good = Rtu(5, 4, 2, 0x12, 0x34);
            byte[] bad = (byte[])good.Clone();
            // Flips one bit of the last data byte so the CRC no longer matches.
            bad[4] ^= 1;
            link.Reply = req => bad;
            Assert.Equal(ModbusRTU.ERR_CHECK, m.Read(5, ModbusRTU.ModbusType.A, 7, buf, 1));
            link.Reply = req => Rtu(6, 4, 2, 0x12, 0x34);
            // Address 6 answering a request to 5 is refused as ERR_FRAME, and buf stays 0.
            Assert.Equal(ModbusRTU.ERR_FRAME, m.Read(5, ModbusRTU.ModbusType.A, 7, buf, 1));
            Assert.Equal(0, buf[0]);
            link.Reply = req => good;
            Assert.Equal(0, m.Read(5, ModbusRTU.ModbusType.A, 7, buf, 1));
            Assert.Equal(0x1234, buf[0]);
            // Sent[2] is the third request: function 4 for type A, with start 7 and count 1
            // big-endian.
            Assert.Equal(Rtu(5, 4, 0, 7, 0, 1), link.Sent[2]);
            // One good answer in three requests gives Csr = 100/3 ≈ 33.333.
            Assert.Equal(100f / 3, m.Csr, 3);
        }

        [Fact]
        public void ExceptionReplyGivesItsCode()
        {
            // 0x83 is function 3 with the exception bit set, and Read returns the exception code 2
            // itself.
            Link link = new Link { Reply = req => Rtu(1, 0x83, 2) };
            Assert.Equal(2, new ModbusRTU(link).Read(1, ModbusRTU.ModbusType.V, 100, new ushort[2], 2));
        }

        [Fact]
        public void NoReplyTimesOut()
        {
            // The wait must last at least Timeout, checked in milliseconds below.
            ModbusRTU m = new ModbusRTU(new Link()) { Timeout = 100 };
            DateTime t0 = DateTime.Now;
            Assert.Equal(ModbusRTU.ERR_TIMEOUT, m.Read(1, ModbusRTU.ModbusType.V, 0, new ushort[1], 1));
            Assert.True((DateTime.Now - t0).TotalMilliseconds >= 100);
        }

        [Fact]
        public void AsciiFramesCarryLrc()
        {
            // The lambda reads reply when called, so reassigning it later changes the next answer.
            // The LRC 8F follows from 01+03+04+39+30 = 0x71.
            string reply = ":010304393000008F\r\n";
            Link link = new Link { Reply = req => System.Text.Encoding.ASCII.GetBytes(reply) };
            ModbusASCII m = new ModbusASCII(link);
            ushort[] buf = new ushort[2];
            Assert.Equal(0, m.Read(1, ModbusASCII.ModbusType.V, 0, buf, 2));
            // LRC is the two's complement of the byte sum: 01+03+00+00+00+02 = 6 gives FA.
            Assert.Equal(":010300000002FA\r\n", System.Text.Encoding.ASCII.GetString(link.Sent[0]));
            Assert.Equal(new ushort[] { 0x3930, 0 }, buf);
            // LRC 90 in place of 8F must be refused, with the same ERR_CHECK code RTU uses.
            reply = ":0103043930000090\r\n";
            Assert.Equal(ModbusRTU.ERR_CHECK, m.Read(1, ModbusASCII.ModbusType.V, 0, buf, 2));
        }
    }
}
