using System;
using JaldeDor;

namespace #DriverName#
{
    /// <summary>
    /// $DriverName$: what the manager reads of the driver (its description and IO variables).
    /// </summary>
    public class Driver : IDriver
    {
        public string Name = "$DriverName$";

        public DriverInfo GetDriverInfo()
        {
            DriverInfo di = new DriverInfo();
            di.Name = Name;
            di.Ver = "$DriverVer$";
            di.Explain = "$DriverExplain$";
            di.Developer = "$DriverDeveloper$";
            di.Date = "$DriverDate$";
            // Serial connection, matching the port address and port config entries below.
            di.ConnMode = DeviceConnMode.SerialPort;
            di.Manufacturer = "$DriverManufacturer$";
            di.DeviceType = "$DriverDeviceType$";
            di.PortAddrExplain = "串口";
            di.PortAddrValue = "0";
            di.PortConfigExplain = "串口参数";
            di.PortConfigValue = "$PortConfig$";
            di.DeviceAddrExplain = "地址";
            di.DeviceAddrValue = "$DeviceAddr$";
            di.DeviceConfigExplain = "";
            di.DeviceConfigValue = "";
            di.ItemExplain = new string[] { "名称", "类型", "读写", "缺省值", "说明" };
            // TrimEnd drops the trailing '|' left by substitution. The five values line up with
            // the five ItemExplain columns.
            di.ItemValue = new string[] { "$DriverConfig01$".TrimEnd('|'), "$DriverConfig02$".TrimEnd('|'), "$DriverConfig03$".TrimEnd('|'), "$DriverConfig04$".TrimEnd('|'), "$DriverConfig05$".TrimEnd('|') };
            return di;
        }

        public int OnLoad(Device dv, IOperate op, object arg)
        {
            // This build only describes the driver, so the run hooks do nothing.
            return 0;
        }

        public int OnRun(Device dv, IOperate op, object arg)
        {
            return 0;
        }

        public int OnUnload(Device dv, IOperate op, object arg)
        {
            return 0;
        }
    }
}
