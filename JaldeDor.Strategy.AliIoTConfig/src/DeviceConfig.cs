/*
 * Converts a device's connection settings to and from a compact byte block. The byte-array
 * constructor checks an 8-byte signature and then reads the fields in a fixed order, and Dump
 * writes the same signature and fields in the same order, so the two must change together. Strings
 * carry a 1-byte or a 2-byte little-endian length prefix, integers take 4 bytes, and each of the
 * three string lists is stored as one string joined with '|'.
 */
namespace JaldeDor
{
    using System;
    using System.Text;

    public class DeviceConfig
    {
        public bool IsConfigOK;
        public string sHostName;
        public int iPort;
        public string sProductKey;
        public string sDeviceName;
        public string sDeviceSecret;
        public int iConnType;
        public int iDataFormat;
        public int iScanTime;
        public string sNtpServer;
        public string[] UploadIO;
        public string[] SubDevice;
        public byte iChangeUpload;
        public byte AlinkEmailSize;
        public byte iForceEthernet;
        public byte iTopicRoute;
        public bool[] SubDevice_Online;
        public string[] TopicRoute;
        /// <summary>
        /// Written at the start of every Dump result and required at the start of any buffer the
        /// byte-array constructor accepts; its fixed 8 bytes are why reading and writing begin at
        /// offset 8.
        /// </summary>
        private byte[] Flag = new byte[] { (byte) 'Y', (byte) 'F', (byte) 'A', (byte) 'L', (byte) 'Y', 0, 0, 0 };
        /// <summary>
        /// These initializers survive when a buffer is rejected or ends before these fields.
        /// </summary>
        public string AlinkEmail = "AlinkEmail";
        public string AlinkEvent = "AlinkEvent";
        public byte iSystemReset = 1;
        // Used by 029's form, which builds this file; stored as the last byte, after TopicRoute.
        public byte iESMode;

        public DeviceConfig()
        {
        }

        /// <summary>
        /// Leaves IsConfigOK false and every field at its default when the buffer is null, shorter
        /// than the signature, or starts with different bytes.
        /// </summary>
        public DeviceConfig(byte[] buffer)
        {
            if ((buffer != null) && (buffer.Length >= this.Flag.Length)) {
                for (int i = 0; i < this.Flag.Length; i++) {
                    if (buffer[i] != this.Flag[i]) {
                        return;
                    }
                }
                int startIndex = 8;
                // A read past the end of a shorter buffer is swallowed: fields read so far keep
                // their values, the rest keep defaults, and IsConfigOK is still set true. For
                // example, a buffer ending right after the TopicRoute string leaves iESMode at 0.
                try {
                    this.sHostName = Bin2Str(buffer, ref startIndex);
                    this.iPort = BitConverter.ToInt32(buffer, startIndex);
                    startIndex += 4;
                    this.sProductKey = Bin2Str(buffer, ref startIndex);
                    this.sDeviceName = Bin2Str(buffer, ref startIndex);
                    this.sDeviceSecret = Bin2Str(buffer, ref startIndex);
                    this.iConnType = BitConverter.ToInt32(buffer, startIndex);
                    startIndex += 4;
                    this.iDataFormat = BitConverter.ToInt32(buffer, startIndex);
                    startIndex += 4;
                    this.iScanTime = BitConverter.ToInt32(buffer, startIndex);
                    startIndex += 4;
                    this.sNtpServer = Bin2Str(buffer, ref startIndex);
                    string Value = null;
                    Value = Bin2MaxStr(buffer, ref startIndex);
                    // An empty list string leaves UploadIO null, not an empty array; Dump writes
                    // null and empty alike as a zero length.
                    if (Value.Length > 0) {
                        this.UploadIO = Value.Split(new char[] { '|' });
                    }
                    Value = Bin2MaxStr(buffer, ref startIndex);
                    if (Value.Length > 0) {
                        this.SubDevice = Value.Split(new char[] { '|' });
                    }
                    this.iChangeUpload = buffer[startIndex++];
                    this.AlinkEmail = Bin2Str(buffer, ref startIndex);
                    this.AlinkEmailSize = buffer[startIndex++];
                    this.AlinkEvent = Bin2Str(buffer, ref startIndex);
                    this.iForceEthernet = buffer[startIndex++];
                    this.iSystemReset = buffer[startIndex++];
                    this.iTopicRoute = buffer[startIndex++];
                    Value = Bin2MaxStr(buffer, ref startIndex);
                    if (Value.Length > 0) {
                        this.TopicRoute = Value.Split(new char[] { '|' });
                    }
                    this.iESMode = buffer[startIndex++];
                } catch {
                }
                this.IsConfigOK = true;
            }
        }

        public byte[] Dump()
        {
            // Fills a fixed 0x19000-byte scratch buffer, then copies out only the offset bytes
            // actually used.
            byte[] buffer = new byte[0x19000];
            Array.Copy(this.Flag, buffer, 8);
            int offset = 8;
            Str2Bin(this.sHostName, buffer, ref offset);
            Int2Bin(this.iPort, buffer, ref offset);
            Str2Bin(this.sProductKey, buffer, ref offset);
            Str2Bin(this.sDeviceName, buffer, ref offset);
            Str2Bin(this.sDeviceSecret, buffer, ref offset);
            Int2Bin(this.iConnType, buffer, ref offset);
            Int2Bin(this.iDataFormat, buffer, ref offset);
            Int2Bin(this.iScanTime, buffer, ref offset);
            Str2Bin(this.sNtpServer, buffer, ref offset);
            string str = "";
            // Joins entries with '|' and no trailing separator, e.g. {"A","B"} becomes "A|B";
            // entries must not contain '|' to read back unchanged.
            if ((this.UploadIO != null) && (this.UploadIO.Length > 0)) {
                for (int i = 0; i < this.UploadIO.Length; i++) {
                    str = str + this.UploadIO[i] + ((i < this.UploadIO.Length - 1) ? "|" : "");
                }
            }
            MaxStr2Bin(str, buffer, ref offset);
            str = "";
            if ((this.SubDevice != null) && (this.SubDevice.Length > 0)) {
                for (int j = 0; j < this.SubDevice.Length; j++) {
                    str = str + this.SubDevice[j] + ((j < this.SubDevice.Length - 1) ? "|" : "");
                }
            }
            MaxStr2Bin(str, buffer, ref offset);
            buffer[offset++] = this.iChangeUpload;
            Str2Bin(this.AlinkEmail, buffer, ref offset);
            buffer[offset++] = this.AlinkEmailSize;
            Str2Bin(this.AlinkEvent, buffer, ref offset);
            buffer[offset++] = this.iForceEthernet;
            buffer[offset++] = this.iSystemReset;
            buffer[offset++] = this.iTopicRoute;
            str = "";
            if ((this.TopicRoute != null) && (this.TopicRoute.Length > 0)) {
                for (int k = 0; k < this.TopicRoute.Length; k++) {
                    str = str + this.TopicRoute[k] + ((k < this.TopicRoute.Length - 1) ? "|" : "");
                }
            }
            MaxStr2Bin(str, buffer, ref offset);
            buffer[offset++] = this.iESMode;
            byte[] destinationArray = new byte[offset];
            Array.Copy(buffer, destinationArray, offset);
            return destinationArray;
        }

        /// <summary>
        /// Writes a 1-byte UTF-8 byte count followed by the bytes, and null or empty becomes one 0
        /// byte. For "ab" the bytes are 2, 'a', 'b' and offset advances by 3.
        /// </summary>
        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if ((value == null) || (value.Length == 0)) {
                buffer[offset++] = 0;
            } else {
                byte[] bytes = Encoding.UTF8.GetBytes(value);
                buffer[offset] = (byte) bytes.Length;
                Array.Copy(bytes, 0, buffer, offset + 1, bytes.Length);
                offset += bytes.Length + 1;
            }
        }

        /// <summary>
        /// Decodes the count of UTF-8 bytes named by the byte at offset and moves past both; a 0
        /// count returns an empty string, never null.
        /// </summary>
        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0) {
                offset++;
                return "";
            }
            string str = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return str;
        }

        /// <summary>
        /// Uses BitConverter byte order, that of the running machine; the constructor reads with
        /// BitConverter.ToInt32 to match.
        /// </summary>
        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, offset, bytes.Length);
            offset += 4;
        }

        /// <summary>
        /// Like Str2Bin but with a 2-byte count, low byte first: a 300-byte string writes 0x2C then
        /// 0x01 before its bytes, and offset advances by 302.
        /// </summary>
        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if ((value == null) || (value.Length == 0)) {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
            } else {
                byte[] bytes = Encoding.UTF8.GetBytes(value);
                buffer[offset] = (byte) (bytes.Length & 0xff);
                buffer[offset + 1] = (byte) ((bytes.Length >> 8) & 0xff);
                Array.Copy(bytes, 0, buffer, offset + 2, bytes.Length);
                offset += bytes.Length + 2;
            }
        }

        /// <summary>
        /// Rebuilds the count from the low byte at offset and the high byte after it; a 0 count
        /// only skips the two length bytes.
        /// </summary>
        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            short num = (short) (buffer[offset] | (buffer[offset + 1] << 8));
            if (num == 0) {
                offset += 2;
                return "";
            }
            string str = new string(Encoding.UTF8.GetChars(buffer, offset + 2, num));
            offset += num + 2;
            return str;
        }
    }
}
