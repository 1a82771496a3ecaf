// Stand-in for the device runtime: example start. Loads the 010 driver (TTTT.dll) and the 003 and
// 008 strategies from their dlls beside this exe, opens the device on the serial port given, calls
// OnLoad, then OnRun in a loop, printing what op.Print receives and the IO values.
// Usage: DeviceRuntime.exe <serial port> [cycles]
using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace JaldeDor.DeviceRuntime
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: DeviceRuntime.exe <serial port> [cycles]");
                return 1;
            }
            int cycles = args.Length > 1 ? int.Parse(args[1]) : int.MaxValue;
            string dir = AppDomain.CurrentDomain.BaseDirectory;

            Runtime rt = new Runtime();
            rt.PortNames[0] = args[0];
            rt.AddIO("H", "I", "0", "RW");
            rt.AddIO("T", "F", "", "R");
            rt.AddIO("CSR", "F", "", "R");
            rt.AddIO("ST", "I", "", "R");

            Device dv = new Device { Name = "TTTT1", ConnMode = DeviceConnMode.SerialPort, PortAddr = 0, PortConfig = "9600,n,8,1", DeviceAddr = 1, Scantime = 1000, DebugMode = 1, IOItems = new ArrayList() };
            string[] items = { "T", "CSR", "ST" };
            int[] kinds = { 0, 2, 3 };
            for (int i = 0; i < items.Length; i++)
            {
                IOItem it = new IOItem { Name = items[i] };
                it.Param[0] = kinds[i];
                dv.IOItems.Add(it);
            }

            IDriver drv = Runtime.Load<IDriver>(Path.Combine(dir, "TTTT.dll"));
            dv.Info = drv.GetDriverInfo();
            IStrategy[] strategies = { Runtime.Load<IStrategy>(Path.Combine(dir, "YFUserStrategy_System.dll")), Runtime.Load<IStrategy>(Path.Combine(dir, "BcdStrategy.dll")) };
            StrategyMode mode = new StrategyMode(StrategyRunMode.Loop, "", dv.Scantime);

            rt.Open(dv);
            drv.OnLoad(dv, rt, null);
            foreach (IStrategy s in strategies)
                s.OnLoad(rt, null);
            for (int n = 0; n < cycles; n++)
            {
                int ret = drv.OnRun(dv, rt, null);
                foreach (IStrategy s in strategies)
                    s.OnRun(rt, mode, null);
                Console.Write("{0} OnRun={1}", dv.Info.Name, ret);
                foreach (IOData io in rt.IOTable.Values)
                    Console.Write(" {0}={1}", io.Name, io.Value);
                Console.WriteLine();
                Thread.Sleep(dv.Scantime);
            }
            foreach (IStrategy s in strategies)
                s.OnUnload(rt, null);
            drv.OnUnload(dv, rt, null);
            rt.Close(dv);
            return 0;
        }
    }
}
