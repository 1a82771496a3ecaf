/*
 * Holds a pair of float values, a and b, for each of sixteen channels and converts them to and
 * from a 136-byte block tagged YFAD. Dump writes the same layout that the byte constructor reads,
 * so a dumped block loads back to equal values.
 */
using System;
using System.Text;

namespace JaldeDor
{
    public class YFADConfig
    {
        /// <summary>
        /// Defaults are a of 1 and b of 0 on every channel; they stay in place when the byte
        /// constructor rejects its input.
        /// </summary>
        public float[] a = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        public float[] b = new float[16];
        public YFADConfig()
        {

        }

        public YFADConfig(byte[] buffer)
        {
            // A block shorter than 136 bytes, or one without the tag, is ignored without error and
            // the defaults remain.
            if(buffer.Length<136)
            {
                return;
            }

            if(buffer[0]!=(byte)'Y' || buffer[1] != (byte)'F' || buffer[2] != (byte)'A'|| buffer[3] != (byte)'D')
            {
                return;
            }

            // Each channel takes 8 bytes starting at offset 8, a first and then b; channel 3 reads
            // a at 32 and b at 36, and channel 15 ends at byte 136.
            for(int i=0;i<a.Length;i++)
            {
                a[i] = BitConverter.ToSingle(buffer, 8 + i*8);
                b[i] = BitConverter.ToSingle(buffer, 8 + i * 8+4);
            }
        }

        public byte[] Dump()
        {
            // Bytes 4 to 7 stay zero, and the floats use BitConverter's machine byte order.
            byte[] buffer = new byte[136];
            buffer[0] = (byte)'Y';
            buffer[1] = (byte)'F';
            buffer[2] = (byte)'A';
            buffer[3] = (byte)'D';

            for (int i = 0; i < a.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(a[i]), 0, buffer, 8 + i * 8, 4);
                Array.Copy(BitConverter.GetBytes(b[i]), 0, buffer, 8 + i * 8+4, 4);
            }

            return buffer;
        }
    }

}
