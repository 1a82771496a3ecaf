using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace JaldeDor.Protocol
{
    /// <summary>
    /// Modbus RTU slave on a serial port. Requests for ModbusAddr with a good CRC are handed to
    /// DataEvent, which reads or writes the data; the reply is framed here. A handler that sets
    /// count to 0 gets exception 02 (illegal data address) sent back.
    /// </summary>
    public class Modbus_Slave_RTU
    {
        public enum FunctionCode
        {
            ReadQ = 1,
            ReadI = 2,
            ReadVW = 3,
            ReadAIW = 4,
            WriteQ = 5,
            WriteVW = 6,
            WriteMQ = 15,
            WriteMVW = 16
        }

        /// <summary>
        /// Reads: buffer is sized and count preset to the reply's data bytes (bits packed from bit
        /// 0, registers as wire bytes). Writes: buffer holds the request's data bytes, count their
        /// number. size is the coil or register quantity, addr the first address.
        /// </summary>
        public delegate void DataEventHandler(FunctionCode code, int addr, int size, ref byte[] buffer, ref int count);
        public event DataEventHandler DataEvent;

        /// <summary>Every request taken (IsSend false) and every reply sent (IsSend true).</summary>
        public delegate void FrameEventHandler(byte[] buffer, int count, bool IsSend);
        public event FrameEventHandler FrameEvent;

        public byte ModbusAddr;

        /// <summary>0: CRC low byte first (the Modbus rule), 1: high byte first.</summary>
        public int CRCByteOrder;

        private SerialPort port;
        // A pseudo-terminal (socat pair) that Mono's SerialPort refuses is opened directly.
        private int fd = -1;
        private Thread thRead;
        private volatile bool running;

        public Modbus_Slave_RTU(byte addr)
        {
            ModbusAddr = addr;
        }

        public bool Start(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            Stop();
            try
            {
                port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                // A silence this long ends a frame that never completed.
                port.ReadTimeout = 50;
                port.Open();
            }
            catch (IOException)
            {
                // Mono 6.8 sets DTR on open, which a pseudo-terminal answers with ENOTTY on
                // Linux 5.13 and later; such a device is read and written without SerialPort.
                port = null;
                if (Environment.OSVersion.Platform != PlatformID.Unix || (fd = open(portName, 0x102)) < 0)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                port = null;
                return false;
            }
            running = true;
            thRead = new Thread(ReadLoop);
            thRead.IsBackground = true;
            thRead.Start();
            return true;
        }

        public void Stop()
        {
            running = false;
            if (thRead != null)
            {
                thRead.Join(1000);
                thRead = null;
            }
            if (port != null)
            {
                port.Close();
                port = null;
            }
            if (fd >= 0)
            {
                close(fd);
                fd = -1;
            }
        }

        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int poll(int[] fds, uint nfds, int timeout);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        private int Read(byte[] buf, int offset, int count)
        {
            if (port != null) return port.Read(buf, offset, count);
            // struct pollfd { int fd; short events = POLLIN; short revents; }
            int[] pfd = new int[] { fd, 1 };
            if (poll(pfd, 1, 50) == 0) throw new TimeoutException();
            byte[] tmp = new byte[count];
            int n = (int)read(fd, tmp, (IntPtr)count);
            if (n <= 0) throw new IOException();
            Array.Copy(tmp, 0, buf, offset, n);
            return n;
        }

        private void Write(byte[] buf)
        {
            if (port != null) port.Write(buf, 0, buf.Length);
            else write(fd, buf, (IntPtr)buf.Length);
        }

        private void ReadLoop()
        {
            byte[] frame = new byte[300];
            int len = 0;
            while (running)
            {
                try
                {
                    len += Read(frame, len, frame.Length - len);
                }
                catch (TimeoutException)
                {
                    len = 0;
                    continue;
                }
                catch (Exception)
                {
                    break;
                }

                int need;
                while (len > 0 && (need = FrameLength(frame, len)) <= len)
                {
                    if (need > 0)
                    {
                        byte[] reply = Process(frame, need);
                        if (reply != null)
                        {
                            Write(reply);
                            if (FrameEvent != null) FrameEvent(reply, reply.Length, true);
                        }
                    }
                    else
                    {
                        need = len;     // unknown function code: drop what came
                    }
                    Array.Copy(frame, need, frame, 0, len - need);
                    len -= need;
                }
                if (len == frame.Length) len = 0;
            }
        }

        /// <summary>Request length from its head; int.MaxValue while too short to tell, 0 if unknown.</summary>
        private static int FrameLength(byte[] frame, int len)
        {
            if (len < 2) return int.MaxValue;
            switch (frame[1])
            {
                case 1: case 2: case 3: case 4: case 5: case 6:
                    return 8;
                case 15: case 16:
                    return len < 7 ? int.MaxValue : 9 + frame[6];
            }
            return 0;
        }

        private void AppendCRC(byte[] frame, int count)
        {
            ushort crc = ModbusCRC.Compute(frame, 0, count);
            frame[count + CRCByteOrder] = (byte)crc;
            frame[count + 1 - CRCByteOrder] = (byte)(crc >> 8);
        }

        /// <summary>Answers one whole request frame; null when it is not for this slave or its CRC fails.</summary>
        private byte[] Process(byte[] frame, int n)
        {
            if (frame[0] != ModbusAddr) return null;
            ushort crc = ModbusCRC.Compute(frame, 0, n - 2);
            if (frame[n - 2 + CRCByteOrder] != (byte)crc || frame[n - 1 - CRCByteOrder] != (byte)(crc >> 8)) return null;
            if (FrameEvent != null) FrameEvent(frame, n, false);

            FunctionCode code = (FunctionCode)frame[1];
            int addr = (frame[2] << 8) | frame[3];
            int size = (frame[4] << 8) | frame[5];
            byte[] buffer;
            int count;
            bool ok;
            switch (code)
            {
                case FunctionCode.ReadQ:
                case FunctionCode.ReadI:
                    count = (size + 7) / 8;
                    ok = size >= 1 && size <= 2000;
                    break;
                case FunctionCode.ReadVW:
                case FunctionCode.ReadAIW:
                    count = size * 2;
                    ok = size >= 1 && size <= 125;
                    break;
                case FunctionCode.WriteQ:
                case FunctionCode.WriteVW:
                    count = 2;
                    ok = true;
                    break;
                default:
                    count = frame[6];
                    ok = code == FunctionCode.WriteMQ
                        ? size >= 1 && size <= 1968 && count == (size + 7) / 8
                        : size >= 1 && size <= 123 && count == size * 2;
                    break;
            }
            if (!ok) return Exception(frame, 3);

            if (code == FunctionCode.WriteQ || code == FunctionCode.WriteVW)
            {
                buffer = new byte[] { frame[4], frame[5] };
                size = 1;
            }
            else
            {
                buffer = new byte[count];
                if (code == FunctionCode.WriteMQ || code == FunctionCode.WriteMVW) Array.Copy(frame, 7, buffer, 0, count);
            }
            if (DataEvent != null) DataEvent(code, addr, size, ref buffer, ref count);
            if (count == 0) return Exception(frame, 2);

            byte[] reply;
            if (code <= FunctionCode.ReadAIW)
            {
                reply = new byte[count + 5];
                reply[2] = (byte)count;
                Array.Copy(buffer, 0, reply, 3, count);
            }
            else
            {
                // 05/06 echo the request; 15/16 answer with the address and quantity.
                reply = new byte[8];
                Array.Copy(frame, 2, reply, 2, 4);
            }
            reply[0] = frame[0];
            reply[1] = frame[1];
            AppendCRC(reply, reply.Length - 2);
            return reply;
        }

        private byte[] Exception(byte[] frame, byte error)
        {
            byte[] reply = new byte[] { frame[0], (byte)(frame[1] | 0x80), error, 0, 0 };
            AppendCRC(reply, 3);
            return reply;
        }
    }
}
