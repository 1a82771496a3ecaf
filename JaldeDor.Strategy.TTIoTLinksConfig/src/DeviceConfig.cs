/*
 * Converts a device's connection and upload settings to and from a compact binary record. The
 * record starts with the 8-byte Flag, then holds fields in a fixed order: UTF-8 strings with
 * one-byte lengths, 4-byte integers from BitConverter, two '|'-joined name lists with two-byte
 * lengths, and single bytes. Dump writes that order and the byte[] constructor reads it back, so
 * both must change together. Each private helper advances a shared ref offset past what it
 * handled. IsConfigOK tells a caller whether the buffer carried the marker.
 */
using System;
using System.Text;

namespace JaldeDor
{
    public class DeviceConfig
    {
        // Flag
        private byte[] Flag = new byte[] { (byte)'Y', (byte)'F', (byte)'I', (byte)'o', (byte)'T', 0, 0, 0 };
        /// <summary>
        /// Stays false when the buffer is null, shorter than the marker, or starts with other
        /// bytes; in those cases every field keeps its initializer.
        /// </summary>
        public bool   IsConfigOK;

        public string sHostName;		  // 主机
        public int    iPort;			  // 端口
        public string sProductId;		  // 产品号
        public string sDeviceId;		  // 设备号
        public string sUserName;		  // 用户名
        public string sPassword;		  // 密码
        public int    iScanTime;          // 扫描间隔
        public string sNtpServer;         // NTP服务器

        public string[] UploadIO;           // 上送变化的通道名称
        public string[] SubDevice;          // 子设备名称列表
        public byte   iChangeUpload;      // 仅变值上送
        public string IoTScrEmail = "IoTScrEmail"; // E-mail服务器
        public byte   IoTScrEmailSize;    // E-mail服务器端口
        public string IoTObjEmail = "IoTObjEmail"; // 报警收件人邮箱
        public byte   iForceEthernet;     // 强制使用以太网 
        public byte iSystemReset = 1;         // 系统复位控制
        /// <summary>
        /// Not part of the binary record: neither Dump nor the parsing constructor reads or writes
        /// it.
        /// </summary>
        public bool[] SubDevice_Online; // 子设备连接状态

        /// <summary>
        /// 空的设备配置
        /// </summary>
        public DeviceConfig() { }

        /// <summary>
        /// 从二进制数据中解析设备配置
        /// </summary>
        public DeviceConfig(byte[] buffer)
        {
            // A null or too-short buffer returns early, before the marker loop could index past
            // its end.
            if (buffer == null || buffer.Length < Flag.Length)
                return;

            // 检查标志
            for (int i = 0; i < Flag.Length; i++)
            {
                if (buffer[i] != Flag[i])
                   return;
            }

            // Fields begin right after the eight marker bytes.
            int offset = 8;
            try
            {
                // Each read must follow the same order as the writes in Dump, since nothing in the
                // record labels a field.
                sHostName = Bin2Str(buffer, ref offset);
                iPort = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sProductId = Bin2Str(buffer, ref offset);
                sDeviceId = Bin2Str(buffer, ref offset);
                sUserName = Bin2Str(buffer, ref offset);
                sPassword = Bin2Str(buffer, ref offset);
                iScanTime = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sNtpServer = Bin2Str(buffer, ref offset);

                string str = null;
                str = Bin2MaxStr(buffer, ref offset);
                // An empty list decodes to length zero and leaves the array null rather than
                // empty; Dump writes null and empty arrays the same way, so a round trip keeps the
                // field null.
                if (str.Length > 0)
                {
                    UploadIO = str.Split('|');
                }
                str = Bin2MaxStr(buffer, ref offset);
                if (str.Length > 0)
                {
                    SubDevice = str.Split('|');
                }
                iChangeUpload = buffer[offset++];
                IoTScrEmail = Bin2Str(buffer, ref offset);
                IoTScrEmailSize = buffer[offset++];
                IoTObjEmail = Bin2Str(buffer, ref offset);
                iForceEthernet = buffer[offset++];
                iSystemReset = buffer[offset++];
            }
            catch { }

            IsConfigOK = true;
        }

        /// <summary>
        /// 导出数据为二进制流
        /// </summary>
        public byte[] Dump()
        {
            // Scratch space of 100 KB; only the first offset bytes are returned.
            byte[] buffer = new byte[1024 * 100];

            // 标志
            Array.Copy(Flag, buffer, 8);

            int offset = 8;
            Str2Bin(sHostName, buffer, ref offset);
            Int2Bin(iPort, buffer, ref offset);
            Str2Bin(sProductId, buffer, ref offset);
            Str2Bin(sDeviceId, buffer, ref offset);
            Str2Bin(sUserName, buffer, ref offset);
            Str2Bin(sPassword, buffer, ref offset);
            Int2Bin(iScanTime, buffer, ref offset);
            Str2Bin(sNtpServer, buffer, ref offset);

            string str = "";
            // Joins the names with '|' and no trailing separator, e.g. {"A1","B2"} becomes
            // "A1|B2", which the constructor splits back apart.
            if (UploadIO != null && UploadIO.Length > 0)
            {
                for (int i = 0; i < UploadIO.Length; i++)
                    str = str + UploadIO[i] + (i < UploadIO.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(str, buffer, ref offset);

            str = "";
            if (SubDevice != null && SubDevice.Length > 0)
            {
                for (int i = 0; i < SubDevice.Length; i++)
                str = str + SubDevice[i] + (i < SubDevice.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(str, buffer, ref offset);

            buffer[offset++] = iChangeUpload;
            Str2Bin(IoTScrEmail, buffer, ref offset);
            buffer[offset++] = IoTScrEmailSize;
            Str2Bin(IoTObjEmail, buffer, ref offset);
            buffer[offset++] = iForceEthernet;
            buffer[offset++] = iSystemReset;

            // Trims the scratch buffer to exactly the bytes written.
            byte[] outBuf = new byte[offset];
            Array.Copy(buffer, outBuf, outBuf.Length);

            return outBuf;
        }

        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            // A null or empty string is written as a lone zero length byte, which Bin2Str reads
            // back as "".
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }

            byte[] data = Encoding.UTF8.GetBytes(value);
            // The prefix is one byte holding the UTF-8 byte count, not the character count; "abc"
            // at offset 8 writes 3,'a','b','c' and moves offset to 12.
            buffer[offset] = (byte)data.Length;
            Array.Copy(data, 0, buffer, offset + 1, data.Length);
            offset += data.Length + 1;
        }

        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }

            // Decodes buffer[offset] bytes starting just after the prefix, then skips the prefix
            // plus that many bytes.
            string s = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return s;
        }

        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // Bytes come in the machine's byte order from BitConverter, matching the
            // BitConverter.ToInt32 reads in the constructor.
            byte[] data = BitConverter.GetBytes(value);
            Array.Copy(data, 0, buffer, offset, data.Length);
            offset += 4;
        }

        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }

            byte[] data = Encoding.UTF8.GetBytes(value);
            // The length is stored low byte first in two bytes; a 300-byte string gives 0x2C then
            // 0x01 before the data.
            buffer[offset + 0] = (byte)(data.Length & 0xFF);
            buffer[offset + 1] = (byte)((data.Length >> 8) & 0xFF);
            Array.Copy(data, 0, buffer, offset + 2, data.Length);
            offset += data.Length + 2;
        }

        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the two-byte, low-byte-first length written by MaxStr2Bin; zero means an
            // empty string and consumes only the two length bytes.
            int len = (buffer[offset] | ((buffer[offset + 1]) << 8));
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
