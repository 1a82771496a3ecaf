// Stand-in for the .NET Micro Framework MFDeploy engine (MFDeployEngine.dll): port enumeration and
// connection, here to the one simulated device of SimDevice.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.SPOT.Debugger;

namespace Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine
{
    /// <summary>Order follows the transport combo boxes: 0 serial, 1 HID, 2 TCP/IP, 3 USB bulk.</summary>
    public enum TransportType { WIRE, HID, TCPIP, USBBULK }

    public enum PingConnectionType { TinyCLR, TinyBooter, NoConnection, MicroBooter }

    public class DebugOutputEventArgs : EventArgs
    {
        public DebugOutputEventArgs(string text) { Text = text; }
        public string Text { get; private set; }
    }

    public class MFPortDefinition
    {
        public MFPortDefinition(string name, string port) { Name = name; Port = port; }
        public string Name { get; private set; }
        public string Port { get; private set; }
        public TransportType Transport { get; protected set; }
        public override string ToString() { return Name; }
    }

    public class MFSerialPort : MFPortDefinition
    {
        public MFSerialPort(string name, string port) : base(name, port) { Transport = TransportType.WIRE; }
    }

    public class MFUsbPort : MFPortDefinition
    {
        public MFUsbPort(string name, TransportType transport) : base(name, name) { Transport = transport; }
    }

    public class MFTcpIpPort : MFPortDefinition
    {
        public MFTcpIpPort(string address) : base(address, address) { Transport = TransportType.TCPIP; }
    }

    public class MFDeploy : IDisposable
    {
        public event EventHandler<EventArgs> OnDeviceListUpdate;

        /// <summary>The simulated device answers on one port of each transport.</summary>
        public ReadOnlyCollection<MFPortDefinition> EnumPorts(TransportType transport)
        {
            List<MFPortDefinition> list = new List<MFPortDefinition>();
            switch (transport)
            {
                case TransportType.WIRE: list.Add(new MFSerialPort(SimDevice.SerialName, SimDevice.SerialName)); break;
                case TransportType.TCPIP: list.Add(new MFTcpIpPort(SimDevice.TcpName)); break;
                default: list.Add(new MFUsbPort(SimDevice.UsbName, transport)); break;
            }
            return list.AsReadOnly();
        }

        public MFDevice Connect(MFPortDefinition port, MFPortDefinition tinyBooterPort)
        {
            if (port == null || (port.Name != SimDevice.SerialName && port.Name != SimDevice.TcpName && port.Name != SimDevice.UsbName))
                throw new InvalidOperationException("No device on " + (port == null ? "(none)" : port.Name));
            MFDevice dev = new MFDevice(SimDevice.Instance);
            dev.Rebooted += delegate { if (OnDeviceListUpdate != null) OnDeviceListUpdate(this, EventArgs.Empty); };
            return dev;
        }

        public void Dispose() { }
    }

    public class MFDevice : IDisposable
    {
        internal event EventHandler Rebooted;
        public event EventHandler<DebugOutputEventArgs> OnDebugText;
        readonly Microsoft.SPOT.Debugger.Engine engine;

        readonly Action<string> debugText;

        internal MFDevice(SimDevice sim)
        {
            engine = new Microsoft.SPOT.Debugger.Engine(sim);
            debugText = delegate (string s) { if (OnDebugText != null) OnDebugText(this, new DebugOutputEventArgs(s)); };
            sim.DebugText += debugText;
        }

        public Microsoft.SPOT.Debugger.Engine DbgEngine { get { return engine; } }

        public PingConnectionType Ping()
        {
            // This stub never reports TinyBooter or MicroBooter, which the real engine can return
            // when the device is in its bootloader.
            return engine.Connected ? PingConnectionType.TinyCLR : PingConnectionType.NoConnection;
        }

        public bool Reboot(bool coldBoot)
        {
            if (!engine.Connected) return false;
            // The stub ignores coldBoot, which the real engine uses to choose a full reboot or a
            // restart of the runtime only.
            engine.Sim.Reboot();
            if (Rebooted != null) Rebooted(this, EventArgs.Empty);
            return true;
        }

        public void Dispose()
        {
            engine.Connected = false;
            engine.Sim.DebugText -= debugText;
        }
    }
}

namespace Microsoft.NetMicroFramework.Tools.MFDeployTool
{
    using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;

    /// <summary>The MFDeploy command-line parser; only the interface option "/I:Serial|USB|TcpIp:name".</summary>
    public class ArgumentParser
    {
        public MFPortDefinition Interface { get; private set; }

        public bool ValidateArgs(string args, out string error)
        {
            error = null;
            Interface = null;
            string[] parts = (args ?? "").Split(new char[] { ':' }, 3);
            if (parts.Length == 3 && parts[0].Equals("/I", StringComparison.OrdinalIgnoreCase) && parts[2].Trim().Length > 0)
            {
                string name = parts[2].Trim();
                switch (parts[1].ToLowerInvariant())
                {
                    case "serial": Interface = new MFSerialPort(name, name); break;
                    case "usb": Interface = new MFUsbPort(name, TransportType.USBBULK); break;
                    case "tcpip": Interface = new MFTcpIpPort(name); break;
                }
            }
            if (Interface == null) error = "Invalid interface: " + args;
            return Interface != null;
        }
    }
}
