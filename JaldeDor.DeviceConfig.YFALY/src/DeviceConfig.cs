/*
 * Turns a device configuration into a flat byte image and parses that image back. Dump writes an
 * 8-byte marker and then every field in a fixed order. Strings are stored as UTF-8 with a 1-byte
 * length, the joined upload list with a 2-byte length, integers as 4 bytes, and flags as single
 * raw bytes. The byte[] constructor checks the marker and reads the fields back in the same order
 * with the matching Bin2 helpers. Any change to the order or encoding on one side must also be
 * made on the other.
 */
namespace JaldeDor
{
    using System;

    public class DeviceConfig
    {
        /// <summary>
        /// Marker written at the start of every image; the parsing constructor rejects any buffer
        /// whose first eight bytes differ from it.
        /// </summary>
        private byte[] Flag = new byte[] { 0x59, 70, 0x41, 0x4c, 0x59, 0, 0, 0 };
        /// <summary>
        /// Set only by the parsing constructor once the marker matches, even if reading later
        /// fields failed.
        /// </summary>
        public bool IsConfigOK;
        public int iConnType;
        public byte iForceEthernet;
        public int iPort;
        public int iScanTime;
        /// <summary>
        /// These defaults stay until a parsed image overwrites them; a parse that stops early keeps
        /// them.
        /// </summary>
        public byte iSystemReset = 1;
        public byte iChangeUpload;
        public string MqttEmail = "MqttEmail";
        public byte MqttEmailSize;
        public string MqttEvent = "MqttEvent";
        public string sClientId;
        public string sHostName;
        public string sNtpServer;
        public string sPassword;
        public string sPubTopic;
        public string sSubTopic;
        public string sUserName;
        /// <summary>
        /// Stored as a single '|'-joined string; parsing leaves this null when that string is
        /// empty.
        /// </summary>
        public string[] UploadIO;
        // Used by 031's form, which builds this file; stored last, after iSystemReset.
        public string sDeviceName;
        public string sTopic;
        public byte[] Dump()
        {
            // Fixed-size scratch buffer; only the first offset bytes are returned by the copy at
            // the end.
            var buffer = new byte[0x19000];

            Array.Copy(Flag, buffer, 8);
            var offset = 8;
            Str2Bin(sHostName, buffer, ref offset);
            Int2Bin(iPort, buffer, ref offset);
            Str2Bin(sUserName, buffer, ref offset);
            Str2Bin(sPassword, buffer, ref offset);
            Str2Bin(sClientId, buffer, ref offset);
            Str2Bin(sPubTopic, buffer, ref offset);
            Str2Bin(sSubTopic, buffer, ref offset);
            Int2Bin(iConnType, buffer, ref offset);
            Int2Bin(iScanTime, buffer, ref offset);
            Str2Bin(sNtpServer, buffer, ref offset);
            var str = "";
            if ((UploadIO != null) && (UploadIO.Length > 0))
            {
                for (var i = 0; i < UploadIO.Length; i++)
                {
                    // For {"A","B"} this yields "A|B"; no separator follows the last entry.
                    str = str + UploadIO[i] + (i < (UploadIO.Length - 1) ? "|" : "");
                }
            }
            // Unlike the other strings, which carry one length byte, this one is stored with a
            // 2-byte length.
            MaxStr2Bin(str, buffer, ref offset);
            buffer[offset++] = iChangeUpload;
            Str2Bin(MqttEmail, buffer, ref offset);
            buffer[offset++] = MqttEmailSize;
            Str2Bin(MqttEvent, buffer, ref offset);
            buffer[offset++] = iForceEthernet;
            buffer[offset++] = iSystemReset;
            Str2Bin(sDeviceName, buffer, ref offset);
            Str2Bin(sTopic, buffer, ref offset);
            // Trims the result to the bytes actually written.
            var destinationArray = new byte[offset];
            Array.Copy(buffer, destinationArray, destinationArray.Length);
            return destinationArray;
        }

        public DeviceConfig()
        {
        }

        public DeviceConfig(byte[] buffer)
        {
            int index;
            // A null, short or mismatched buffer returns here, leaving the defaults in place and
            // IsConfigOK false.
            if (buffer == null || buffer.Length < Flag.Length)
            {
                return;
            }
            for (index = 0; index < Flag.Length; index++)
            {
                if (buffer[index] != Flag[index])
                {
                    return;
                }
            }
            var offset = 8;
            // An exception from reading past the end is swallowed. Fields read before it keep
            // their values, and IsConfigOK is still set.
            try
            {
                sHostName = Bin2Str(buffer, ref offset);
                // Integers use BitConverter here and in Int2Bin, so both sides follow the
                // machine's byte order.
                iPort = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sUserName = Bin2Str(buffer, ref offset);
                sPassword = Bin2Str(buffer, ref offset);
                sClientId = Bin2Str(buffer, ref offset);
                sPubTopic = Bin2Str(buffer, ref offset);
                sSubTopic = Bin2Str(buffer, ref offset);
                iConnType = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                iScanTime = BitConverter.ToInt32(buffer, offset);
                offset += 4;
                sNtpServer = Bin2Str(buffer, ref offset);
                var str = Bin2MaxStr(buffer, ref offset);
                if (str.Length > 0)
                {
                    UploadIO = str.Split(new[] { '|' });
                }
                iChangeUpload = buffer[offset++];
                MqttEmail = Bin2Str(buffer, ref offset);
                MqttEmailSize = buffer[offset++];
                MqttEvent = Bin2Str(buffer, ref offset);
                iForceEthernet = buffer[offset++];
                iSystemReset = buffer[offset++];
                sDeviceName = Bin2Str(buffer, ref offset);
                sTopic = Bin2Str(buffer, ref offset);
            }
            catch
            {
            }
            IsConfigOK = true;
        }

        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Little-endian 2-byte length: the bytes 0x2C 0x01 give 300, and the text starts two
            // bytes later.
            var num = (short)(buffer[offset] + (buffer[offset + 1] << 8));
            if (num == 0)
            {
                offset += 2;
                return "";
            }
            var str = new string(System.Text.Encoding.UTF8.GetChars(buffer, offset + 2, num));
            offset += num + 2;
            return str;
        }

        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            // The first byte is the UTF-8 byte count. "abc" is stored as 03 61 62 63, and offset
            // moves by 4.
            var str = new string(System.Text.Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return str;
        }

        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            var bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, offset, bytes.Length);
            // Advances by the same four bytes that the reader skips after ToInt32.
            offset += 4;
        }

        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            // Null and empty both write a zero length, so both read back as an empty string.
            if ((value == null) || (value.Length == 0))
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            var bytes = System.Text.Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)(bytes.Length & 0xff);
            buffer[offset + 1] = (byte)((bytes.Length >> 8) & 0xff);
            Array.Copy(bytes, 0, buffer, offset + 2, bytes.Length);
            offset += bytes.Length + 2;
        }

        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            // Null or empty becomes one zero byte, which Bin2Str reads back as "".
            if ((value == null) || (value.Length == 0))
            {
                buffer[offset++] = 0;
                return;
            }
            var bytes = System.Text.Encoding.UTF8.GetBytes(value);
            // The length counts UTF-8 bytes, not characters, so a multi-byte character takes more
            // than one unit of it.
            buffer[offset] = (byte)bytes.Length;
            Array.Copy(bytes, 0, buffer, offset + 1, bytes.Length);
            offset += bytes.Length + 1;
        }
    }
}
