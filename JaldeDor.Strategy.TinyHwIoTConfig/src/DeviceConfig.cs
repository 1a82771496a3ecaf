/*
 * Converts a device connection config to and from a flat byte buffer. The byte-array constructor
 * checks an 8-byte signature and then reads the fields in a fixed order. The private readers
 * Bin2Str and Bin2MaxStr advance a shared offset as they go. Dump writes the same fields in the
 * same order with the matching writers, so the two sequences must stay in step. Strings carry a
 * one-byte length prefix, the upload IO list carries a two-byte little-endian prefix, and integers
 * take four bytes through BitConverter.
 */
using System;
using System.Text;
using JaldeDor;             

namespace JaldeDor
{
    public class DeviceConfig
    {
        /// <summary>
        /// Set to true only by the buffer constructor, and only once the signature has matched.
        /// </summary>
        public bool IsConfigOK = false;
        public string sHostName; //主机
        public int iPort;        //端口
        public string sDeviceID; //设备ID
        public string sDeviceSecret;  //设备密钥
        public int iConnType;    //连接类型
        public int iDataFormat;  //数据格式
        public int iScanTime;    //扫描时间
        /// <summary>
        /// Stored as one string joined with '|'. It stays null when the stored list is empty.
        /// </summary>
        public string[] UploadIO; //要上传的IO
        public byte iChangeUpload;  //IO变化才上传        
        public byte iESMode;  //节能模式        
        public byte iSystemReset = 1; //IoT和BMIoT同步停止工作（在无网络连接时，重启系统）

        /// <summary>
        /// Signature copied to the start of every dump. Its last two bytes are zero.
        /// </summary>
        byte[] Flag = new byte[8] { (byte)'Y', (byte)'F', (byte)'H', (byte)'W', (byte)'D', (byte)'A', 0, 0 };
        public string sServiceID = "IO";//服务ID
        public DeviceConfig() { }
        /// <summary>
        /// Returns with IsConfigOK still false if the buffer is null, shorter than 8 bytes, or its
        /// first 8 bytes differ from Flag. If a read throws, parsing stops, fields already read
        /// keep their values and IsConfigOK still becomes true.
        /// </summary>
        public DeviceConfig(byte[] buffer)
        {
            if (buffer == null || buffer.Length < Flag.Length)
                return;
            for (int i = 0; i < Flag.Length; i++)
            {
                if (buffer[i] != Flag[i])
                    return;
            }
            int offset = 8;
            try
            {
                sHostName = Bin2Str(buffer, ref offset);
                iPort = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                sDeviceID = Bin2Str(buffer, ref offset);
                sDeviceSecret = Bin2Str(buffer, ref offset);
                iConnType = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                iDataFormat = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                iScanTime = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                string slist = null;
                slist = Bin2MaxStr(buffer, ref offset);
                if (slist.Length > 0)
                {
                    UploadIO = slist.Split(new char[] { '|' });
                }
                // Three single bytes follow the list, then the service ID as a short string.
                iChangeUpload = buffer[offset++];              
                iESMode = buffer[offset++];
                iSystemReset = buffer[offset++];
                sServiceID = Bin2Str(buffer, ref offset);
            }
            catch { }

            IsConfigOK = true;
        }

        public byte[] Dump()
        {
            // Fixed 10240-byte scratch buffer. The result is trimmed to the bytes actually
            // written.
            byte[] buf = new byte[10240];
            Array.Copy(Flag, buf, 8);

            int offset = 8;
            Str2Bin(sHostName, buf, ref offset);
            Int2Bin(iPort, buf, ref offset);
            Str2Bin(sDeviceID, buf, ref offset);
            Str2Bin(sDeviceSecret, buf, ref offset);
            Int2Bin(iConnType, buf, ref offset);
            Int2Bin(iDataFormat, buf, ref offset);
            Int2Bin(iScanTime, buf, ref offset);
            string slist = "";
            if (UploadIO != null && UploadIO.Length > 0)
            {
                for (int i = 0; i < UploadIO.Length; i++)
                {
                    // Adds '|' between entries but not after the last one, so {"A","B"} becomes
                    // "A|B".
                    slist += UploadIO[i] + (i < UploadIO.Length - 1 ? "|" : "");
                }
            }
            MaxStr2Bin(slist, buf, ref offset);

            buf[offset++] = iChangeUpload;
            buf[offset++] = iESMode;
            buf[offset++] = iSystemReset;
            Str2Bin(sServiceID, buf, ref offset);

            byte[] rData = new byte[offset];
            Array.Copy(buf, rData, rData.Length);
            return rData;
        }

        /// <summary>
        /// Writes a length byte followed by the UTF-8 bytes. "ab" becomes 02 61 62 and moves the
        /// offset by 3. Null or empty writes a single 0 byte.
        /// </summary>
        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if(value==null || value.Length==0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] aValue = Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)aValue.Length;
            Array.Copy(aValue, 0, buffer, offset+1, aValue.Length);
            offset += aValue.Length + 1;
        }

        /// <summary>
        /// Takes the byte count from buffer[offset], decodes that many UTF-8 bytes, then moves the
        /// offset past both the prefix and the data.
        /// </summary>
        private string Bin2Str(byte[] buffer,ref int offset)
        {
            if(buffer[offset]==0)
            {
                offset++;
                return "";
            }
            string result = new String(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return result;
        }

        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // BitConverter uses the machine's byte order, the same as the ToInt32 calls in the
            // constructor.
            byte[] aValue = BitConverter.GetBytes(value);
            Array.Copy(aValue, 0, buffer, offset, aValue.Length);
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
            byte[] aValue = Encoding.UTF8.GetBytes(value);
            // Low byte first, so a 300-byte list gets the prefix 2C 01.
            buffer[offset] = (byte)(aValue.Length & 0xff);
            buffer[offset+1] = (byte)((aValue.Length>>8) & 0xff);
            
            Array.Copy(aValue, 0, buffer, offset + 2, aValue.Length);
            offset += aValue.Length + 2;
        }

        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the length from the two prefix bytes, low byte first.
            short len = (short)(buffer[offset] | (buffer[offset + 1] << 8));
            if (len == 0)
            {
                offset+=2;
                return "";
            }
            string result = new String(Encoding.UTF8.GetChars(buffer, offset + 2, len));
            offset += len + 2;
            return result;
        }
    }
}
