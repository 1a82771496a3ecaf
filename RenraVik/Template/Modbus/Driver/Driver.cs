using System;
using JaldeDor;
using JaldeDor.Protocol;

namespace #DriverName#
{
    /// <summary>
    /// $DriverName$: Modbus driver of $ValueCount$ values, made by the RenraVik Modbus wizard.
    /// </summary>
    public class Driver : IDriver
    {
        public string Name = "$DriverName$";

        public DriverInfo GetDriverInfo()
        {
            DriverInfo di = new DriverInfo();
            di.Name = Name;
            return di;
        }

        public int OnLoad(Device dv, IOperate op, object arg)
        {
            // OnRun casts dv.Tag back to ModbusRTU, so OnLoad must run first.
            dv.Tag = new ModbusRTU(new CydeVo_SerialPort(dv, op));
            return 0;
        }

        public int OnRun(Device dv, IOperate op, object arg)
        {
            ModbusRTU mbus = (ModbusRTU)dv.Tag;
            int ReturnValue = 0;
            #CommandLine003#
            #CommandLine001#
            // A nonzero code from the read commands skips writing every IO item.
            if (ReturnValue != 0)
                return ReturnValue;
            foreach (IOItem item in dv.IOItems)
            {
                #CommandLine002#
            }
            return ReturnValue;
        }

        public int OnUnload(Device dv, IOperate op, object arg)
        {
            return 0;
        }

        string GetFloat(float value)
        {
            string tmp = value.ToString("F5");
            int len = tmp.Length - 1;
            for (int i = 0; i < 3; i++)
            {
                // The last three digits of F5 are treated as rounding noise if 0 or 9. Example:
                // 1.29999 gives F2, "1.30". 1.25 gives "1.25", and 3 gives "3".
                if (tmp[len - i] != '0' && tmp[len - i] != '9')
                    return value.ToString("F" + (5 - i));
            }
            for (int i = 3; i < 5; i++)
            {
                if (tmp[len - i] != '0')
                    return value.ToString("F" + (5 - i));
            }
            return value.ToString("F0");
        }
    }
}
