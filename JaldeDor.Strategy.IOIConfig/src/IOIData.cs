using System;
using System.Text;

namespace JaldeDor
{
    /// <summary>
    /// Field codec of the IOI block: a string is a one-byte UTF-8 length and its bytes.
    /// </summary>
    public class IOIData
    {
        public static void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)bytes.Length;
            Array.Copy(bytes, 0, buffer, offset + 1, bytes.Length);
            offset += bytes.Length + 1;
        }

        public static string Bin2Str(byte[] buffer, ref int offset)
        {
            int len = buffer[offset];
            string str = Encoding.UTF8.GetString(buffer, offset + 1, len);
            offset += len + 1;
            return str;
        }

        /// <summary>
        /// No reader fixes the algorithm; this is the plain 8-bit sum (low byte of the sum of the
        /// bytes).
        /// </summary>
        public static byte GetCRC(byte[] buffer, int offset, int count)
        {
            byte sum = 0;
            for (int i = offset; i < offset + count; i++)
                sum += buffer[i];
            return sum;
        }
    }
}
