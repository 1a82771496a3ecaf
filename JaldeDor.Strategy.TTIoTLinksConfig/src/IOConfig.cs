/*
 * Packs a device's I/O channel description into a binary block and reads it back. The block has a
 * 16-byte header: the eight ASCII bytes of Flag, a 4-byte total size at offset 8, and four bytes
 * GetBuffer leaves zero. After the header come AutoFlag, IOCount and five strings, each with a
 * two-byte length. GetIOConfigSize checks the header, the byte[] constructor parses what follows,
 * and GetBuffer builds the block and writes the size last. The static helpers advance a caller's
 * ref offset in the same way as the private ones in DeviceConfig.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace JaldeDor
{
    public class IOConfig
    {
        public const string Flag = "YFSTIOCG";

        public byte AutoFlag = 0; // 全通道配置时，此项为1，自行配置时，此项为0，命令下发命令为1
        public byte IOCount = 0;
        public string IONames = "";
        public string IOTypes = "";
        public string IORWModes = "";
        public string IOValues = "";
        public string IOComments = "";

        public IOConfig() { }

        public IOConfig(byte[] buffer)
        {
            // Results of -1 (null or under 16 bytes) and 0 (wrong flag) leave all fields at their
            // defaults; a positive stored size is not otherwise used while parsing.
            if (GetIOConfigSize(buffer) <= 0)
                return;

            // Skips the 16-byte header.
            int offset = 16;
            AutoFlag = buffer[offset++];
            IOCount = buffer[offset++];
            IONames = Bin2MaxStr(buffer, ref offset);
            IOTypes = Bin2MaxStr(buffer, ref offset);
            IORWModes = Bin2MaxStr(buffer, ref offset);
            IOValues = Bin2MaxStr(buffer, ref offset);
            IOComments = Bin2MaxStr(buffer, ref offset);
        }

        public int GetIOConfigSize(byte[] buffer)
        {
            // Returns -1 for missing or short input, 0 when the first eight bytes do not match
            // Flag, and otherwise the size stored at bytes 8 to 11.
            if (buffer == null || buffer.Length < 16)
                return -1;

            byte[] s = Encoding.UTF8.GetBytes(Flag);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != buffer[i])
                    return 0;
            }

            return BitConverter.ToInt32(buffer, 8);
        }

        public byte[] GetBuffer()  
        { 
            // The fixed 28 is the 16-byte header, plus one byte each for AutoFlag and IOCount,
            // plus two length bytes for each of the five strings: 16 + 2 + 10.
            int size = 0;
            // Scratch buffer sized for the header and all strings.
            byte[] buffer = new byte[28 + Encoding.UTF8.GetByteCount(IONames ?? "") + Encoding.UTF8.GetByteCount(IOTypes ?? "")
                + Encoding.UTF8.GetByteCount(IORWModes ?? "") + Encoding.UTF8.GetByteCount(IOValues ?? "")
                + Encoding.UTF8.GetByteCount(IOComments ?? "")];

            byte[] f = Encoding.UTF8.GetBytes(Flag);
            Array.Copy(f, buffer, f.Length);
            // Leaves bytes 8 to 15 zero for now; the size is filled in once the block is complete.
            size += 16;
            buffer[size++] = AutoFlag;
            buffer[size++] = IOCount;
            MaxStr2Bin(IONames, buffer, ref size);
            MaxStr2Bin(IOTypes, buffer, ref size);
            MaxStr2Bin(IORWModes, buffer, ref size);
            MaxStr2Bin(IOValues, buffer, ref size);
            MaxStr2Bin(IOComments, buffer, ref size);

            byte[] buf = new byte[size];
            Array.Copy(buffer, buf, size);
            // The total is known only after every string is written, so it is patched into bytes 8
            // to 11 of the trimmed copy.
            byte[] sb = BitConverter.GetBytes(size);
            Array.Copy(sb, 0, buf, 8, 4);

            return buf;
        }

        public static void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }

            byte[] data = Encoding.UTF8.GetBytes(value);
            // Writes a one-byte prefix holding the UTF-8 byte count, then the data; a null or
            // empty string becomes a single zero byte.
            buffer[offset] = (byte)data.Length;
            Array.Copy(data, 0, buffer, offset + 1, data.Length);
            offset += data.Length + 1;
        }

        public static string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }

            string s = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return s;
        }

        public static void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            byte[] data = BitConverter.GetBytes(value);
            Array.Copy(data, 0, buffer, offset, data.Length);
            offset += 4;
        }

        /// <summary>
        /// Counterpart of Int2Bin: reads four bytes at offset in BitConverter's machine order and
        /// advances by four.
        /// </summary>
        public static int Bin2Int(byte[] buffer, ref int offset)
        {
            int v = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            return v;
        }

        public static void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }

            byte[] data = Encoding.UTF8.GetBytes(value);
            buffer[offset + 0] = (byte)(data.Length & 0xFF);
            buffer[offset + 1] = (byte)((data.Length >> 8) & 0xFF);
            Array.Copy(data, 0, buffer, offset + 2, data.Length);
            offset += data.Length + 2;
        }

        public static string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Combines the two length bytes low byte first; 0x2C,0x01 gives 300, and the offset
            // then moves past both length bytes and the 300 data bytes.
            int len = (buffer[offset] | ((buffer[offset + 1] & 0xFF) << 8));
            if (len == 0x00)
            {
                offset += 2;
                return "";
            }

            string s = new string(Encoding.UTF8.GetChars(buffer, offset + 2, (short)len));
            offset += len + 2;
            return s;
        }
    }
}
