/*
 * Plain data holders that pass state between the runtime and its drivers and strategies. An
 * application instance owns lists of channels and strategies. Each Device carries its configured
 * connection settings and also runtime fields. DriverInfo and StrategyInfo are the return types of
 * the handler delegates declared beside them. IOData, IOItem and the two GeneralData classes carry
 * I/O values, and StrategyMode pairs a StrategyRunMode with a device name and a scan time.
 */
using System;
using System.Collections;

/**
 * 描述：软件核心代码之数据定义
 * 日期：2011-09-27
 * 状态：开发中
 */

namespace JaldeDor
{
    #region 实例

    public class ApplicationInstance
    {
        public string DeviceID="";
        public string Name="";
        public string Server="";
        public byte[] Config;
        /// <summary>
        /// Bitwise OR of five MessageType flags: Warning 4 + Error 8 + SysInformation 32 +
        /// SysWarning 64 + SysError 128 gives 236, so Debug, Information, SysDebug and LcdOutput
        /// are not set in the default mask.
        /// </summary>
        public uint DebugMode = (uint)(MessageType.Warning | MessageType.Error | MessageType.SysInformation | MessageType.SysWarning | MessageType.SysError);
        /// <summary>
        /// Both lists are untyped and, like Config, stay null until assigned, so readers must check
        /// for null and cast each entry.
        /// </summary>
        public ArrayList Channels;
        public ArrayList Strategys;
    }
    public class Device
    {
        /// <summary>
        /// 设备
        /// </summary>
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
        public ArrayList IOItems;


        /// <summary>
        /// Always allocated with four entries, all false at creation.
        /// </summary>
        public bool[] ShowFlag=new bool[4];

        //以下程序使用
        public int ErrorNum=0;
        public int ConnState;
        /// <summary>
        /// A separate 128-byte array is allocated for each Device, so two devices never share this
        /// scratch storage.
        /// </summary>
        public byte[] GlobalHeap = new byte[128];//数据点独立存储
        public int SockIndex;
        public object Tag;
        public object Obj;
        public System.IO.Ports.SerialPort SerialPort = null;

        public DriverInfo Info=null;
        public byte[] Config;
        
    }
    public class Strategy
    {
        /// <summary>
        /// 策略
        /// </summary>
        public int Disabled;
        public string Name;
        public StrategyInfo Info;
        public byte[] Config;
        public ArrayList Modes;
    }

    #endregion

    #region 驱动

    /// <summary>
    /// Marked for runtime serialization, as GeneralDataEx and IOItem are, while Device, DriverInfo
    /// and the instance classes are not.
    /// </summary>
    [Serializable]
    public class GeneralData
    {
        public string name = "";
        public int flag;
        public byte[] data;
        public GeneralData() { }
        public GeneralData(string name, int flag, byte[] data)
        {
            this.name = name;
            this.flag = flag;
            this.data = data;
        }
    }
    /// <summary>
    /// Holds one value and one array of each kind; only sData starts non-null, and every array
    /// starts null.
    /// </summary>
    [Serializable]
    public class GeneralDataEx
    {
        public byte bData;
        public int iData;
        public uint uData;
        public float fData;
        public byte[] bDatas;
        public int[] iDatas;
        public uint[] uDatas;
        public float[] fDatas;
        public string sData="";
        public string[] sDatas;
    }
    /// <summary>
    /// Its signature matches IDriver.GetDriverInfo, so that method can be stored directly in
    /// IDriverInstance.GetDriverInfo.
    /// </summary>
    public delegate DriverInfo GetDriverInfoHandler();
    public class DriverInfo
    {
        public string Name;
        public string Ver;
        public string Explain;
        public string Developer;
        public string Date;
        public int AutoFlag;
        public DeviceConnMode ConnMode;
        public string Manufacturer;
        public string DeviceType;
        public string PortAddrExplain;
        public string PortAddrValue;
        public string PortConfigExplain;
        public string PortConfigValue;
        public string DeviceAddrExplain;
        public string DeviceAddrValue;
        public string DeviceConfigExplain;
        public string DeviceConfigValue;
        public string[] ItemExplain;
        public string[] ItemValue;
        public int ConfigSize;
    }
    #endregion

    #region 策略
    public delegate StrategyInfo GetStrategyInfoHandler();
    public class StrategyInfo
    {
        public string Name;
        public int ConfigSize;

    }
    #endregion

    #region 数据

    /// <summary>
    /// 数据库1400首行
    /// </summary>
    public class IOData
    {
        /// <summary>
        /// Every field starts as an empty string, so a fresh IOData never hands out null text.
        /// </summary>
        public string Name="";
        public string Type="";
        public string Value="";
        public string Comment="";
        public string RWMode="";
        public string RWFlag="";
        public string LO="";
        public string HO="";
        public string DateTime="";
    }
    /// <summary>
    /// 数据库400首行
    /// </summary>
    [Serializable]
    public class IOItem
    {
        public string Name;
        /// <summary>
        /// Each IOItem gets its own eight-element array, all zeros at creation.
        /// </summary>
        public int[] Param=new int[8];
    }

    #endregion

    #region 模式

    public enum StrategyRunMode
    {
        None,//不运行
        Loop,//通用循环
        System_Loop,//系统循环

        Event_System_Launch_Before,//系统启动前
        Event_System_Launch_After,//系统启动后
        Event_System_Error_Process,//系统出错时
        
        Event_Driver_Run_Before,//驱动运行之前
        Event_Driver_Run_After,//驱动运行之后
    }
    public class StrategyMode
    {
        public StrategyRunMode RunMode;
        public string DeviceName;
        public int Scantime;
        /// <summary>
        /// Chains to the full constructor with None, an empty device name and a zero scan time, so
        /// DeviceName is never null on a default instance.
        /// </summary>
        public StrategyMode()
            : this(StrategyRunMode.None, "", 0)
        {
        }
        public StrategyMode(StrategyRunMode runMode, string deviceName, int scanTime)
        {
            this.RunMode = runMode;
            this.DeviceName = deviceName;
            this.Scantime = scanTime;
        }
    }

    #endregion
}
