/*
 * Converts a table of I/O point descriptions to and from a byte block that starts with the
 * "YFSTIOCG" signature. A 16-byte header holds the signature, the total block length as a 4-byte
 * integer at offset 8, and four bytes GetBuffer leaves zero. AutoFlag and IOCount follow at
 * offsets 16 and 17, then five strings with 2-byte lengths. GetIOConfigSize checks the header for
 * the byte-array constructor, and GetBuffer writes the same layout.
 */
namespace JaldeDor
{
    using System;
    using System.Text;

    public class IOConfig
    {
        public const string Flag = "YFSTIOCG";
        public byte AutoFlag = 0;
        public byte IOCount = 0;
        /// <summary>
        /// The five strings default to empty rather than null, and stay so when a buffer fails the
        /// header check.
        /// </summary>
        public string IONames = "";
        public string IOTypes = "";
        public string IORWModes = "";
        public string IOValues = "";
        public string IOComments = "";

        public IOConfig()
        {
        }

        public IOConfig(byte[] buffer)
        {
            // Parses only when GetIOConfigSize is positive, starting at offset 0x10 just past the
            // header.
            if (this.GetIOConfigSize(buffer) > 0) {
                int offset = 0x10;
                this.AutoFlag = buffer[offset++];
                this.IOCount = buffer[offset++];
                this.IONames = Bin2MaxStr(buffer, ref offset);
                this.IOTypes = Bin2MaxStr(buffer, ref offset);
                this.IORWModes = Bin2MaxStr(buffer, ref offset);
                this.IOValues = Bin2MaxStr(buffer, ref offset);
                this.IOComments = Bin2MaxStr(buffer, ref offset);
            }
        }

        /// <summary>
        /// Returns -1 for a null buffer or one under 16 bytes, 0 when the first 8 bytes differ from
        /// the signature, and otherwise the length stored at offset 8.
        /// </summary>
        public int GetIOConfigSize(byte[] buffer)
        {
            if ((buffer == null) || (buffer.Length < 0x10)) {
                return -1;
            }
            byte[] bytes = Encoding.UTF8.GetBytes("YFSTIOCG");
            for (int i = 0; i < bytes.Length; i++) {
                if (bytes[i] != buffer[i]) {
                    return 0;
                }
            }
            return BitConverter.ToInt32(buffer, 8);
        }

        /// <summary>
        /// Builds in a scratch buffer sized for the 18-byte header and the encoded strings.
        /// </summary>
        public byte[] GetBuffer()
        {
            int offset = 0;
            // The 28 fixed bytes are the 18 header bytes plus two length bytes for each of the
            // five strings, so the scratch buffer fits exactly; with all strings empty the block
            // is 28 bytes and its length field reads 28.
            byte[] buffer = new byte[28 + Encoding.UTF8.GetByteCount(this.IONames ?? "") + Encoding.UTF8.GetByteCount(this.IOTypes ?? "")
                + Encoding.UTF8.GetByteCount(this.IORWModes ?? "") + Encoding.UTF8.GetByteCount(this.IOValues ?? "")
                + Encoding.UTF8.GetByteCount(this.IOComments ?? "")];
            byte[] sourceArray = Encoding.UTF8.GetBytes("YFSTIOCG");
            Array.Copy(sourceArray, buffer, sourceArray.Length);
            offset += 0x10;
            buffer[offset++] = this.AutoFlag;
            buffer[offset++] = this.IOCount;
            MaxStr2Bin(this.IONames, buffer, ref offset);
            MaxStr2Bin(this.IOTypes, buffer, ref offset);
            MaxStr2Bin(this.IORWModes, buffer, ref offset);
            MaxStr2Bin(this.IOValues, buffer, ref offset);
            MaxStr2Bin(this.IOComments, buffer, ref offset);
            byte[] destinationArray = new byte[offset];
            Array.Copy(buffer, destinationArray, offset);
            // Written after trimming, into bytes 8 to 11, so the length counts the whole block
            // including the header; GetIOConfigSize returns this value.
            Array.Copy(BitConverter.GetBytes(offset), 0, destinationArray, 8, 4);
            return destinationArray;
        }

        /// <summary>
        /// Same 1-byte-length format as in DeviceConfig: null or empty writes one 0 byte.
        /// </summary>
        public static void Str2Bin(string value, byte[] buffer, ref int offset)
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

        public static string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0) {
                offset++;
                return "";
            }
            string str = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset += buffer[offset] + 1;
            return str;
        }

        public static void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, offset, bytes.Length);
            offset += 4;
        }

        /// <summary>
        /// Reads 4 bytes in the machine's byte order, matching Int2Bin, and advances offset by 4.
        /// </summary>
        public static int Bin2Int(byte[] buffer, ref int offset)
        {
            int num = BitConverter.ToInt32(buffer, offset);
            offset += 4;
            return num;
        }

        public static void MaxStr2Bin(string value, byte[] buffer, ref int offset)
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
        /// Reverses MaxStr2Bin, low length byte first; a zero length returns an empty string after
        /// skipping two bytes.
        /// </summary>
        public static string Bin2MaxStr(byte[] buffer, ref int offset)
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
