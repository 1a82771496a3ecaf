/*
 * Converts an I/O configuration section between its fields and a byte layout. The layout is an
 * 8-byte UTF-8 marker, a 32-bit total length at byte 8 and four zero bytes, then AutoFlag, IOCount
 * and five strings, each with a 16-bit little-endian length prefix. GetBuffer writes that layout,
 * and the buffer constructor reads it back once GetIOConfigSize has accepted the marker. The
 * static helpers take the offset by reference, so each call starts where the previous one ended,
 * and ParameterConfig reuses them for its own layout.
 */
using System;
using System.Text;

namespace JaldeDor
{
    /// <summary>
    /// 变量配置参数段的类型 转换
    /// </summary>
    public class IOConfig
    {
        /// <summary>
        /// IO信息描述结构的标识
        /// </summary>
        public const string Flag = "YFSTIOCG";
        /// <summary>
        /// I/O 自动上传 标识( TRUE / FALSE)
        /// </summary>
        public byte AutoFlag;
        /// <summary>
        /// I/O 数量
        /// </summary>
        public byte IOCount = 0;
        /// <summary>
        /// I/O 名称 串
        /// </summary>
        public string IONames = "";
        /// <summary>
        /// I/O 类型 串
        /// </summary>
        public string IOTypes = "";
        /// <summary>
        /// 读写模式 串
        /// </summary>
        public string IORWModes = "";
        /// <summary>
        /// 设定值
        /// </summary>
        public string IOValues = "";
        /// <summary>
        /// 描述 串
        /// </summary>
        public string IOComments = "";

        /// <summary>
        /// 变量配置参数段的类型 转换类
        /// </summary>
        public IOConfig()
        { }
        /// <summary>
        /// 用缓冲区初使化变量配置参数段的类型 转换类
        /// </summary>
        /// <param name="buffer"></param>
        public IOConfig(byte[] buffer)
        {
            // A missing or short buffer (-1) or a wrong marker (0) leaves every field at its
            // default. Past this check the stored size is not used again, and reading follows the
            // length prefixes from byte 16.
            if (GetIOConfigSize(buffer) <= 0) return;
            int offset = 16;
            AutoFlag = buffer[offset++];
            IOCount = buffer[offset++];
            IONames = Bin2MaxStr(buffer, ref offset);
            IOTypes = Bin2MaxStr(buffer, ref offset);
            IORWModes = Bin2MaxStr(buffer, ref offset);
            IOValues = Bin2MaxStr(buffer, ref offset);
            IOComments = Bin2MaxStr(buffer, ref offset);
        }
        /// <summary>
        /// 获取IOConfig的大小，不满足条件，返回零
        /// 如输入的缓存区不存在或其大小小于16，则返回-1表示错误
        /// 如标记不是IO配置的标记，返回0表示错误
        /// 如标记正确，返回IOConfig的大小
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public int GetIOConfigSize(byte[] buffer)
        {
			// The 16-byte minimum covers the marker and the length slot, so the marker comparison
			// and the Int32 read at byte 8 stay inside the array.
			if (buffer == null || buffer.Length < 16)return -1;
            byte[] FlagBuf = Encoding.UTF8.GetBytes(Flag);
            for (int i = 0; i < FlagBuf.Length; i++)
            {
                if (FlagBuf[i] != buffer[i]) return 0;
            }
            // Returns the length that GetBuffer stored, read in machine byte order through
            // BitConverter; it is not compared with buffer.Length.
            return BitConverter.ToInt32(buffer, 8);
        }

        /// <summary>
        /// Serializes the fields, then stamps the byte count into bytes 8-11. The scratch size, 28
        /// plus the UTF-8 bytes of the five strings, equals what the writes consume. Example:
        /// IONames "AB" with the other strings empty gives 30 bytes, and offset goes 16, 18, 22,
        /// 24, 26, 28, 30.
        /// </summary>
        public byte[] GetBuffer()
        {
            int offset = 0;
            // The scratch buffer is sized for the header, two bytes and five length-prefixed
            // strings.
            byte[] buffer = new byte[28 + Encoding.UTF8.GetByteCount(IONames ?? "") + Encoding.UTF8.GetByteCount(IOTypes ?? "")
                + Encoding.UTF8.GetByteCount(IORWModes ?? "") + Encoding.UTF8.GetByteCount(IOValues ?? "")
                + Encoding.UTF8.GetByteCount(IOComments ?? "")];
            byte[] FlagBuf = Encoding.UTF8.GetBytes(Flag);
            Array.Copy(FlagBuf, buffer, FlagBuf.Length);
            // Bytes 8-15 stay zero here; bytes 8-11 are filled only once the final length is
            // known.
            offset += 16;
            //---------------
            buffer[offset++] = AutoFlag;
            buffer[offset++] = IOCount;
            MaxStr2Bin(IONames, buffer, ref offset);
            MaxStr2Bin(IOTypes, buffer, ref offset);
            MaxStr2Bin(IORWModes, buffer, ref offset);
            MaxStr2Bin(IOValues, buffer, ref offset);
            MaxStr2Bin(IOComments, buffer, ref offset);
            //--取有效长度
            byte[] IOConfBuf = new Byte[offset];
            Array.Copy(buffer, IOConfBuf, offset);
            // Writing the length last makes GetIOConfigSize on the returned array give that
            // array's own length.
            Array.Copy(BitConverter.GetBytes(offset), 0, IOConfBuf, 8, 4);
            return IOConfBuf;
        }
        /// <summary>
        /// 将字符串转用byte数组表示，存储到buffer中,前1个BYTE表示长度
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        public static void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            // Null and empty both encode as a single zero length byte, so Bin2Str returns "" for
            // either.
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            // The prefix counts UTF-8 bytes, not characters, so a string of multi-byte characters
            // has a prefix larger than its Length.
            buffer[offset] = (byte)(bytes.Length);
            Array.Copy(bytes, 0, buffer, offset + 1, bytes.Length);
            offset = offset + bytes.Length + 1;
        }
        public static string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            // Example: bytes 3, 'a', 'b', 'c' at offset decode to "abc", and offset then moves by
            // 4.
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return value;
        }
        /// <summary>
        /// 将整形值转换成byte数组 Value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        public static void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // BitConverter uses machine byte order, and Bin2Int reads the same way, so the pair
            // round-trips on one machine.
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, offset, bytes.Length);
            offset += 4;
        }
        public static int Bin2Int(byte[] buffer, ref int offset)
        {
            int value = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            return value;
        }
        /// <summary>
        /// Works like Str2Bin but with a two-byte little-endian length, so strings longer than 255
        /// UTF-8 bytes keep their full length. Null or empty writes two zero bytes.
        /// </summary>
        public static void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)(bytes.Length & 0xFF);//低有效字节
            buffer[offset + 1] = (byte)((bytes.Length >> 8) & 0xFF);//高有效字节
            Array.Copy(bytes, 0, buffer, offset + 2, bytes.Length);
            offset = offset + bytes.Length + 2;
        }
        public static string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the length low byte first, matching MaxStr2Bin; for example, bytes 0x2C,
            // 0x01 give 300.
            Int16 Length = (Int16)(buffer[offset] | (buffer[offset + 1] << 8));
            if (Length == 0)
            {
                offset += 2;
                return "";
            }
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 2, Length));
            offset += Length + 2;
            return value;
        }

    }
}
