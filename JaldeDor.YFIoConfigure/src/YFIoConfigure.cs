/*
 * These plain field-only classes hold configuration header records: an application header with
 * version, record sizes and counts, and channel, device and strategy headers. They have no
 * methods. Instances are handed to the matching YFIOSNative Get*Head calls.
 */
using System;

namespace JaldeDor
{

    public class ApplicationHead
    {
        /// <summary>
        /// The version, size and count fields have no initializer, so they start at zero.
        /// </summary>
        public uint Ver;
        public uint ApplicationHeadSize;
        public uint ChannelHeadSize;
        public uint DeviceHeadSize;
        public uint StrategyHeadSize;
        public uint StrategyModeSize;
        public uint IOItemSize;
        public uint IODataSize;
        public uint IODataCount;
        public uint ChannelCount;
        public uint StrategyCount;
        public uint ConfigSize;
        /// <summary>
        /// Unlike the numeric fields above, a new instance starts with Flag "YFIOs", empty Name and
        /// Server strings, and the limit and DebugMode values given here.
        /// </summary>
        public string Flag = "YFIOs";
        public string Name = "";
        public string Server = "";
        public int MaxDBCount = 256;
        public int MaxBCCount = 8;
        public uint DebugMode = 0xec;
        
    }

    public class ChannelHead
    {
        public int Disabled;
        public DeviceConnMode ConnMode;
        public int PortAddr;
        /// <summary>
        /// PortConfig has no initializer, so it stays null until assigned, while ChannelMode is set
        /// to 0 explicitly.
        /// </summary>
        public string PortConfig;
        public uint DeviceCount;
        public int ChannelMode = 0;
        
    }

    /// <summary>
    /// DeviceHead is the only one of these four classes marked Serializable.
    /// </summary>
    [Serializable()]
    public class DeviceHead
    {
        public int Disabled;
        public string Name;
        public int AutoFlag;
        
        public DeviceConnMode ConnMode;
        public int PortAddr;
        public string PortConfig;
        public int DeviceAddr;
        public string DeviceConfig;
        public int Scantime;
        public int Overtime;
        public int ErrorScantime;
        public int ErrorMaxScantime;
        public int AcceptBufferLength;
        public int SendBufferLength;
        public int ReadDataBufferLength;
        public int DebugMode;
        public uint IOItemCount;
        public uint ConfigSize;
        public uint PeSize;
        public uint PeAddr;
    }

    public class StrategyHead
    {
        public int Disabled;
        public string Name;

        public uint ModeCount;
        public uint ConfigSize;
        public uint PeSize;
        public uint PeAddr;
    }
}
