using System;
using System.Text;

namespace JaldeDor
{
    public class DeviceConfig
    {
        /// <summary>
        /// Fixed 8-byte marker. Dump writes it first, and the byte[] constructor refuses to parse
        /// any buffer that does not begin with exactly these bytes.
        /// </summary>
        private byte[] Flag = new byte[8] {0x59 ,0x46 ,0x54 ,0x58 ,0x49 ,0x6F ,0x54 ,0x00}  ; 
        /// <summary>
        /// Set to true at the end of the byte[] constructor once the marker has matched and parsing
        /// has run. It stays false when the buffer is null, shorter than the marker, or starts with
        /// different bytes.
        /// </summary>
        public bool IsConfigOK ;

        public string sHostName;
        public int  iPort;
        public string sProductID;
        public string sDeviceName;
        public string sDeviceSecret;
        public int iConnType = 0;
        public int iDataFormat = 0;
        public int iScanTime = 0;
        public string sNtpServer;

        public string[] UploadIO;
        public string[] SubDevice;  // 扩展子设备模式

         

        public byte iChangeUpload = 0;  // 每次触发都上传的标志

        public string TxIoTEmail= "TxIoTEmail";
        public byte TxIoTEmailSize = 0;  // 0-卡上没有  1- 1MB  2--2MB 3--3MB 4--4MB 

        public string TxIoTEvent = "TxIoTEvent";

        public byte iForceEthernet = 0;  // 是否强制Ethernet  只有1，2，3，4 有效

        public byte iSystemReset = 1;    // 是否系统守护 开机启动60秒才开始  1 进行系统守护 0不进行  2 纯守护模式

        public string[] TopicRoute;

        public byte iTopicRoute = 0;   // 主题解析后路由到的通路标志，0-不发布， 1-串口， 2--PT1 LUA；3--PT2 LUA

        public bool[]  SubDevice_Online;
        public DeviceConfig()
        {
        }
        /// <summary>
        /// Reads the fields in exactly the order Dump writes them. Each field's position depends on
        /// the lengths of every field before it, so any change to the read order here must be
        /// mirrored in Dump.
        /// </summary>
        public DeviceConfig(byte[] buffer)
        {
            if ( buffer == null || buffer.Length < Flag.Length)
                return;
        
            for ( int i = 0 ; i < Flag.Length ; i++)
                if ( buffer[i] != Flag[i])
                    return ;

            // Field data begins immediately after the 8 marker bytes.
            int offset = Flag.Length;
            try
            {
                sHostName = Bin2Str(buffer ,ref offset);
                // Reads 4 bytes in BitConverter's native byte order, the same order Int2Bin
                // writes, then advances past them by hand.
                iPort =  BitConverter.ToInt32(buffer ,offset);
                offset += 4 ;
                sProductID = Bin2Str(buffer, ref offset);
                sDeviceName = Bin2Str(buffer, ref offset);
                sDeviceSecret = Bin2Str(buffer, ref offset);
                iConnType = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                iDataFormat = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                iScanTime = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sNtpServer = Bin2Str(buffer, ref offset);
                string s = null;
                s = Bin2MaxStr(buffer, ref offset);
                // When the list is empty the array is left null instead of being set to an empty
                // array; for example "A|B" splits into {"A","B"}.
                if ( s.Length  > 0)
                    UploadIO = s.Split('|');
                s = Bin2MaxStr(buffer, ref offset);
                if (s.Length > 0)
                    SubDevice = s.Split('|');

                // Single-byte fields carry no length prefix; the post-increment moves offset past
                // the byte just read.
                iChangeUpload = buffer[offset++];

                TxIoTEmail = Bin2Str(buffer, ref offset);
                TxIoTEmailSize = buffer[offset++];
                TxIoTEvent = Bin2Str(buffer, ref offset);
                iForceEthernet = buffer[offset++];
                iSystemReset = buffer[offset++];
                iTopicRoute = buffer[offset++];
                s = Bin2MaxStr(buffer, ref offset);
                if (s.Length > 0)
                    TopicRoute = s.Split('|');
                
            }
            catch
            {
            }
            IsConfigOK = true;
        }
        /// <summary>
        /// Builds the record in a 102400-byte scratch buffer, then returns a copy trimmed to the
        /// offset reached, so the result length equals the bytes actually written.
        /// </summary>
        public byte[] Dump()
        {
            byte[] buffer = new byte[102400];
            Array.Copy(Flag, buffer, Flag.Length);
            int offset = Flag.Length;
            Str2Bin(sHostName, buffer, ref offset);
            Int2Bin(iPort, buffer, ref offset);
            Str2Bin(sProductID, buffer, ref offset);
            Str2Bin(sDeviceName, buffer, ref offset);
            Str2Bin(sDeviceSecret, buffer, ref offset);
            Int2Bin(iConnType, buffer, ref offset);
            Int2Bin(iDataFormat, buffer, ref offset);
            Int2Bin(iScanTime, buffer, ref offset);
            Str2Bin(sNtpServer, buffer, ref offset);
            string s = "";
            // Joins the entries with '|' and adds no trailing separator; for example {"A","B"}
            // becomes "A|B", while null or an empty array becomes "".
            if ( UploadIO != null ) {
                for (int i = 0; i < UploadIO.Length; i++)
                    s = s + UploadIO[i] + (i < UploadIO.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(s, buffer, ref offset);

            s = "";
            if (SubDevice != null)
            {
                for (int i = 0; i < SubDevice.Length; i++)
                    s = s + SubDevice[i] + (i < SubDevice.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(s, buffer, ref offset);
            buffer[offset++] = iChangeUpload;

            Str2Bin(TxIoTEmail ,buffer ,ref offset);
            buffer[offset++] = TxIoTEmailSize;
            Str2Bin(TxIoTEvent, buffer, ref offset);
            buffer[offset++] = iForceEthernet;
            buffer[offset++] = iSystemReset;
            buffer[offset++] = iTopicRoute;

            s = "";
            if (TopicRoute != null)
            {
                for (int i = 0; i < TopicRoute.Length; i++)
                    s = s + TopicRoute[i] + (i < TopicRoute.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(s, buffer, ref offset);

            byte[] cfg = new byte[offset];
            Array.Copy(buffer, cfg, cfg.Length);
            return cfg;
        }

        /// <summary>
        /// Writes a one-byte length prefix followed by the UTF-8 bytes. Null and "" both become a
        /// single 0 byte, which Bin2Str reads back as "".
        /// </summary>
        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }

            byte[] s = Encoding.UTF8.GetBytes(value);

            // The prefix holds the UTF-8 byte count, not the character count; for example "ab"
            // writes 2, 'a', 'b' and advances offset by 3.
            buffer[offset] = (byte)s.Length;
            Array.Copy(s, 0, buffer, offset + 1, s.Length);
            offset += s.Length + 1;
        }
        /// <summary>
        /// Reads the one-byte length, decodes that many UTF-8 bytes after it, and advances offset
        /// by length plus 1.
        /// </summary>
        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }


            char[] value = Encoding.UTF8.GetChars(buffer, offset + 1, (int)buffer[offset]);

            string s = new string(value);
            offset += buffer[offset] + 1;
            return s;
        }
        /// <summary>
        /// Copies the 4 bytes that BitConverter produces for an int and advances offset by the same
        /// 4.
        /// </summary>
        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            byte[] t = BitConverter.GetBytes(value);
            Array.Copy(t, 0, buffer, offset, t.Length);
            offset += 4;

            return;
        }


        /// <summary>
        /// Writes a two-byte length prefix, low byte first, followed by the UTF-8 bytes; for
        /// example 300 bytes of text writes 0x2C, 0x01 and then the data.
        /// </summary>
        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null ||value.Length == 0 )
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            
            byte[] s = Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)(s.Length & 0xff);
            buffer[offset + 1] = (byte)((s.Length>>8)& 0xff);
            Array.Copy(s, 0, buffer, offset + 2, s.Length);
            offset += s.Length + 2;
        }
        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the length low byte first, so the bytes 0x2C, 0x01 give 0x012C = 300.
            short iLength = (short)( buffer[offset]|( buffer[offset +1 ]<<8)) ;
            if (iLength == 0)
            {
                offset+=2;
                return "";
            }

            char[] value = Encoding.UTF8.GetChars(buffer, offset +2, (int)iLength);

            string s = new string(value);
            // Skips both prefix bytes as well as the decoded bytes, so the next field is read from
            // the correct position.
            offset += iLength+2;
            return s;
        }
    }
}
