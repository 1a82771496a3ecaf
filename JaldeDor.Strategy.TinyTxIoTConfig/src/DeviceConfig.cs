/*
 * DeviceConfig converts device settings to and from one flat byte array and back. Dump writes an
 * eight-byte marker and then each field in a fixed order. The byte[] constructor checks that
 * marker and reads the fields back in the same order. Strings are UTF-8 with a one-byte length
 * prefix, integers take four BitConverter bytes, and the UploadIO list is joined with '|' behind a
 * two-byte length. Any field added to one side must be added at the same position on the other,
 * because every read only advances a shared offset.
 */
using System;
using System.Text;

namespace JaldeDor
{
    public class DeviceConfig
    {
        /// <summary>
        /// Dump copies these eight bytes to the start of every buffer, and the constructor compares
        /// them byte by byte before parsing anything.
        /// </summary>
        private byte[] Flag = new byte[]{
            0x59, 0x46, 0x54, 0x58,0x49, 0x6f, 0x54, 0x00
        };
        public bool IsConfigOK = false;
        public string sHostName;           // 主机名
        public int iPort;                 // 服务端口
        public string sProductID;          // 产品ID
        public string sDeviceName;        // 设备名
        public string sDeviceSecret;      // 设备密钥
        public int iConnType;             // 连接类型
        public int iDataFormat;           // 数据格式
        public int iScanTime;                // 上传周期

        /// <summary>
        /// Dump joins entries with '|' and the constructor splits on '|', so an entry that contains
        /// '|' reads back as two entries.
        /// </summary>
        public string[] UploadIO;       // 上传数据 设备ID、点号、数据依次显示，用|隔开
        public byte iChangeUpload;        // 有变化才上传
        public byte iESMode;              //  编辑模式

        public byte iSystemReset = 1;       // 开启空闲重启
        public DeviceConfig()
        { }

        public DeviceConfig(byte[] buffer)
        {
            // A short or null buffer returns at once, leaving IsConfigOK false and every field at
            // its default.
            if (buffer == null || buffer.Length < Flag.Length)
                return;
            for (int i = 0; i < Flag.Length; i++)
            {
                if (buffer[i] != Flag[i])
                    return;
            }
            // Parsing starts just past the marker, and each helper moves offset past what it
            // consumed.
            int offset = 8;
            try
            {
                sHostName = Bin2Str(buffer, ref offset);
                iPort = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                sProductID = Bin2Str(buffer, ref offset);
                sDeviceName = Bin2Str(buffer, ref offset);
                sDeviceSecret = Bin2Str(buffer, ref offset);
                iConnType = BitConverter.ToInt32(buffer, offset);
                offset += 4;
 
                iDataFormat = BitConverter.ToInt32(buffer, offset);
                offset += 4;

                iScanTime = BitConverter.ToInt32(buffer, offset);
                offset += 4;
  
                string sTmp = null;
                sTmp = Bin2MaxStr(buffer, ref offset);
                // A zero length leaves UploadIO null, which matches Dump writing a zero length for
                // a null or empty array.
                if (sTmp.Length > 0)
                {
                    UploadIO = sTmp.Split('|');
                }
 
                // The three one-byte flags close the layout, in the order Dump writes them.
                iChangeUpload = buffer[offset++];
                iESMode = buffer[offset++];
                iSystemReset = buffer[offset++];

            }
            catch
            { }
            IsConfigOK = true;

        }

        public byte[] Dump()
        {
            // This is a scratch buffer, and only the first offset bytes are copied into the
            // returned array.
            byte[] buffer = new byte[10240];
            Array.Copy(Flag, buffer, 8);
            int offset = 8;

            Str2Bin(sHostName, buffer, ref offset);
            Int2Bin(iPort, buffer, ref offset);
            Str2Bin(sProductID, buffer, ref offset);
            Str2Bin(sDeviceName, buffer, ref offset);
            Str2Bin(sDeviceSecret, buffer, ref offset);
            Int2Bin(iConnType, buffer, ref offset);
            Int2Bin(iDataFormat, buffer, ref offset);
            Int2Bin(iScanTime, buffer, ref offset);
             
            string strTmp = "";
            if (UploadIO != null && UploadIO.Length > 0)
            {
                for (int i = 0; i < UploadIO.Length; i++)
                {
                    // The separator goes only between entries, so {"IA","IB"} gives "IA|IB".
                    strTmp += UploadIO[i] + (i < UploadIO.Length - 1 ? "|" : "");
                }
            }

            MaxStr2Bin(strTmp, buffer, ref offset);

            buffer[offset++] = iChangeUpload;
            buffer[offset++] = iESMode;
            buffer[offset++] = iSystemReset;

            byte[] TmpBuffer = new byte[offset];
            Array.Copy(buffer, TmpBuffer, TmpBuffer.Length);

            return TmpBuffer;
        }

        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }

            byte[] buf = Encoding.UTF8.GetBytes(value);
            // A single byte holds the length, so "abc" is written as 03 61 62 63 and offset grows
            // by 4.
            buffer[offset] = (byte)buf.Length;
            System.Array.Copy(buf, 0, buffer, offset + 1, buf.Length);
            offset += buf.Length + 1;
        }

        private string Bin2Str(byte[] buffer, ref int offset)
        {
            // A zero length byte means an empty string. Str2Bin writes that for null as well, so
            // null reads back as "".
            if (buffer[offset] == 0)
            {
                offset += 1;
                return "";
            }
            string sValue = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return sValue;
        }

        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // BitConverter uses the machine's byte order, so on a little-endian machine 8883
            // (0x22B3) is stored as B3 22 00 00.
            byte[] buf = System.BitConverter.GetBytes(value);
            System.Array.Copy(buf, 0, buffer, offset, buf.Length);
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

            byte[] buf = Encoding.UTF8.GetBytes(value);
            // The length is stored low byte first, so 300 bytes (0x012C) is written as 2C 01.
            buffer[offset] = (byte)(buf.Length & 0xFF);
            buffer[offset + 1] = (byte)((buf.Length >> 8) & 0xFF);

            System.Array.Copy(buf, 0, buffer, offset + 2, buf.Length);
            offset += buf.Length + 2;
        }

        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // The low byte comes first, which mirrors MaxStr2Bin.
            short iLen = (short)(buffer[offset] | (buffer[offset + 1] << 8));
            if (iLen == 0)
            {
                offset += 2;
                return "";
            }
            string sValue = new string(Encoding.UTF8.GetChars(buffer, offset + 2, iLen));
            offset += iLen + 2;
            return sValue;
        }

    }
}
