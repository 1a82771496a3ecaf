/*
 * Converts an IO controller's configuration to and from one byte packet. GetBuffer writes the
 * packet and the byte[] constructor reads it back in the same field order. The packet starts with
 * the eight UTF-8 bytes of Flag and an Int32 packet length at bytes 8–11; bytes 12–15 stay zero.
 * At byte 16 come AutoFlag and IOCount, then five strings, each led by a two-byte little-endian
 * byte count. GetIOConfigSize checks the header before any field is read, and TryBin2MaxStr
 * bounds-checks each string.
 */
using System;
using System.Text;

namespace JaldeDor
{
    /// <summary>
    /// IO控制器的配置数据
    /// </summary>
    public class IOConfig
    {
        /// <summary>
        /// GetIOConfigSize compares the UTF-8 bytes of this value, one byte at a time, against the
        /// first bytes of a buffer to accept it as a configuration packet.
        /// </summary>
        public const string Flag = "YFSTIOCG";

        public byte AutoFlag;
        public byte IOCount;
        public string IONames = "";
        public string IOTypes = "";
        public string IORWModes = "";
        public string IOValues = "";
        public string IOComments = "";

        public IOConfig() { }
        //摘要:
        //      从IO控制器读的配置信息
        //参数:
        //      buffer: 已分配的字节数组，已接收了IO控制器的配置信息
        public IOConfig(byte[] buffer)
        {
            // Needs a matching flag, a positive length field and at least 18 bytes so that bytes
            // 16 and 17 exist; otherwise every field keeps its default.
            if (GetIOConfigSize(buffer) <= 0 || buffer.Length < 18) return;
            int offset = 16;
            AutoFlag = buffer[offset++];
            IOCount = buffer[offset++];
            string value;
            // Strings are read in the order GetBuffer writes them. The first one that fails its
            // bounds check stops parsing: earlier fields keep their values and the rest stay
            // empty.
            if (!TryBin2MaxStr(buffer, ref offset, out value)) return;
            IONames = value;
            if (!TryBin2MaxStr(buffer, ref offset, out value)) return;
            IOTypes = value;
            if (!TryBin2MaxStr(buffer, ref offset, out value)) return;
            IORWModes = value;
            if (!TryBin2MaxStr(buffer, ref offset, out value)) return;
            IOValues = value;
            if (!TryBin2MaxStr(buffer, ref offset, out value)) return;
            IOComments = value;
        }

        private static bool TryBin2MaxStr(byte[] buffer, ref int offset, out string value)
        {
            value = "";
            // At least two bytes must remain for the length prefix.
            if (offset < 0 || offset > buffer.Length - 2) return false;
            int n = buffer[offset] | buffer[offset + 1] << 8;
            // For example, with a 30-byte buffer and offset 18, the stored length may be at most
            // 10.
            if (n > buffer.Length - offset - 2) return false;
            value = Bin2MaxStr(buffer, ref offset);
            return true;
        }
        /// <summary>
        /// 检测设备配置的长度并判断是否为有效数据
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns>> 0时表示有效数且为数据长度，=0时为无效数据，< 0表示buffer无效</returns>
        public int GetIOConfigSize(byte[] buffer)
        {
            // Returns -1 for null or when the 16-byte header is missing, and 0 when the flag
            // differs. Otherwise it returns the Int32 at bytes 8–11 in machine byte order, which
            // GetBuffer sets to the total packet length.
            if (buffer == null || buffer.Length < 16) return -1;
            byte[] bytes = Encoding.UTF8.GetBytes(Flag);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] != buffer[i]) return 0;
            }
            return BitConverter.ToInt32(buffer, 8);
        }
        /// <summary>
        /// 取得设备配置
        /// </summary>
        /// <returns>IO控制器的配置信息</returns>
        public byte[] GetBuffer()
        {
            // The 28 extra bytes are the 16-byte header, AutoFlag, IOCount and five two-byte
            // prefixes, so with all strings empty the packet is exactly 28 bytes.
            int offset = 0;
            // Scratch area sized for the header and all strings.
            byte[] buffer = new byte[28 + Encoding.UTF8.GetByteCount(IONames ?? "") + Encoding.UTF8.GetByteCount(IOTypes ?? "")
                + Encoding.UTF8.GetByteCount(IORWModes ?? "") + Encoding.UTF8.GetByteCount(IOValues ?? "")
                + Encoding.UTF8.GetByteCount(IOComments ?? "")];
            byte[] bytes = Encoding.UTF8.GetBytes(Flag);

            Array.Copy(bytes, buffer, bytes.Length);
            // The length field is left zero here and patched in at the end, once the final size is
            // known.
            offset += 16; //包标识8 + 数据长度4 + CRC32 4 占位

            buffer[offset++] = AutoFlag;
            buffer[offset++] = IOCount;

            MaxStr2Bin(IONames, buffer, ref offset);
            MaxStr2Bin(IOTypes, buffer, ref offset);
            MaxStr2Bin(IORWModes, buffer, ref offset);
            MaxStr2Bin(IOValues, buffer, ref offset);
            MaxStr2Bin(IOComments, buffer, ref offset);

            // Trims the scratch array to the bytes actually written; offset is then the total
            // length, stored at byte 8 so GetIOConfigSize returns it.
            byte[] bb = new byte[offset];
            Array.Copy(buffer, bb, offset);
            Array.Copy(BitConverter.GetBytes(offset), 0, bb, 8, 4);
            return bb;
        }
        //摘要：
        //      将 value 写入 buffer 的 offset 位置
        //参数:
        //      value: 要写入的值
        //      buffer: 写入缓冲区
        //      offset: 写入的起始位置, 并且自动进位(+= 写入的字节数offset有效)
        public static void Str2Bin(String value, byte[] buffer, ref int offset)
        {
            // A null or empty string becomes a single zero byte, which Bin2Str reads back as "".
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] ba = Encoding.UTF8.GetBytes(value);
            // The prefix holds the UTF-8 byte count, not the character count, cast to one byte.
            buffer[offset] = (byte)ba.Length;
            Array.Copy(ba, 0, buffer, offset + 1, ba.Length);
            offset += (ba.Length + 1);
        }
        //摘要:
        //      从 buffer 的 offset 位置读取字符串
        //参数:
        //      buffer: 要读取的缓冲区
        //      offset: 要读取的偏移位置, 并且自动进位(+= 写入的字节数offset有效)
        //返回值:
        //      从缓冲区读取的字符串
        public static String Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset += 1;
                return "";
            }
            // Decodes as many bytes as the prefix says, starting just after it; offset then moves
            // past the prefix and the text.
            String value = new String(Encoding.UTF8.GetChars(buffer, offset + 1, (int)buffer[offset]));
            offset += (buffer[offset] + 1);
            return value;
        }
        //摘要:
        //      将 value 写入 buffer 的 offset 位置
        //参数:
        //      value: 要写入的值
        //      buffer: 写入缓冲区
        //      offset: 写入的起始位置, 并且自动进位(+= 写入的字节数offset有效)
        public static void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // BitConverter gives four bytes in machine byte order.
            byte[] ba = BitConverter.GetBytes(value);
            Array.Copy(ba, 0, buffer, offset, ba.Length);
            offset += 4;
        }
        //摘要：
        //      将 value 写入 buffer 的 offset 位置
        //参数:
        //      value: 要写入的值
        //      buffer: 写入缓冲区
        //      offset: 写入的起始位置, 并且自动进位(+= 写入的字节数offset有效)
        public static void MaxStr2Bin(String value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            byte[] ba = Encoding.UTF8.GetBytes(value);
            // The low byte comes first; for example, a 300-byte string gets the prefix 0x2C 0x01.
            buffer[offset] = (byte)(ba.Length & 0xFF);
            buffer[offset + 1] = (byte)((ba.Length >> 8) & 0xFF);
            Array.Copy(ba, 0, buffer, offset + 2, ba.Length);
            offset += (ba.Length + 2);
        }
        //摘要:
        //      从 buffer 的 offset 位置读取字符串
        //参数:
        //      buffer: 要读取的缓冲区
        //      offset: 要读取的偏移位置, 并且自动进位(+= 写入的字节数offset有效)
        //返回值:
        //      从缓冲区读取的字符串
        public static String Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the little-endian length. A zero length consumes only the two prefix bytes;
            // the constructor checks bounds through TryBin2MaxStr before calling this.
            int n = buffer[offset] | buffer[offset + 1] << 8;
            if (n == 0)
            {
                offset += 2;
                return "";
            }
            String value = new String(Encoding.UTF8.GetChars(buffer, offset + 2, (int)n));
            offset += (n + 2);
            return value;
        }

    }
}
