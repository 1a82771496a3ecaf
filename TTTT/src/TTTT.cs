/*
 * Serial Modbus RTU driver: OnLoad wraps the device's serial port in a ModbusRTU stored in dv.Tag,
 * and each OnRun reads two registers from address 0 into a shared buffer. It then writes a value
 * to every IO item whose RWFlag reads "R", with Param[0] choosing the output: 0 and 1 give a
 * 32-bit value divided by 10, 2 gives the link's Csr, and 3 gives the read's return code. OnRun
 * needs OnLoad to have run first.
 */
using JaldeDor.Protocol;


namespace JaldeDor
{		
	public class TTTT : IDriver
	{
		public string Name = "TTTT";

		public DriverInfo GetDriverInfo()
		{
			DriverInfo di = new DriverInfo();
			di.Name = this.Name;
			di.Ver = "1.0";
			di.Explain = "Modbus RTU 读保持寄存器0-1";
			di.ConnMode = DeviceConnMode.SerialPort;
			di.Manufacturer = "Modbus";
			di.DeviceType = this.Name;
			di.PortAddrExplain = "串口";
			di.PortAddrValue = "0";
			di.PortConfigExplain = "串口参数";
			di.PortConfigValue = "9600,n,8,1";
			di.DeviceAddrExplain = "地址";
			di.DeviceAddrValue = "1";
			di.DeviceConfigExplain = "";
			di.DeviceConfigValue = "";
			di.ItemExplain = new string[] { "类型" };
			di.ItemValue = new string[] { "数值|数值|通讯成功率|状态" };
			return di;
		}

		public int OnLoad(Device dv, IOperate op, object arg)
		{
			if(dv.DebugMode!=0)
				op.Print(MessageType.Debug, "OnLoad", this.Name);
			dv.Tag = new ModbusRTU(new JaldeDor.Protocol.CydeVo_SerialPort(dv, op));

			return 0;

		}
		
		/// <summary>
		/// Holds the two registers from the last read and is kept between OnRun calls on this
		/// driver instance.
		/// </summary>
		ushort[] buffer = new ushort[2];

		public int OnRun(Device dv, IOperate op, object arg)
		{
			ModbusRTU mtp = (ModbusRTU)dv.Tag;
            int ret = 0;
            try
            {
                // Any exception from the read is folded into ret as -1 below.
                ret = mtp.Read((byte)dv.DeviceAddr, ModbusRTU.ModbusType.V, 0, buffer, 2);
               
            }
            catch
            {
                ret = -1;
            }

			foreach(IOItem io in dv.IOItems)
			{
			    string str = op.IOReadEx(io.Name + ".RWFlag");
			    if (ret == 0 && str == "R")
			    {
			        switch (io.Param[0])
			        {
			            case 0:
			                
			                byte[] b = new byte[4] { (byte)((buffer[0] >> 8) & 0xFF), (byte)(buffer[0] & 0xFF), (byte)((buffer[1] >> 8) & 0xFF), (byte)(buffer[1] & 0xFF) };

			                // The low byte of the second register becomes the top byte, so
			                // registers 0x1234 and 0x5678 give 0x78563412.
			                int result = (b[3] << 24) | (b[2] << 16) | (b[1] << 8) | (b[0] << 0);
			                op.IOWrite(io.Name,GetFloat((float) (result/10.0)));
			                break;
			            case 1:
			                
			                byte[] b1 = new byte[4] { (byte)((buffer[0] >> 8) & 0xFF), (byte)(buffer[0] & 0xFF), (byte)((buffer[1] >> 8) & 0xFF), (byte)(buffer[1] & 0xFF) };

			                int result1 = (b1[3] << 24) | (b1[2] << 16) | (b1[1] << 8) | (b1[0] << 0);
			                op.IOWrite(io.Name,GetFloat((float) (result1/10.0)));
                            break;

                    }
			    }
			    // Items 2 and 3 are written even when the read failed, so they can report the
			    // failure.
			    if (str == "R")
			    {
			        if (io.Param[0] == 2)
			        {
			            op.IOWrite(io.Name, mtp.Csr.ToString("F2"));
			        }
                    else
                        if (io.Param[0] == 3)
                        {
                            op.IOWrite(io.Name, ret);
                        }
			    }
			}
		    return ret;
		}

		public int OnUnload(Device dv, IOperate op, object arg)
		{
			if(dv.DebugMode!=0)
				op.Print(MessageType.Debug, "OnUnload", this.Name);
			return 0;
		}

        /// <summary>
        /// Formats the value with as few decimals as possible, from five down to none. For example,
        /// 12.34 first prints as "12.34000"; its last three places are zero, and the next digit, 4,
        /// picks F2, giving "12.34".
        /// </summary>
        string GetFloat(float value)
        {
            string tmp = value.ToString("F5");
            int len = tmp.Length-1;
            for (int i = 0; i < 3; i++)
            {
                // A trailing 9 is skipped like a 0, so float noise such as 2.99999 falls through
                // to a shorter format that rounds it.
                if (tmp[len - i] != '0' && tmp[len - i] != '9')
                {
                    tmp = value.ToString("F" + (5-i));
                    return tmp;
                }
            }
            for (int i = 3; i < 5; i++)
            {
                if (tmp[len - i] != '0')
                {
                    tmp = value.ToString("F" + (5 - i));
                    return tmp;
                }
            }
            return value.ToString("F0");
        }
	}
}
