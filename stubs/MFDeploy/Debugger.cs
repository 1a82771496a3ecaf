// Stand-in for the .NET Micro Framework debugger engine (Microsoft.SPOT.Debugger.dll): the wire
// protocol calls the project makes, answered by the simulated device of SimDevice.cs.
// Commands is a namespace here (the real SDK has a class) so that both "using ...Commands;" and,
// through an alias, "Commands.X" compile.
using Microsoft.SPOT.Debugger.WireProtocol.Commands;

namespace Microsoft.SPOT.Debugger.WireProtocol.Commands
{
    public class Monitor_FlashSectorMap
    {
        public struct FlashSectorData
        {
            public uint m_address;
            public uint m_size;
            public uint m_flags;
        }

        public class Reply
        {
            public FlashSectorData[] m_map;
        }
    }

    public class Monitor_Custom
    {
        public class Reply
        {
            public byte[] m_data;
        }
    }
}

namespace Microsoft.SPOT.Debugger.WireProtocol
{
    public class IncomingMessage
    {
        readonly bool ack;

        public IncomingMessage(bool ack, object payload) { this.ack = ack; Payload = payload; }

        public object Payload { get; private set; }

        public static bool IsPositiveAcknowledge(IncomingMessage msg) { return msg != null && msg.ack; }
    }
}

namespace Microsoft.SPOT.Debugger
{
    using Microsoft.SPOT.Debugger.WireProtocol;
    using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;

    /// <summary>One connection's view of the device; every call fails once the connection is disposed.</summary>
    public class Engine
    {
        internal readonly SimDevice Sim;
        internal bool Connected = true;

        internal Engine(SimDevice sim) { Sim = sim; }

        public Monitor_FlashSectorMap.Reply GetFlashSectorMap()
        {
            if (!Connected) return null;
            Monitor_FlashSectorMap.Reply reply = new Monitor_FlashSectorMap.Reply();
            reply.m_map = new Monitor_FlashSectorMap.FlashSectorData[SimDevice.Sectors.GetLength(0)];
            for (int i = 0; i < reply.m_map.Length; i++)
            {
                reply.m_map[i].m_address = SimDevice.Sectors[i, 0];
                reply.m_map[i].m_size = SimDevice.Sectors[i, 1];
                reply.m_map[i].m_flags = SimDevice.Sectors[i, 2];
            }
            return reply;
        }

        public bool ReadMemory(uint address, uint length, out byte[] buf)
        {
            buf = null;
            return Connected && Sim.Read(address, length, out buf);
        }

        public bool WriteMemory(uint address, byte[] buf, int offset, int length)
        {
            return Connected && Sim.Write(address, buf, offset, length);
        }

        public bool EraseMemory(uint address, uint length)
        {
            return Connected && Sim.Erase(address, length);
        }

        public bool PauseExecution() { return Connected && Sim.SetRunning(false); }

        public bool ResumeExecution() { return Connected && Sim.SetRunning(true); }

        /// <summary>The vendor firmware's extension command; the simulated device serves command 15.</summary>
        public IncomingMessage CustomCommand(uint command, byte[] data, int offset, int length)
        {
            byte[] reply = null;
            if (!Connected || command != 15u || data == null) return new IncomingMessage(false, null);
            byte[] req = new byte[length];
            System.Array.Copy(data, offset, req, 0, length);
            reply = Sim.Custom(req);
            if (reply == null) return new IncomingMessage(false, null);
            Monitor_Custom.Reply payload = new Monitor_Custom.Reply();
            payload.m_data = reply;
            return new IncomingMessage(true, payload);
        }
    }
}
