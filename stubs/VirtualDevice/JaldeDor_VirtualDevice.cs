// Stand-in for the device-side virtual-device driver, the driver 040's config plug-in
// (JaldeDor_VirtualDeviceConfig: an IO data name and an ID) belongs to. The driver itself runs in
// the device firmware and is not part of this project. The manager's build puts this assembly in
// Driver\ with its .pe and 040's plug-in beside it, so 用户设备 lists the driver and shows that
// plug-in's panel. Its description is what the dialog shows; OnLoad, OnRun and OnUnload do nothing.
namespace JaldeDor
{
    public class JaldeDor_VirtualDevice : IDriver
    {
        public string Name = "JaldeDor_VirtualDevice";

        public DriverInfo GetDriverInfo()
        {
            DriverInfo di = new DriverInfo();
            di.Name = this.Name;
            di.Ver = "1.0";
            di.Explain = "虚拟设备";
            di.ConnMode = DeviceConnMode.Other;
            di.Manufacturer = "JaldeDor";
            di.DeviceType = "VirtualDevice";
            di.PortAddrExplain = "";
            di.PortAddrValue = "";
            di.PortConfigExplain = "";
            di.PortConfigValue = "";
            di.DeviceAddrExplain = "地址";
            di.DeviceAddrValue = "1";
            di.DeviceConfigExplain = "";
            di.DeviceConfigValue = "";
            di.ItemExplain = new string[0];
            di.ItemValue = new string[0];
            return di;
        }

        public int OnLoad(Device dv, IOperate op, object arg)
        {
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
