/*
 * Converts a set of device connection settings to a compact byte layout and parses that layout
 * back. Dump writes an 8-byte marker, then each field in a fixed order: short strings with a
 * one-byte length, ints as four BitConverter bytes, the upload point list joined by '|' with a
 * two-byte length, and two single bytes at the end. The byte[] constructor reads the fields back
 * in the same order, so any change to one order must be made to the other. The helpers share a
 * position through a ref offset, and each moves it past what it wrote or read.
 */
using System;
using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// TinyYFlink设备参数
    /// </summary>
    public class DeviceConfig
    {
        /// <summary>
        /// 查询数据是否完整，并且数据是有效性
        /// </summary>
        public bool IsConfigOK;
        /// <summary>
        /// 主机名
        /// </summary>
        public string sHostName;
        /// <summary>
        /// 端口号
        /// </summary>
        public int iPort;
        /// <summary>
        /// 项目
        /// </summary>
        public string sProjectId;
        /// <summary>
        /// 产品
        /// </summary>
        public string sProductId;
        /// <summary>
        /// 设备ID
        /// </summary>
        public string sDeviceId;
        /// <summary>
        /// 设备键
        /// </summary>
        public string sDeviceKey;
        /// <summary>
        /// 连接类型
        /// </summary>
        public int iConnType;
        /// <summary>
        /// 扫描周期
        /// </summary>
        public int iScanTime;
        /// <summary>
        /// NTP服务器地址
        /// </summary>
        public string sNtpServer;
        /// <summary>
        /// 变化上传点
        /// </summary>
        public string[] UploadIO;
        /// <summary>
        /// 变化上传时间
        /// </summary>
        public byte iChangeUpload;
        /// <summary>
        /// 系统停机重起时间
        /// </summary>
        public byte iSystemReset=1;
        /// <summary>
        /// Marker of six ASCII letters and two zero bytes. Its eight bytes are checked at the start
        /// of parsing and copied to the head of every dump.
        /// </summary>
        private byte[] Flag = new byte[] { (byte)'Y', (byte)'F', (byte)'L', (byte)'i', (byte)'n', (byte)'k', 0, 0 };

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeviceConfig()
        {

        }

        /// <summary>
        /// 构造函数，数据创建项目解析
        /// </summary>
        /// <param name="buffer"></param>
        public DeviceConfig(byte[] buffer)
        {
            // A null or too-short buffer returns at once. IsConfigOK then stays false and every
            // field keeps its default, with iSystemReset at 1.
            if(buffer==null || buffer.Length < Flag.Length)return;
            for(int i = 0; i < Flag.Length; i++)
            {
                // Any byte that differs from the marker ends parsing in the same way as an invalid
                // buffer.
                if(buffer[i] != Flag[i])
                    return;
            }
            // Fields start right after the 8-byte marker.
            int offset = 8;
            // Reading past the buffer end throws inside this block. Fields read before that point
            // keep their parsed values, and later fields keep their defaults.
            try
            {
                sHostName = Bin2Str(buffer, ref offset);
                // BitConverter uses the machine's byte order, the same order Int2Bin writes.
                iPort = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                sProjectId = Bin2Str(buffer, ref offset);
                sProductId = Bin2Str(buffer, ref offset);
                sDeviceId = Bin2Str(buffer, ref offset);
                sDeviceKey = Bin2Str(buffer, ref offset);

                iConnType = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                iScanTime = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                sNtpServer = Bin2Str(buffer, ref offset);

                string str = null;
                str = Bin2MaxStr(buffer, ref offset);
                // An empty list leaves UploadIO null rather than an empty array. For example,
                // "a|b" becomes {"a","b"}.
                if(str.Length > 0)
                {
                    UploadIO = str.Split('|');
                }
                iChangeUpload=buffer[offset++];
                iSystemReset = buffer[offset++];
            }
            catch
            {

            }
            // This line runs whenever the marker matched, whether or not the try block reached its
            // end.
            IsConfigOK = true;
        }

        /// <summary>
        /// 二进制数据输出数据
        /// </summary>
        /// <returns>转换后的数组</returns>
        public byte[] Dump()
        {
            // Fixed-size work area. Only the bytes actually written are returned at the end.
            byte[] buffer = new byte[102400];
            //标识
            Array.Copy(Flag, buffer, 8);
            int offset = 8;
            //主机名
            Str2Bin(sHostName,buffer,ref offset);

            //端口号
            Int2Bin(iPort, buffer, ref offset);

            //项目
            Str2Bin(sProjectId, buffer, ref offset);
            Str2Bin(sProductId, buffer, ref offset);
            Str2Bin(sDeviceId, buffer, ref offset);
            Str2Bin(sDeviceKey, buffer, ref offset);
            Int2Bin(iConnType, buffer, ref offset);
            Int2Bin(iScanTime ,buffer, ref offset);

            Str2Bin(sNtpServer, buffer, ref offset);

            string strUpload="";
            if(UploadIO != null&&UploadIO.Length > 0)
            {
                for(int i = 0; i < UploadIO.Length; i++)
                {
                    // A separator goes only between items, so {"a","b","c"} yields "a|b|c".
                    strUpload =strUpload+ UploadIO[i] + (i<UploadIO.Length-1? "|":"");
                }
            }

            MaxStr2Bin(strUpload, buffer, ref offset);

            //变化上传设置
            buffer[offset++] = iChangeUpload;
            buffer[offset++] = iSystemReset;

            // Trims the result to the offset reached, so the output length equals the encoded
            // size.
            byte[] dump = new byte[offset];
            Array.Copy(buffer, dump, dump.Length);
            return dump;
        }

        /// <summary>
        /// 字符串转换成二进制
        /// </summary>
        /// <param name="value">字符串</param>
        /// <param name="buffer">内存区域</param>
        /// <param name="offset">偏移量</param>
        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            // Null and empty both become a single zero byte, and Bin2Str reads that back as ""
            // rather than null.
            if(value == null|| value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] data = System.Text.Encoding.UTF8.GetBytes(value);
            // The prefix counts UTF-8 bytes, not characters. For example, "abc" is written as 03
            // 61 62 63 and the offset advances by 4.
            buffer[offset] = (byte)data.Length;
            Array.Copy(data, 0, buffer, offset + 1, data.Length);
            offset += data.Length + 1;
        }

        /// <summary>
        /// 二进制转换成字符串
        /// </summary>
        /// <param name="buffer">内存区域</param>
        /// <param name="offset">偏移量</param>
        /// <returns>转换后的字符串</returns>
        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if(buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            // Decodes exactly as many bytes as the prefix gives, starting just after the prefix.
            string str = new string(System.Text.Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return str;
        }

        /// <summary>
        /// 整型转二进制
        /// </summary>
        /// <param name="value">整型值</param>
        /// <param name="buffer">内存区</param>
        /// <param name="offset">偏移量</param>
        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // An int gives four bytes, which matches the fixed advance of 4.
            byte[] data = BitConverter.GetBytes(value);
            Array.Copy(data, 0, buffer, offset, data.Length);
            offset += 4;
        }

        /// <summary>
        /// 字符串转换成二进制（大字符串）
        /// </summary>
        /// <param name="value">字符串</param>
        /// <param name="buffer">内存区域</param>
        /// <param name="offset">偏移量</param>
        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if(value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            byte[] data = System.Text.Encoding.UTF8.GetBytes(value);
            // The length is stored low byte first. For example, 300 bytes is written as 0x2C then
            // 0x01.
            buffer[offset] = (byte)(data.Length & 0xff);
            buffer[offset+1] = (byte)((data.Length>>8) & 0xff);
            Array.Copy(data, 0, buffer, offset + 2, data.Length);
            offset += data.Length + 2;
        }

        /// <summary>
        /// 二进制转换成字符串（大字符串）
        /// </summary>
        /// <param name="buffer">内存区域</param>
        /// <param name="offset">偏移量</param>
        /// <returns>转换后的字符串</returns>
        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the two-byte length low byte first, so 0x2C, 0x01 gives 300. A zero length
            // consumes the two length bytes and yields "".
            short len = (short)(buffer[offset]|(buffer[offset+1]<<8));
            if(len == 0)
            {
                offset += 2;
                return "";
            }
            string str = new string(System.Text.Encoding.UTF8.GetChars(buffer, offset + 2, len));
            // Skips the two length bytes plus the text, which leaves the offset on iChangeUpload.
            offset += len + 2;
            return str;
        }
    }
}
