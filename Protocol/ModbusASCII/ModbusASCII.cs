using System;
using System.Text;

namespace JaldeDor.Protocol
{
    /// <summary>
    /// Modbus ASCII 主站：与 ModbusRTU 同一接口，帧为 ':' + 十六进制 + LRC + CR LF
    /// </summary>
    public class ModbusASCII : ModbusRTU
    {
        public ModbusASCII(IStreamProtocol sp)
            : base(sp)
        {
        }

        /// <summary>
        /// LRC：各字节和的补码
        /// </summary>
        public static byte LRC(byte[] data, int offset, int count)
        {
            byte sum = 0;
            for (int i = offset; i < offset + count; i++)
                sum += data[i];
            // Two's complement of the byte sum, so data plus LRC sums to 0 mod 256. Example: 01 03
            // sums to 04, and the LRC is FC.
            return (byte)-sum;
        }

        protected override int Exchange(byte[] req, byte[] reply, out int len)
        {
            StringBuilder sb = new StringBuilder(":");
            foreach (byte b in req)
                sb.Append(b.ToString("X2"));
            sb.Append(LRC(req, 0, req.Length).ToString("X2")).Append("\r\n");
            byte[] frame = Encoding.ASCII.GetBytes(sb.ToString());
            sp.DiscardInBuffer();
            sp.Send(frame, 0, frame.Length);

            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            sb.Length = 0;
            len = 0;
            int c;
            do
            {
                c = ReadByte(end);
                if (c < 0)
                    return ERR_TIMEOUT;
                // A ':' restarts collection, so noise before the last start mark is dropped.
                if (c == ':')
                    sb.Length = 0;
                else
                    sb.Append((char)c);
            } while (c != '\n');

            // Trim removes the CR and the LF, which was appended before the loop ended.
            string hex = sb.ToString().Trim();
            // Eight hex characters are the minimum: address, function, one data byte and the LRC.
            // An odd count cannot be split into byte pairs.
            if (hex.Length < 8 || hex.Length % 2 != 0)
                return ERR_FRAME;
            frame = new byte[hex.Length / 2];
            try
            {
                for (int i = 0; i < frame.Length; i++)
                    frame[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            catch (FormatException)
            {
                return ERR_FRAME;
            }
            if (LRC(frame, 0, frame.Length - 1) != frame[frame.Length - 1])
                return ERR_CHECK;
            len = frame.Length - 1;
            // len keeps the full decoded length even if the copy is truncated, so the length check
            // in Read rejects an oversized reply.
            Array.Copy(frame, reply, Math.Min(len, reply.Length));
            return 0;
        }
    }
}
