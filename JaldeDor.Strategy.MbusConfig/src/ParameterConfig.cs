/*
 * Serializes internal settings as an 8-byte marker, the grab type, three hour/minute pairs, an
 * address count, a 4-byte offset and byte-length-prefixed address strings. The buffer constructor
 * checks the marker and parses with IOConfig's helpers. Dump writes the same order into a scratch
 * array and trims it.
 */
using System;

namespace JaldeDor
{
    /// <summary>
    /// 该参数段为 内部配置使用
    /// </summary>
    public class ParameterConfig
    {
        /// <summary>
        /// 配置是否有效
        /// </summary>
        public bool IsConfigOK = false;
        private byte[] Flag = { 0x4D, 0x62, 0x75, 0x73, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// 抓取方式 GrabType
        /// </summary>
        public byte GrabType = 1;//自动抓取
        /// <summary>
        /// 透明采集时间 GatheringTime
        /// </summary>
        public byte[] GatheringTimeH = new byte[] { 0, 8, 16 };
        /// <summary>
        /// Minutes default to zero, so the default gathering times are 0:00, 8:00 and 16:00.
        /// </summary>
        public byte[] GatheringTimeM = new byte[3];
        /// <summary>
        /// MbusAddrCount 个数
        /// </summary>
        public byte AddrCount;
        /// <summary>
        /// MbusAddrOffset Mbus地址偏移
        /// </summary>
        public int AddrOffset;
        /// <summary>
        /// MbusAddrs Mbus地址表
        /// </summary>
        public string[] Addrs;
        public ParameterConfig()
        { }
        public ParameterConfig(byte[] buffer)
        {
            try
            {
                if (buffer == null) return;
                for (int i = 0; i < Flag.Length; i++)
                {
                    // A mismatch returns with IsConfigOK still false and every field at its
                    // default.
                    if (buffer[i] != Flag[i]) return;
                }
                int offset = 8;
                //采集方式
                GrabType = buffer[offset++];
                // Hours and minutes are interleaved per slot, the same order Dump writes them.
                GatheringTimeH[0] = buffer[offset++];
                GatheringTimeM[0] = buffer[offset++];
                GatheringTimeH[1] = buffer[offset++];
                GatheringTimeM[1] = buffer[offset++];
                GatheringTimeH[2] = buffer[offset++];
                GatheringTimeM[2] = buffer[offset++];
                //-------------
                AddrCount = buffer[offset++];
                AddrOffset = IOConfig.Bin2Int(buffer, ref offset);
                Addrs = new string[AddrCount];
                for (int i = 0; i < Addrs.Length; i++)
                {
                    Addrs[i] = IOConfig.Bin2Str(buffer, ref offset);
                }
                // Set only after every address has been read. A read past the end throws into the
                // empty catch, which leaves IsConfigOK false while the fields read before the
                // throw keep their new values.
                IsConfigOK = true;
            }
            catch { }
        }
        /// <summary>
        /// 返回有效  内部配置
        /// </summary>
        /// <returns></returns>
        public byte[] Dump()
        {
            // The fixed part takes 20 bytes, and each address adds 1 plus its UTF-8 length. For
            // example, addresses "01" and "02" give 26 bytes, all of which must fit in this
            // 10240-byte array.
            byte[] ConfigBuf = new byte[1024 * 10];
            Array.Copy(Flag, ConfigBuf, 8);
            int offset = 8;
            ConfigBuf[offset++] = GrabType;
            ConfigBuf[offset++] = GatheringTimeH[0];
            ConfigBuf[offset++] = GatheringTimeM[0];
            ConfigBuf[offset++] = GatheringTimeH[1];
            ConfigBuf[offset++] = GatheringTimeM[1];
            ConfigBuf[offset++] = GatheringTimeH[2];
            ConfigBuf[offset++] = GatheringTimeM[2];
            // The count comes from Addrs.Length, not the AddrCount field, so Addrs must be set
            // before Dump.
            byte AddrCount = (byte)Addrs.Length;
            ConfigBuf[offset++] = AddrCount;
            IOConfig.Int2Bin(AddrOffset, ConfigBuf, ref offset);
            for (int i = 0; i < AddrCount; i++)
            {
                IOConfig.Str2Bin(Addrs[i], ConfigBuf, ref offset);
            }
            byte[] RetBuf = new byte[offset];
            Array.Copy(ConfigBuf, RetBuf, RetBuf.Length);
            return RetBuf;
        }

    }

}
