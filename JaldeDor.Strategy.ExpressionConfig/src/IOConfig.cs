/*
 * Converts an IO configuration record to and from a byte array. The record has a 16-byte header
 * that starts with the Flag text and holds the total length, then AutoFlag and IOCount, then five
 * UTF-8 strings, each with a two-byte little-endian length. GetBuffer writes the record and the
 * byte[] constructor reads it back in the same field order, so the two must change together. The
 * static helpers advance offset past each value they read or write, so calls can be chained.
 * Str2Bin and Bin2Str use a one-byte length prefix instead and are also called by ParameterConfig.
 */
using System;
using System.Text;
namespace JaldeDor
{
    public class IOConfig
    {
        //主要用于识别配置数据是新的格式还是老格式
        public const string Flag = "YFSTIOCG";
        //DLT645自动换算标志 1为自动换算
        public byte AutoFlag = 0;
        //IO数量
        public byte IOCount = 0;
        //IO名称
        public string IONames = "";
        //IO类型
        public string IOTypes = "";
        //IO读写模式
        public string IORWModes = "";
        //IO值
        public string IOValues = "";
        //IO备注信息
        public string IOComments = "";

        public IOConfig()
        {
        }
        /// <summary>
        /// If the header check gives 0 or -1, every field keeps its default, so a buffer without
        /// the Flag prefix yields an empty config rather than an error; the stored length is only
        /// checked to be positive.
        /// </summary>
        public IOConfig(byte[] buffer)
        {
            int iLen = GetIOConfigSize(buffer);
            if (iLen <= 0) return;          
            int offset = 16;//去掉起始8 个字节为固定编码+4字节长度+4 字节回留
            AutoFlag = buffer[offset++];
            IOCount = buffer[offset++];
            // The five strings must be read in the order GetBuffer writes them, because each read
            // starts where the previous one ended.
            IONames = Bin2MaxStr(buffer, ref offset);
            IOTypes = Bin2MaxStr(buffer, ref offset);
            IORWModes = Bin2MaxStr(buffer, ref offset);
            IOValues = Bin2MaxStr(buffer, ref offset);
            IOComments = Bin2MaxStr(buffer, ref offset);
        }
        /// <summary>
        /// 从配置数据头部读取长度
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns>出错返回 -1</returns>
        public int GetIOConfigSize(byte[] buffer)
        {
            // Sixteen bytes is the fixed header size, so a shorter buffer cannot hold the flag and
            // the length.
            if (buffer == null || buffer.Length < 16)
                return -1;
            byte[] temp = System.Text.Encoding.UTF8.GetBytes(Flag);
            for (int i = 0; i < temp.Length; i++)
            {
                if (temp[i] != buffer[i])
                {
                    //兼容老版本 如果标志不匹配直接返回长度为0 
                    return 0;
                }
            }
            // Bytes 8-11 hold the total record length that GetBuffer writes, read in the machine's
            // byte order.
            return BitConverter.ToInt32(buffer, 8);
        }
        public byte[] GetBuffer()
        {
            // 28 is the 16-byte header, plus AutoFlag and IOCount, plus five two-byte length
            // prefixes; when all strings are empty the record is exactly 28 bytes.
            int offset = 0;
            // Scratch buffer sized for the header and all strings. The result is trimmed to the bytes actually written.
            byte[] buffer = new byte[28 + Encoding.UTF8.GetByteCount(IONames ?? "") + Encoding.UTF8.GetByteCount(IOTypes ?? "")
                + Encoding.UTF8.GetByteCount(IORWModes ?? "") + Encoding.UTF8.GetByteCount(IOValues ?? "")
                + Encoding.UTF8.GetByteCount(IOComments ?? "")];
            byte[] temp = System.Text.Encoding.UTF8.GetBytes(Flag);
            Array.Copy(temp, buffer, temp.Length);
            // Skips the length and reserved bytes, because the length is only known after every
            // string has been written.
            offset += 16;
            buffer[offset++] = AutoFlag;
            buffer[offset++] = IOCount;
            MaxStr2Bin(IONames, buffer, ref offset);
            MaxStr2Bin(IOTypes, buffer, ref offset);
            MaxStr2Bin(IORWModes, buffer, ref offset);
            MaxStr2Bin(IOValues, buffer, ref offset);
            MaxStr2Bin(IOComments, buffer, ref offset);
            byte[] retData = new byte[offset];
            Array.Copy(buffer, retData, offset);
            // Stores the final size in bytes 8-11, where GetIOConfigSize reads it; for example,
            // IONames "ab" with all other strings empty gives 28 + 2 = 30.
            Array.Copy(BitConverter.GetBytes(offset), 0, retData, 8, 4);
            return retData;
        }

        /// <summary>
        /// 将字符串转换为可变长度的blob数据，长度不能超过255
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        public static void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            // Null and empty both encode as a single zero byte, so both read back as an empty
            // string.
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] temp = System.Text.Encoding.UTF8.GetBytes(value);
            // A one-byte length prefix is followed by the UTF-8 bytes; "abc" becomes 03 61 62 63
            // and offset advances by 4.
            buffer[offset] = (byte)temp.Length;
            Array.Copy(temp, 0, buffer, offset + 1, temp.Length);
            offset = offset + temp.Length + 1;
        }
        /// <summary>
        /// 将blob数据转换为字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            // The prefix counts UTF-8 bytes, not characters, so multibyte text reads back as it
            // was written.
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset = offset + buffer[offset] + 1;
            return value;
        }
        /// <summary>
        /// 将一个整形数据写入bin数组
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        public static void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // BitConverter uses the machine's byte order, which matches Bin2Int on the same
            // platform.
            byte[] temp = BitConverter.GetBytes(value);
            Array.Copy(temp, 0, buffer, offset, temp.Length);
            offset = offset + 4;
        }
        /// <summary>
        /// 从bin数据中转换出整形值
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static int Bin2Int(byte[] buffer, ref int offset)
        {
            int value = BitConverter.ToInt32(buffer, offset);
            offset = offset + 4;
            return value;
        }
        /// <summary>
        /// 将字符串转换为可变长度的blob数据，长度不能超过65535
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        public static void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            byte[] temp = System.Text.Encoding.UTF8.GetBytes(value);
            // The length is stored low byte first, so a 300-byte string gets the prefix 2C 01.
            buffer[offset] = (byte)(temp.Length & 0xFF);
            buffer[offset + 1] = (byte)((temp.Length >> 8) & 0xFF);
            Array.Copy(temp, 0, buffer, offset + 2, temp.Length);
            offset = offset + temp.Length + 2;
        }
        /// <summary>
        /// 将blob数据转换为字符串
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the little-endian length that MaxStr2Bin wrote.
            short len = (short)(buffer[offset] | ((buffer[offset + 1]) << 8));
            if (len == 0)
            {
                offset += 2;
                return "";
            }
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 2, len));
            offset = offset + len + 2;
            return value;
        }
    }
}
