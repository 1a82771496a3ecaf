/*
 * Contracts between the host runtime and pluggable drivers and strategies. IOperate is the surface
 * the host exposes: application and device lookup, driver and strategy load, run and unload,
 * channel I/O on a Device, named I/O points, handle-based block files, flash and chip information,
 * and logging. IDriver and IStrategy are the callbacks a plug-in implements. The delegates
 * declared after each one have matching signatures, so IDriverInstance and IStrategyInstance can
 * hold those callbacks as properties.
 */
using System.IO.Ports;

/**
 * 描述：软件核心代码之底层接口定义
 * 日期：2011-09-27
 * 状态：开发中
 */

namespace JaldeDor
{
    #region 驱动



    /// <summary>
    /// Each value is a distinct power of two, so several types can be OR-ed into one mask such as
    /// ApplicationInstance.DebugMode and tested with AND; None is zero and matches no flag.
    /// </summary>
    public enum MessageType
    {
        None = 0,
        Debug = 1,
        Information = 2,
        Warning = 4,
        Error = 8,
        SysDebug = 16,
        SysInformation = 32,
        SysWarning = 64,
        SysError = 128,
        LcdOutput = 256,
    }
    /// <summary>
    /// The values are implicit and count up from SerialPort = 0 in declaration order, so inserting
    /// a member in the middle renumbers every later one wherever the number is stored.
    /// </summary>
    public enum DeviceConnMode { SerialPort, Ethernet, CAN, USB, SPI, I2C, SDIO, Zigbee, AD, DA, I, Q, PWM, Other, LoRa, NBIoT, }

    /// <summary>
    /// The flag is a plain int rather than a MessageType, and the data is given as a buffer with an
    /// offset and a count, so a listener should read only that slice.
    /// </summary>
    public delegate void DatadumpHandler(int flag, byte[] buffer, int offset, int count, string source);
    public interface IOperate
    {
        event DatadumpHandler Datadump;

        #region 应用操作
        ApplicationInstance GetApplication();
        #endregion
        #region 设备操作
        IDriverInstance GetDevice(string name);
        int DriverLoad(string name, object arg);
        int DriverRun(string name, object arg);
        int DriverUnload(string name, object arg);
        #endregion
        #region 策略操作
        IStrategyInstance GetStrategy(string name);
        int StrategyLoad(string name, object arg);
        int StrategyRun(string name, StrategyMode mode, object arg);
        int StrategyUnload(string name, object arg);
        #endregion
        #region 通道操作
        /// <summary>
        /// Channel calls receive the whole Device rather than a name, which gives the host both its
        /// connection settings and its runtime fields.
        /// </summary>
        int Open(Device dv);
        int Close(Device dv);
        int ClearAcceptBuffer(Device dv);
        int ClearSendBuffer(Device dv);
        int AcceptSize(Device dv);
        int Send(Device dv, byte[] buffer, int offset, int count);
        int Accept(Device dv, byte[] buffer, int offset, int count);
        #endregion

        #region IO基本操作，仅支持字符串
        string IORead(string name);
        int IOReadInt(string name);
        float IOReadFloat(string name);
        string IOReadEx(string name);
        int IOWrite(string name, string data);
        int IOWrite(string name, int data);
        int IOWrite(string name, float data);
        int IOWriteEx(string name, string data);
        int Extern_IOWrite(string name, string data);
        string IOReadMode(string name);
        #endregion

        #region IO文件操作
        /// <summary>
        /// Delete and create address a block by name, while the other block calls take an int
        /// handle instead.
        /// </summary>
        int IOBC_Del(string name);
        int IOBC_Create(string name, uint size);
        int IOBC_GetLength(int hander);
        int IOBC_Seek(int hander, int offset);
        int IOBC_Read(int hander, byte[] buffer, int offset, int count);
        int IOBC_Write(int hander, byte[] buffer, int offset, int count);
        int IOBC_Close(int hander);
        #endregion

        #region 芯片操作
        int GetBlockAddr(BLOCKTYPE BlockType);
        int GetBlockSize(BLOCKTYPE BlockType);
        /// <summary>
        /// 擦除Flash
        /// </summary>
        int EraseFlash(uint address, uint count);
        /// <summary>
        /// 读Flash
        /// </summary>
        /// <param name="address">读取地址</param>
        /// <param name="count">读取长度</param>
        /// <param name="buffer">读取数据</param>
        /// <returns>长度</returns>
        int ReadFlash(uint address, uint count, byte[] buffer);
        /// <summary>
        /// 写Flash
        /// </summary>
        /// <param name="address">写入地址</param>
        /// <param name="count">写入长度</param>
        /// <param name="buffer">写入数据</param>
        /// <returns>长度</returns>
        int WriteFlash(uint address, uint count, byte[] buffer);

        /// <summary>
        /// 显示操作系统信息
        /// </summary>
        string GetOSInfo();
        string GetNetMFVer();
        string GetDeviceName();
        string GetDeviceVer();
        string GetDeviceID();
        #endregion

        #region 其他操作
        int PassParameter(Device dv, int flag, string[] strPara, int[] intPara);
        void Print(MessageType type, string info, string source);
        object GetObject(Device dv, object obj);
        #endregion
    }

    /// <summary>
    /// Every value has zero in its low four bits, so AND with c_MEMORY_USAGE_MASK (0xf0) leaves it
    /// unchanged; for example, 0x30 &amp; 0xf0 = 0x30 for c_MEMORY_USAGE_CONFIG.
    /// c_MEMORY_USAGE_STORAGE_B has the same value, 0xF0, as the mask, so the two compare equal.
    /// </summary>
    public enum BLOCKTYPE
    {
        c_MEMORY_USAGE_YFDEPLOY_B = 0x70,
        c_MEMORY_USAGE_YFDEPLOY_A = 0xb0,
        c_MEMORY_USAGE_BOOTSTRAP = 0x10,
        c_MEMORY_USAGE_CODE = 0x20,
        c_MEMORY_USAGE_CONFIG = 0x30,
        c_MEMORY_USAGE_SYSTEMDATA = 0xd0,
        c_MEMORY_USAGE_DAT = 0x80,
        c_MEMORY_USAGE_DEPLOYMENT = 0x50,
        c_MEMORY_USAGE_FS = 0x40,
        c_MEMORY_USAGE_KEY = 0x00,
        c_MEMORY_USAGE_MASK = 0xf0,
        c_MEMORY_USAGE_SIMPLE_A = 0x90,
        c_MEMORY_USAGE_SIMPLE_B = 0xA0,
        c_MEMORY_USAGE_STORAGE_A = 0xE0,
        c_MEMORY_USAGE_STORAGE_B = 0xF0,
        c_MEMORY_USAGE_UPDATE = 0x60,
        c_MEMORY_USAGE_USERDATA = 0xc0,
    }

    public interface IDriver
    {
        /// <summary>
        /// 获取驱动信息
        /// </summary>
        DriverInfo GetDriverInfo();
        /// <summary>
        /// 驱动装入时执行一次
        /// </summary>
        /// <param name="dv">设备的数据结构</param>
        /// <param name="op">程序操作接口</param>
        /// <param name="arg">传递的参数</param>
        /// <returns>返回状态码</returns>
        int OnLoad(Device dv, IOperate op, object arg);
        /// <summary>
        /// 驱动运行，在独立进程中循环运行
        /// </summary>
        /// <param name="dv">设备的数据结构</param>
        /// <param name="op">程序操作接口</param>
        /// <param name="arg">传递的参数</param>
        /// <returns>返回状态码</returns>
        int OnRun(Device dv, IOperate op, object arg);
        /// <summary>
        /// 驱动卸载时执行一次
        /// </summary>
        /// <param name="dv">设备的数据结构</param>
        /// <param name="op">程序操作接口</param>
        /// <param name="arg">传递的参数</param>
        /// <returns>返回状态码</returns>
        int OnUnload(Device dv, IOperate op, object arg);
    }
    /// <summary>
    /// These three delegates match the IDriver method signatures, so an IDriver's OnLoad, OnRun and
    /// OnUnload can be assigned to the IDriverInstance properties with the same names.
    /// </summary>
    public delegate int OnDriverLoadHandler(Device dv, IOperate op, object arg);
    public delegate int OnDriverRunHandler(Device dv, IOperate op, object arg);
    public delegate int OnDriverUnloadHandler(Device dv, IOperate op, object arg);

    public interface IDriverInstance
    {
        GetDriverInfoHandler GetDriverInfo { get; set; }

        Device device { get; set; }

        IOperate operate { get; set; }

        OnDriverLoadHandler OnLoad { get; set; }

        OnDriverRunHandler OnRun { get; set; }

        OnDriverUnloadHandler OnUnload { get; set; }

        /// <summary>
        /// These events use the strategy run delegate rather than a driver one, so IStrategy.OnRun
        /// can subscribe directly, and each handler receives an IOperate and a StrategyMode.
        /// </summary>
        event OnStrategyRunHandler Run_Before;
        event OnStrategyRunHandler Run_After;

        void OnRun_Before(object parameter);
        void OnRun_After(object parameter);
    }
    #endregion

    #region 策略
    public interface IStrategy
    {
        /// <summary>
        /// 获取策略信息
        /// </summary>
        StrategyInfo GetStrategyInfo();
        /// <summary>
        /// 装入
        /// </summary>
        int OnLoad(IOperate op, object arg);
        /// <summary>
        /// 运行
        /// </summary>
        int OnRun(IOperate op, StrategyMode mode, object arg);
        /// <summary>
        /// 卸载
        /// </summary>
        int OnUnload(IOperate op, object arg);
    }
    /// <summary>
    /// These delegates match the IStrategy method signatures one for one, which lets
    /// IStrategyInstance hold a plug-in's callbacks in its OnLoad, OnRun and OnUnload properties.
    /// </summary>
    public delegate int OnStrategyLoadHandler(IOperate op, object arg);
    public delegate int OnStrategyRunHandler(IOperate op, StrategyMode mode, object arg);
    public delegate int OnStrategyUnloadHandler(IOperate op, object arg);

    public interface IStrategyInstance
    {
        Strategy strategy { get; set; }

        IOperate operate { get; set; }

        OnStrategyLoadHandler OnLoad { get; set; }

        OnStrategyRunHandler OnRun { get; set; }

        OnStrategyUnloadHandler OnUnload { get; set; }

        void Run();
        void Run(object arg);
    }
    #endregion
}
