/*
 * Packs a set of IO definitions into a binary block and reads it back. The block starts with an
 * 8-byte UTF-8 marker and a 32-bit total length at byte 8. From byte 16 it holds the auto flag
 * byte, the count byte and five strings, each with a 2-byte little-endian length prefix. GetBuffer
 * and the byte[] constructor use the same field order, so the two must change together. The static
 * helpers advance a shared ref offset, so each call starts where the previous one stopped.
 */
using System;
using System.Text;

namespace JaldeDor
{
    public class IOConfig
    {
        /// <summary>
        /// Eight characters, so its UTF-8 bytes fill positions 0 to 7 of the header.
        /// </summary>
        public const  String Flag = "YFSTIOCG";

        public String IONames = "";  //IO名称列表以|为分隔符
        public String IOTypes = "";  //IO类型列表以|为分隔符
        public String IORWModes = "";  //IO读写模式列表以|为分隔符
        public String IOValues = "";  //IO值列表以|为分隔符
        public String IOComments = "";  //IO注释列表以|为分隔符
        public byte AutoFlag = 0;   //自动返回状态标志
        public byte IOCount = 0;    //IO数量


        public IOConfig()
        { 
            
        }

        /// <summary>
        /// Leaves every field at its default when GetIOConfigSize rejects the buffer; otherwise it
        /// reads the fields in the same order GetBuffer wrote them.
        /// </summary>
        public IOConfig(byte[] buffer)
        { 
            if(GetIOConfigSize(buffer)<=0)
                return ;

            int offset=16;
            AutoFlag = buffer[offset++];
            IOCount = buffer[offset++];

            IONames = Bin2MaxStr(buffer, ref offset);
            IOTypes = Bin2MaxStr(buffer, ref offset);
            IORWModes = Bin2MaxStr(buffer, ref offset);
            IOValues = Bin2MaxStr(buffer, ref offset);
            IOComments = Bin2MaxStr(buffer, ref offset);

        }

        /// <summary>
        /// Returns -1 for a null buffer or one shorter than 16 bytes, 0 when the marker does not
        /// match, and otherwise the length stored at byte 8, which GetBuffer sets to the full block
        /// size.
        /// </summary>
        public int GetIOConfigSize(byte[] buffer)
        { 
            if(buffer==null || buffer.Length<16)
                return -1;

            byte[] flag=Encoding.UTF8.GetBytes(Flag);
            for(int i=0;i<flag.Length;i++)
            { 
                if(flag[i]!=buffer[i])
                   return 0;
            }
            return BitConverter.ToInt32(buffer, 8);
        }

        public byte[] GetBuffer()
        { 
            int offset = 0;
            // 28 covers the 16-byte header, the two flag bytes and five 2-byte length prefixes;
            // with IONames "A" and the rest empty the size is 29, and the final offset is also 29.
            byte[] buffer = new byte[28 + Encoding.UTF8.GetByteCount(IONames ?? "") + Encoding.UTF8.GetByteCount(IOTypes ?? "")
                + Encoding.UTF8.GetByteCount(IORWModes ?? "") + Encoding.UTF8.GetByteCount(IOValues ?? "")
                + Encoding.UTF8.GetByteCount(IOComments ?? "")];
            byte[] flag = Encoding.UTF8.GetBytes(Flag);
            Array.Copy(flag, buffer, flag.Length);
            offset += 16;
            buffer[offset++] = AutoFlag;
            buffer[offset++] = IOCount;

            MaxStr2Bin(IONames, buffer, ref offset);
            MaxStr2Bin(IOTypes, buffer, ref offset);
            MaxStr2Bin(IORWModes, buffer, ref offset);
            MaxStr2Bin(IOValues, buffer, ref offset);
            MaxStr2Bin(IOComments, buffer, ref offset);

            // Copies out exactly offset bytes, then stores that count at bytes 8 to 11 so
            // GetIOConfigSize can report it.
            byte[] buf = new byte[offset];
            Array.Copy(buffer, buf, offset);

            Array.Copy(BitConverter.GetBytes(offset), 0, buf, 8, 4);
            return buf;
        }

        /// <summary>
        /// Uses a one-byte length prefix: null or empty writes a single 0, otherwise the UTF-8 byte
        /// count followed by the bytes.
        /// </summary>
        public static void Str2Bin(String value, byte[] buffer,ref int offset)
        {
            if (value == null || value.Length==0)
            { 
                buffer[offset++] = 0; 
                return ;
            }
            
            byte[] buf=Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)buf.Length;
            Array.Copy(buf, 0, buffer, offset + 1, buf.Length);
            offset+=(buf.Length+1);
        }

        /// <summary>
        /// Reverses Str2Bin: a 0 prefix consumes one byte and yields an empty string.
        /// </summary>
        public static String Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            { 
                ++offset;
                return "";
            }
            String value=new String(Encoding.UTF8.GetChars(buffer, offset+1, buffer[offset]));
            offset += (buffer[offset]+1);
            return value;
        }

        /// <summary>
        /// BitConverter uses the machine's byte order, so these four bytes read back through
        /// Bin2Int as the same value only on a machine with the same endianness.
        /// </summary>
        public static void Int2Bin(Int32 value, byte[] buffer, ref int offset)
        {
            byte[] buf = BitConverter.GetBytes(value);
            Array.Copy(buf, 0, buffer, offset, buf.Length);
            offset += 4;

        }

        public static Int32 Bin2Int(byte[] buffer, ref int offset)
        {
            Int32 value=BitConverter.ToInt32(buffer,offset);
            offset = offset + 4;
            return value;
        }
        #region 支持大字符串

        /// <summary>
        /// Writes the UTF-8 byte count low byte first; for "AB|CD" it writes 05 00 and the five
        /// bytes, then advances offset by 7. Null or empty writes 00 00.
        /// </summary>
        public static void MaxStr2Bin(String value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }

            byte[] buf = Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)(buf.Length & 0xFF);
            buffer[offset + 1] = (byte)((buf.Length >> 8) & 0xFF);
            Array.Copy(buf, 0, buffer, offset + 2, buf.Length);
            offset += (buf.Length + 2);
        }
        /// <summary>
        /// 读取最大长度65535的字符串
        /// </summary>
        public static String Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Reassembles the low-byte-first length written by MaxStr2Bin.
            Int16 len = (short)(buffer[offset] | (buffer[offset + 1] << 8));

            if (len == 0)
            {
                offset = offset + 2;
                return "";
            }
            String value = new String(Encoding.UTF8.GetChars(buffer, offset + 2, len));
            offset += (len + 2);
            return value;
        }
        #endregion
    }
}
