// Stand-in for the device runtime (the firmware that loads drivers and strategies and implements
// IOperate): an in-memory IO table and device channels on System.IO.Ports serial ports. Only the
// members the project's drivers and strategies call do work; the others throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace JaldeDor.DeviceRuntime
{
    public class Runtime : IOperate
    {
        public event DatadumpHandler Datadump;

        /// <summary>IO table: point name → IOData (Value, RWFlag …)</summary>
        public Dictionary<string, IOData> IOTable = new Dictionary<string, IOData>();
        /// <summary>Device PortAddr → serial port name (default "COM" + PortAddr)</summary>
        public Dictionary<int, string> PortNames = new Dictionary<int, string>();
        public TextWriter Out = Console.Out;

        public void AddIO(string name, string type, string value, string rwFlag)
        {
            IOTable[name] = new IOData { Name = name, Type = type, Value = value, RWFlag = rwFlag };
        }

        /// <summary>Loads the first class in the dll that implements T (IDriver or IStrategy).</summary>
        public static T Load<T>(string file) where T : class
        {
            foreach (Type t in Assembly.LoadFrom(file).GetTypes())
                if (typeof(T).IsAssignableFrom(t) && !t.IsAbstract)
                    return (T)Activator.CreateInstance(t);
            return null;
        }

        #region 通道操作
        class Channel
        {
            public Stream Stream;
            public Queue<byte> Rx = new Queue<byte>();
        }
        Dictionary<Device, Channel> channels = new Dictionary<Device, Channel>();

        public virtual int Open(Device dv)
        {
            string name;
            if (!PortNames.TryGetValue(dv.PortAddr, out name))
                name = "COM" + dv.PortAddr;
            // "9600,n,8,1"
            string[] cfg = (dv.PortConfig ?? "9600,n,8,1").Split(',');
            Channel ch = new Channel();
            try
            {
                dv.SerialPort = new SerialPort(name, int.Parse(cfg[0]), ParityOf(cfg[1]), int.Parse(cfg[2]), cfg[3] == "2" ? StopBits.Two : StopBits.One);
                dv.SerialPort.Open();
                ch.Stream = dv.SerialPort.BaseStream;
            }
            catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mono 6.8 sets DTR on open, which a pseudo-terminal (socat pair) refuses with
                // ENOTTY; such a device is read and written as a file.
                dv.SerialPort = null;
                ch.Stream = new FileStream(name, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            channels[dv] = ch;
            new Thread(() =>
            {
                byte[] b = new byte[256];
                try
                {
                    for (int n; (n = ch.Stream.Read(b, 0, b.Length)) > 0; )
                        lock (ch.Rx)
                            for (int i = 0; i < n; i++)
                                ch.Rx.Enqueue(b[i]);
                }
                catch (Exception) { }   // closed
            }) { IsBackground = true }.Start();
            return 0;
        }

        static Parity ParityOf(string p)
        {
            switch (p.ToLower())
            {
                case "o": return Parity.Odd;
                case "e": return Parity.Even;
                case "m": return Parity.Mark;
                case "s": return Parity.Space;
                default: return Parity.None;
            }
        }

        public virtual int Close(Device dv)
        {
            channels[dv].Stream.Close();
            channels.Remove(dv);
            return 0;
        }

        public virtual int ClearAcceptBuffer(Device dv)
        {
            Channel ch = channels[dv];
            lock (ch.Rx)
                ch.Rx.Clear();
            return 0;
        }

        public virtual int ClearSendBuffer(Device dv)
        {
            return 0;
        }

        public virtual int AcceptSize(Device dv)
        {
            Channel ch = channels[dv];
            lock (ch.Rx)
                return ch.Rx.Count;
        }

        public virtual int Send(Device dv, byte[] buffer, int offset, int count)
        {
            Stream s = channels[dv].Stream;
            s.Write(buffer, offset, count);
            s.Flush();
            return count;
        }

        public virtual int Accept(Device dv, byte[] buffer, int offset, int count)
        {
            Channel ch = channels[dv];
            int n = 0;
            lock (ch.Rx)
                for (; n < count && ch.Rx.Count > 0; n++)
                    buffer[offset + n] = ch.Rx.Dequeue();
            return n;
        }
        #endregion

        #region IO
        public string IORead(string name)
        {
            IOData io;
            return IOTable.TryGetValue(name, out io) ? io.Value : "";
        }

        public int IOReadInt(string name)
        {
            return (int)IOReadFloat(name);
        }

        public float IOReadFloat(string name)
        {
            float v;
            float.TryParse(IORead(name), out v);
            return v;
        }

        /// <summary>"name.Field" reads a field of the point (RWFlag, Type …), a plain name its Value</summary>
        public string IOReadEx(string name)
        {
            IOData io;
            FieldInfo f = Field(name, out io);
            return f == null ? "" : (string)f.GetValue(io);
        }

        public int IOWriteEx(string name, string data)
        {
            IOData io;
            FieldInfo f = Field(name, out io);
            if (f == null)
                return -1;
            f.SetValue(io, data);
            return 0;
        }

        FieldInfo Field(string name, out IOData io)
        {
            int dot = name.LastIndexOf('.');
            string field = "Value";
            if (dot > 0 && !IOTable.ContainsKey(name))
            {
                field = name.Substring(dot + 1);
                name = name.Substring(0, dot);
            }
            if (!IOTable.TryGetValue(name, out io))
                return null;
            return typeof(IOData).GetField(field);
        }

        public int IOWrite(string name, string data)
        {
            IOData io;
            if (!IOTable.TryGetValue(name, out io))
                return -1;
            io.Value = data;
            io.DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff");
            return 0;
        }

        public int IOWrite(string name, int data) { return IOWrite(name, data.ToString()); }
        public int IOWrite(string name, float data) { return IOWrite(name, data.ToString()); }
        public int Extern_IOWrite(string name, string data) { return IOWrite(name, data); }
        #endregion

        public void Print(MessageType type, string info, string source)
        {
            Out.WriteLine("[{0}] {1}: {2}", type, source, info);
        }

        #region 未用
        public ApplicationInstance GetApplication() { throw new NotSupportedException(); }
        public IDriverInstance GetDevice(string name) { throw new NotSupportedException(); }
        public int DriverLoad(string name, object arg) { throw new NotSupportedException(); }
        public int DriverRun(string name, object arg) { throw new NotSupportedException(); }
        public int DriverUnload(string name, object arg) { throw new NotSupportedException(); }
        public IStrategyInstance GetStrategy(string name) { throw new NotSupportedException(); }
        public int StrategyLoad(string name, object arg) { throw new NotSupportedException(); }
        public int StrategyRun(string name, StrategyMode mode, object arg) { throw new NotSupportedException(); }
        public int StrategyUnload(string name, object arg) { throw new NotSupportedException(); }
        public string IOReadMode(string name) { throw new NotSupportedException(); }
        public int IOBC_Del(string name) { throw new NotSupportedException(); }
        public int IOBC_Create(string name, uint size) { throw new NotSupportedException(); }
        public int IOBC_GetLength(int hander) { throw new NotSupportedException(); }
        public int IOBC_Seek(int hander, int offset) { throw new NotSupportedException(); }
        public int IOBC_Read(int hander, byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public int IOBC_Write(int hander, byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public int IOBC_Close(int hander) { throw new NotSupportedException(); }
        public int GetBlockAddr(BLOCKTYPE BlockType) { throw new NotSupportedException(); }
        public int GetBlockSize(BLOCKTYPE BlockType) { throw new NotSupportedException(); }
        public int EraseFlash(uint address, uint count) { throw new NotSupportedException(); }
        public int ReadFlash(uint address, uint count, byte[] buffer) { throw new NotSupportedException(); }
        public int WriteFlash(uint address, uint count, byte[] buffer) { throw new NotSupportedException(); }
        public string GetOSInfo() { throw new NotSupportedException(); }
        public string GetNetMFVer() { throw new NotSupportedException(); }
        public string GetDeviceName() { throw new NotSupportedException(); }
        public string GetDeviceVer() { throw new NotSupportedException(); }
        public string GetDeviceID() { throw new NotSupportedException(); }
        public int PassParameter(Device dv, int flag, string[] strPara, int[] intPara) { throw new NotSupportedException(); }
        public object GetObject(Device dv, object obj) { throw new NotSupportedException(); }
        #endregion
    }
}
