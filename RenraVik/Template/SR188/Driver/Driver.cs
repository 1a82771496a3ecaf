using System;
using System.Threading;
using JaldeDor;

namespace #DriverName#
{
    /// <summary>
    /// $DriverName$: CJ/T188 meter driver of $ValueCount$ values, made by the RenraVik CJ/T188 wizard.
    /// </summary>
    public class Driver : IDriver
    {
        public string Name = "$DriverName$";

        public DriverInfo GetDriverInfo()
        {
            DriverInfo di = new DriverInfo();
            di.Name = Name;
            return di;
        }

        public int OnLoad(Device dv, IOperate op, object arg)
        {
            dv.Tag = new SR118(dv, op);
            return 0;
        }

        public int OnRun(Device dv, IOperate op, object arg)
        {
            SR118 sr118 = (SR118)dv.Tag;
            int ReturnValue = 0;
            float flow;
            // One broadcast read per run; every item uses the same flow value.
            bool read = sr118.Read(SR118.MeterAddr.BroadcastAddress, out flow) == 0;
            foreach (IOItem item in dv.IOItems)
            {
                string rwFlag = op.IOReadEx(item.Name + ".RWFlag");
                #CommandLine001#
                // Items are written only when flagged "R" and the read succeeded.
                if (rwFlag == "R" && read)
                {
                    if (item.Param[0] == 0)
                    {
                        op.IOWrite(item.Name, GetFloat(flow));
                    }
                    #CommandLine002#
                }
            }
            // -1 reports a failed read even though the items were left unchanged.
            return read ? ReturnValue : -1;
        }

        public int OnUnload(Device dv, IOperate op, object arg)
        {
            return 0;
        }

        string GetFloat(float value)
        {
            string tmp = value.ToString("F5");
            int len = tmp.Length - 1;
            for (int i = 0; i < 3; i++)
            {
                if (tmp[len - i] != '0' && tmp[len - i] != '9')
                    return value.ToString("F" + (5 - i));
            }
            for (int i = 3; i < 5; i++)
            {
                if (tmp[len - i] != '0')
                    return value.ToString("F" + (5 - i));
            }
            return value.ToString("F0");
        }
    }

    /// <summary>
    /// CJ/T188 master over the device channel: frame 68 T A0..A6 C L DATA CS 16.
    /// </summary>
    public class SR118
    {
        public enum ControlType { Open, Close, NotDieValve }

        public class MeterAddr
        {
            /// <summary>
            /// Seven bytes fill address fields A0..A6.
            /// </summary>
            public static readonly byte[] BroadcastAddress = { 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA };
        }

        /// <summary>Valve state of the last read: "0" open, "1" closed, "3" fault.</summary>
        public string State = "";

        private Device dv;
        private IOperate op;
        private byte ser;

        public SR118(Device dv, IOperate op)
        {
            this.dv = dv;
            this.op = op;
        }

        /// <summary>Reads the current accumulated flow (DI 901F); 0 or -1.</summary>
        public int Read(byte[] addr, out float flow)
        {
            flow = 0;
            // The DI is sent low byte first, then the serial number.
            byte[] data = Request(addr, 0x01, new byte[] { 0x1F, 0x90, ser });
            if (data == null || data.Length < 8)
                return -1;
            // Four BCD bytes with the last byte most significant, divided by 100. Example: 56 34
            // 12 00 → 123456 → 1234.56.
            flow = Bcd(data, 3, 4) / 100.0f;
            // The status byte sits at offset 20; only its low two bits are kept.
            if (data.Length >= 22)
                State = (data[20] & 0x03).ToString();
            return 0;
        }

        /// <summary>Opens or closes the valve (DI A017); 0 or -1.</summary>
        public int Control(byte[] addr, ControlType type)
        {
            // Any type other than Open or Close sends 0xAA.
            byte cmd = type == ControlType.Open ? (byte)0x55 : type == ControlType.Close ? (byte)0x99 : (byte)0xAA;
            return Request(addr, 0x04, new byte[] { 0x17, 0xA0, ser, cmd }) == null ? -1 : 0;
        }

        private byte[] Request(byte[] addr, byte ctrl, byte[] data)
        {
            // 13 fixed bytes: 68, T, seven address bytes, C, L, CS and 16.
            byte[] frame = new byte[13 + data.Length];
            frame[0] = 0x68;
            frame[1] = 0x10;
            Array.Copy(addr, 0, frame, 2, 7);
            frame[9] = ctrl;
            frame[10] = (byte)data.Length;
            Array.Copy(data, 0, frame, 11, data.Length);
            // Byte sum mod 256 from 0x68 through the end of data.
            frame[11 + data.Length] = Sum(frame, 0, 11 + data.Length);
            frame[12 + data.Length] = 0x16;
            // The byte wraps from 255 to 0; the next request carries the new value.
            ser++;
            // Cleared before sending so leftover bytes are not parsed as the answer.
            op.ClearAcceptBuffer(dv);
            op.Send(dv, frame, 0, frame.Length);

            byte[] buffer = new byte[256];
            int count = 0;
            // Polls every 20 ms for about Overtime + 100 ms.
            for (int t = 0; t < dv.Overtime + 100; t += 20)
            {
                Thread.Sleep(20);
                int size = op.AcceptSize(dv);
                // The buffer stops growing at 256 bytes; later data is left unread.
                if (size > 0 && count < buffer.Length)
                    count += op.Accept(dv, buffer, count, Math.Min(size, buffer.Length - count));
                // Bytes before the first 0x68 are skipped on each pass.
                int start = Array.IndexOf(buffer, (byte)0x68, 0, count);
                if (start < 0 || count - start < 13)
                    continue;
                int len = buffer[start + 10];
                if (count - start < 13 + len)
                    continue;
                // A complete frame with the wrong control echo, end byte or sum fails at once
                // instead of waiting longer.
                if (buffer[start + 9] != (ctrl | 0x80) || buffer[start + 12 + len] != 0x16 || buffer[start + 11 + len] != Sum(buffer, start, 11 + len))
                    return null;
                byte[] answer = new byte[len];
                Array.Copy(buffer, start + 11, answer, 0, len);
                return answer;
            }
            return null;
        }

        private static byte Sum(byte[] b, int offset, int count)
        {
            int s = 0;
            for (int i = 0; i < count; i++)
                s += b[offset + i];
            return (byte)s;
        }

        private static long Bcd(byte[] b, int offset, int count)
        {
            long v = 0;
            // Starts from the highest-index byte, so the last byte gives the most significant
            // digits.
            for (int i = count - 1; i >= 0; i--)
                v = v * 100 + (b[offset + i] >> 4) * 10 + (b[offset + i] & 0x0F);
            return v;
        }
    }
}
