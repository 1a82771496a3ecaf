namespace JaldeDor.Protocol
{
    /// <summary>
    /// CRC-16/Modbus (polynomial 0xA001 reflected, initial 0xFFFF), shared by the RTU master and
    /// the slave. On the wire the low byte goes first.
    /// </summary>
    public static class ModbusCRC
    {
        public static ushort Compute(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                {
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }
    }
}
