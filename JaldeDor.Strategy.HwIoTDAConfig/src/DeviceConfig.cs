/*
 * Converts a device configuration to and from a flat byte record. The record opens with an 8-byte
 * marker, then holds fields in a fixed order: strings with a one-byte length prefix, integers as 4
 * BitConverter bytes, two '|'-joined lists with a two-byte little-endian length, and single bytes.
 * Dump writes the fields and the byte-array constructor reads them back, so both must list the
 * fields in the same order. The private helpers share one offset passed by ref, and each advances
 * it past what it wrote or read.
 */
using System;
using System.Text;

namespace JaldeDor
{
    public class DeviceConfig
    {
        /// <summary>
        /// Set by the byte-array constructor once the marker matches. It stays true even if a read
        /// throws partway, and the fields after that point keep their initial values.
        /// </summary>
        public bool IsConfigOK = false;

        public string sHostName;
        public int iPort;

        public string sDeviceID;
        public string sDeviceSecret;

        public int iConnType;
        public int iScanTime;
        public string sNtpServer;
        public string[] UploadIO;
        public string[] SubDevice;

        public byte iChangeUpload;
        public byte IoTDAEmailSize;
        public byte iForceEthernet;

        /// <summary>
        /// Dump writes this marker first, and the constructor compares it byte by byte. Its last
        /// two bytes are zero.
        /// </summary>
        private byte[] Flag = new byte[8]
        {
            (byte)'Y', (byte)'F', (byte)'H', (byte)'W', (byte)'D', (byte)'A', 0,0
        };

        public string IoTDAEmail = "IoTDAEmail";
        public string IoTDAEvent = "IoTDAEvent";
        public byte iSystemReset = 1;
        public string sServiceID = "IO";    //物模型服务标识

        public DeviceConfig()
        {

        }

        public DeviceConfig(byte[] buffer)
        {
            // If the buffer is shorter than the marker or does not match it, all fields keep their
            // defaults and IsConfigOK stays false.
            if (buffer == null || buffer.Length < Flag.Length) return;
            for (int i = 0; i < Flag.Length; i++)
                if (buffer[i] != Flag[i]) return;
            int offset = 8;
            try
            {
                sHostName = Bin2Str(buffer, ref offset);
                iPort = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sDeviceID = Bin2Str(buffer, ref offset);
                sDeviceSecret = Bin2Str(buffer, ref offset);
                iConnType = (int)BitConverter.ToInt32(buffer, offset);
                offset += 4;
                iScanTime = (int)BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sNtpServer = Bin2Str(buffer, ref offset);
                string szMax = null;
                szMax = Bin2MaxStr(buffer, ref offset);
                // An empty list reads back as "", so UploadIO stays null rather than becoming an
                // empty array.
                if (szMax.Length > 0)
                {
                    UploadIO = szMax.Split('|');
                }
                szMax = Bin2MaxStr(buffer, ref offset);
                if (szMax.Length > 0)
                {
                    SubDevice = szMax.Split('|');
                }
                iChangeUpload = buffer[offset++];
                IoTDAEmail = Bin2Str(buffer, ref offset);
                IoTDAEmailSize = buffer[offset++];
                IoTDAEvent = Bin2Str(buffer, ref offset);
                iForceEthernet = buffer[offset++];
                iSystemReset = buffer[offset++];
                sServiceID = Bin2Str(buffer, ref offset);
            }
            catch
            {
            }
            IsConfigOK = true;
        }

        public byte[] Dump()
        {
            // This is a 102400-byte working area; only the first offset bytes are returned.
            byte[] buffer   = new byte[1024 * 100];
            Array.Copy(Flag, buffer, 8);
            int offset = 8;
            Str2Bin(sHostName, buffer, ref offset);            
            Int2Bin(iPort, buffer, ref offset);
            Str2Bin(sDeviceID, buffer, ref offset);
            Str2Bin(sDeviceSecret, buffer, ref offset);
            Int2Bin(iConnType, buffer, ref offset);
            Int2Bin(iScanTime, buffer, ref offset);
            Str2Bin(sNtpServer, buffer, ref offset);

            string szMax = "";
            // Elements are joined with '|' between them, so {"A","B"} becomes "A|B" (3 bytes), and
            // an empty array becomes "".
            if (UploadIO != null && UploadIO.Length > 0)
            {
                for (int i = 0; i < UploadIO.Length; i++)
                    szMax = szMax + UploadIO[i] + (i < UploadIO.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(szMax, buffer, ref offset);
            szMax = "";
            if (SubDevice != null && SubDevice.Length > 0)
            {
                for (int i = 0; i < SubDevice.Length; i++)
                    szMax = szMax + SubDevice[i] + (i < SubDevice.Length - 1 ? "|" : "");
            }
            MaxStr2Bin(szMax, buffer, ref offset);

            buffer[offset++] = iChangeUpload;
            Str2Bin(IoTDAEmail, buffer, ref offset);
            buffer[offset++] = IoTDAEmailSize;
            Str2Bin(IoTDAEvent, buffer, ref offset);
            buffer[offset++] = iForceEthernet;
            buffer[offset++] = iSystemReset;
            Str2Bin(sServiceID, buffer, ref offset);

            byte[] temp = new byte[offset];
            Array.Copy(buffer, temp, temp.Length);

            return temp;
        }

        /// <summary>
        /// A null or empty value writes a single zero byte. Otherwise it writes a length byte and
        /// then the UTF-8 bytes, so "abc" becomes 03 61 62 63 and offset advances by 4.
        /// </summary>
        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
            }
            else
            {
                byte[] temp = Encoding.UTF8.GetBytes(value);
                buffer[offset] = (byte)temp.Length;
                Array.Copy(temp, 0, buffer, offset + 1, temp.Length);
                offset += temp.Length + 1;
            }
            return;
        }

        /// <summary>
        /// A zero length byte returns "" rather than null, so a null string written by Dump reads
        /// back as "". Otherwise it decodes the count of UTF-8 bytes given by the length byte, then
        /// skips the length byte and that many bytes.
        /// </summary>
        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            else
            {
                string szValue = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
                offset += (buffer[offset] + 1);
                return szValue;
            }
        }

        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            // Byte order follows the machine's BitConverter, the same converter the constructor
            // uses to read the value.
            byte[] temp = BitConverter.GetBytes(value);
            Array.Copy(temp, 0, buffer, offset, temp.Length);
            offset += 4;
            return;
        }

        /// <summary>
        /// The length is stored low byte first in two bytes, so a 300-byte value starts with 2C 01.
        /// An empty value writes 00 00.
        /// </summary>
        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
            }
            else
            {
                byte[] temp = Encoding.UTF8.GetBytes(value);
                buffer[offset] = (byte)(temp.Length & 0xFF);
                buffer[offset + 1] = (byte)((temp.Length >> 8) & 0xFF);
                Array.Copy(temp, 0, buffer, offset + 2, temp.Length);
                offset += (temp.Length + 2);
            }
            return;
        }

        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Combines the low byte and the high byte, matching the order MaxStr2Bin wrote. For
            // example, 2C 01 gives a length of 300.
            short len = (short)(buffer[offset] | buffer[offset + 1] << 8);
            if (len == 0)
            {
                offset += 2;
                return "";
            }
            else
            {
                string szValue = new string(Encoding.UTF8.GetChars(buffer, (int)(offset + 2), (int)len));
                offset = offset + len + 2;
                return szValue;
            }
        }

    }

}
