/*
 * Holds a min and a max float plus one type byte for each of sixteen channels, and converts them
 * to and from a 152-byte block tagged YFMC. Dump writes the same 9-byte-per-channel layout that
 * the byte constructor reads, so the two must change together.
 */
using System;
using System.Text;

namespace JaldeDor
{
    public class YFMeterConfig
    {
        public float[] min = new float[16];
        /// <summary>
        /// Defaults are min 0, max 100 and type 0 on every channel, and they are kept when the byte
        /// constructor rejects its input.
        /// </summary>
        public float[] max = new float[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public byte[] type = new byte[16];

        public YFMeterConfig()
        {

        }

        public YFMeterConfig(byte[] buffer)
        {
            // A block shorter than 152 bytes, or one without the tag, is ignored without error.
            if (buffer.Length < 152)
            {
                return;
            }

            if (buffer[0] != (byte)'Y' || buffer[1] != (byte)'F' || buffer[2] != (byte)'M' || buffer[3] != (byte)'C')
            {
                return;
            }

            // Records are 9 bytes each starting at offset 8, holding min, then max, then type;
            // channel 15 reads min at 143, max at 147 and type at 151, the block's last byte.
            for (int i = 0; i < min.Length; i++)
            {
                min[i] = BitConverter.ToSingle(buffer, 8 + i * 9);
                max[i] = BitConverter.ToSingle(buffer, 8 + i * 9 + 4);

                type[i] = buffer[8 + i * 9 + 8];
            }
        }

        public byte[] Dump()
        {
            // Bytes 4 to 7 stay zero, matching the gap that the reader skips.
            byte[] buffer = new byte[152];
            buffer[0] = (byte)'Y';
            buffer[1] = (byte)'F';
            buffer[2] = (byte)'M';
            buffer[3] = (byte)'C';

            for (int i = 0; i < min.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(min[i]), 0, buffer, 8 + i * 9, 4);
                Array.Copy(BitConverter.GetBytes(max[i]), 0, buffer, 8 + i * 9 + 4, 4);
                buffer[8 + i * 9 + 8] = type[i];
            }

            return buffer;
        }
    }

}
