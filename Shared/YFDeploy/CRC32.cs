using System;

namespace JaldeDor
{
    /// <summary>
    /// CRC of the device's config records (the DataCRC of the 80-byte record head): polynomial
    /// 0x04C11DB7, most significant bit first, the seed as given and no final xor.
    /// </summary>
    public static class CRC32
    {
        static readonly uint[] table = MakeTable();

        static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i << 24;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 0x80000000) != 0 ? (c << 1) ^ 0x04C11DB7 : c << 1;
                }
                t[i] = c;
            }
            return t;
        }

        public static uint Compute(byte[] buf, int offset, int length, uint crc)
        {
            for (int i = offset; i < offset + length; i++)
            {
                crc = table[((crc >> 24) ^ buf[i]) & 0xFF] ^ (crc << 8);
            }
            return crc;
        }
    }
}
