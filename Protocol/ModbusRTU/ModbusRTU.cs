using System;
using System.Threading;

namespace JaldeDor.Protocol
{
    /// <summary>
    /// Modbus RTU 主站：经 IStreamProtocol 发请求、收应答，CRC-16/Modbus 校验，超时，通讯成功率 Csr。
    /// Read 返回 0 成功，正数为从站异常码，负数见 ERR_*。
    /// </summary>
    public class ModbusRTU
    {
        /// <summary>
        /// 数据区，与驱动向导的 ModbusArea 同序：Q 线圈(01)，I 离散输入(02)，A 输入寄存器(04)，V 保持寄存器(03)
        /// </summary>
        public enum ModbusType { Q = 0, I = 1, A = 2, V = 3 }

        public const int ERR_TIMEOUT = -1;
        public const int ERR_CHECK = -2;
        public const int ERR_FRAME = -3;

        /// <summary>
        /// Indexed by ModbusType, so the enum order fixes the function code: Q→01, I→02, A→04,
        /// V→03.
        /// </summary>
        static readonly byte[] FunctionCode = { 0x01, 0x02, 0x04, 0x03 };

        protected IStreamProtocol sp;
        /// <summary>
        /// 应答超时（毫秒）
        /// </summary>
        public int Timeout = 500;
        /// <summary>
        /// 通讯成功率（%）：成功应答数/请求数
        /// </summary>
        public float Csr;
        int total, success;

        public ModbusRTU(IStreamProtocol sp)
        {
            this.sp = sp;
        }

        /// <summary>
        /// 从 addr 站 type 区的 start 起读 count 个寄存器（Q/I 区每位一个元素）到 buffer
        /// </summary>
        public int Read(byte addr, ModbusType type, int start, ushort[] buffer, int count)
        {
            byte fc = FunctionCode[(int)type];
            byte[] req = { addr, fc, (byte)(start >> 8), (byte)start, (byte)(count >> 8), (byte)count };
            // Registers take 2 bytes each; bits are packed 8 per byte. Example: 10 coils need 2
            // bytes. The +3 is address, function and byte count.
            int size = type >= ModbusType.A ? count * 2 : (count + 7) / 8;
            byte[] reply = new byte[size + 3];
            int len;
            int ret = Exchange(req, reply, out len);
            // Masking 0x80 lets an exception reply pass this check, so the next branch can return
            // the slave's exception code.
            if (ret == 0 && (reply[0] != addr || (reply[1] & 0x7F) != fc))
                ret = ERR_FRAME;
            else if (ret == 0 && reply[1] == (fc | 0x80))
                ret = reply[2];
            else if (ret == 0 && (len != size + 3 || reply[2] != size))
                ret = ERR_FRAME;
            if (ret == 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (type >= ModbusType.A)
                        buffer[i] = (ushort)(reply[3 + i * 2] << 8 | reply[4 + i * 2]);
                    else
                        buffer[i] = (ushort)((reply[3 + i / 8] >> (i % 8)) & 1);
                }
                success++;
            }
            else
            {
                sp.Print("Modbus " + addr + " error " + ret);
            }
            total++;
            // total is at least 1 here, so there is no division by zero.
            Csr = success * 100f / total;
            return ret;
        }

        /// <summary>
        /// 发送 req（站号+功能码+数据），收应答到 reply（去掉校验），len 为其长度
        /// </summary>
        protected virtual int Exchange(byte[] req, byte[] reply, out int len)
        {
            byte[] frame = new byte[req.Length + 2];
            Array.Copy(req, frame, req.Length);
            ushort crc = ModbusCRC.Compute(req, 0, req.Length);
            frame[req.Length] = (byte)crc;
            frame[req.Length + 1] = (byte)(crc >> 8);
            // Stale bytes are discarded so a late earlier reply is not taken as this answer.
            sp.DiscardInBuffer();
            sp.Send(frame, 0, frame.Length);

            // Room for the reply plus the two CRC bytes.
            frame = new byte[reply.Length + 2];
            // Timeout bounds the whole reply, not each byte.
            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            // Start by expecting an exception reply (address, function, code, CRC×2). Switch to
            // the full length once the function byte lacks 0x80.
            int need = 5;
            len = 0;
            while (len < need)
            {
                int c = ReadByte(end);
                if (c < 0)
                    return ERR_TIMEOUT;
                frame[len++] = (byte)c;
                // 异常应答固定 5 字节
                if (len == 2 && (c & 0x80) == 0)
                    need = frame.Length;
            }
            // The CRC covers everything but its own two bytes, low byte first.
            crc = ModbusCRC.Compute(frame, 0, len - 2);
            if (frame[len - 2] != (byte)crc || frame[len - 1] != (byte)(crc >> 8))
                return ERR_CHECK;
            len -= 2;
            Array.Copy(frame, reply, len);
            return 0;
        }

        /// <summary>
        /// 读一字节，到 end 仍无数据返回 -1
        /// </summary>
        protected int ReadByte(DateTime end)
        {
            while (sp.AcceptSize() <= 0)
            {
                if (DateTime.Now >= end)
                    return -1;
                Thread.Sleep(1);
            }
            byte[] b = new byte[1];
            sp.Accept(b, 0, 1);
            return b[0];
        }
    }
}
