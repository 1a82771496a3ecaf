// Stand-in for the device itself (a .NET Micro Framework board with the vendor firmware): flash kept
// in a file so it survives a restart, and custom command 15 with the config records (0xA4) and the
// IO database (0xA0) built from the application image in flash (at the YFIOs_Config address).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine
{
    internal class SimDevice
    {
        public const string SerialName = "COM1";
        public const string UsbName = "YFIOs_USB";
        public const string TcpName = "YFIOs_TCP";
        public const string FlashVariable = "JALDEDOR_DEVICE_FLASH";

        /// <summary>Address, size, flags: config records 0x30, system deployment 0x50, application 0xC0.</summary>
        public static readonly uint[,] Sectors = {
            { 0x00020000, 0x00008000, 0x30 },
            { 0x00040000, 0x00040000, 0x50 },
            { 0x00080000, 0x00080000, 0xC0 },
        };
        const uint RecordMagic = 0x43464552;    // "RECF"
        const int HeadSize = 80;

        static SimDevice instance;
        public static SimDevice Instance { get { return instance ?? (instance = new SimDevice()); } }

        public event Action<string> DebugText;
        readonly string file;
        readonly object sync = new object();
        bool running = true;
        List<string[]> iodb;    // name, Type, Value, Comment, RWMode, RWFlag, LO, HO

        SimDevice()
        {
            file = Environment.GetEnvironmentVariable(FlashVariable);
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetTempPath(), "JaldeDor-device.flash");
            long total = 0;
            for (int i = 0; i < Sectors.GetLength(0); i++) total += Sectors[i, 1];
            if (!File.Exists(file) || new FileInfo(file).Length != total)
            {
                byte[] erased = new byte[total];
                for (int i = 0; i < erased.Length; i++) erased[i] = 0xFF;
                File.WriteAllBytes(file, erased);
                // A new board carries the firmware's network record (104 bytes: enabled, one
                // interface, DHCP on), which the manager's network dialog reads and edits.
                byte[] net = new byte[68 + 104];
                net[0] = 0xA4; net[1] = 0x02; net[2] = 104;
                Encoding.ASCII.GetBytes("NETWORK").CopyTo(net, 4);
                net[68] = 1; net[72] = 1; net[76] = 1;
                ErConfig(net);
            }
        }

        /// <summary>File offset of a range that lies inside one sector, or -1.</summary>
        long Offset(uint address, uint length, out int sector)
        {
            long offset = 0;
            for (sector = 0; sector < Sectors.GetLength(0); sector++)
            {
                uint start = Sectors[sector, 0], size = Sectors[sector, 1];
                if (address >= start && (ulong)address + length <= (ulong)start + size)
                    return offset + (address - start);
                offset += size;
            }
            return -1;
        }

        public bool Read(uint address, uint length, out byte[] buf)
        {
            buf = null;
            int sector;
            long pos = Offset(address, length, out sector);
            if (pos < 0) return false;
            lock (sync)
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                buf = new byte[length];
                fs.Position = pos;
                fs.Read(buf, 0, buf.Length);
            }
            return true;
        }

        public bool Write(uint address, byte[] buf, int offset, int length)
        {
            int sector;
            long pos = Offset(address, (uint)length, out sector);
            if (pos < 0 || buf == null) return false;
            lock (sync)
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                fs.Position = pos;
                // Real flash can only clear bits until the sector is erased, but this stub
                // overwrites the bytes with whatever is given.
                fs.Write(buf, offset, length);
            }
            if (Sectors[sector, 2] == 0xC0) iodb = null;
            return true;
        }

        public bool Erase(uint address, uint length)
        {
            byte[] ff = new byte[length];
            for (int i = 0; i < ff.Length; i++) ff[i] = 0xFF;
            return Write(address, ff, 0, ff.Length);
        }

        public bool SetRunning(bool run)
        {
            running = run;
            Say(run ? "Resume execution" : "Pause execution");
            return true;
        }

        public void Reboot()
        {
            iodb = null;
            running = true;
            Say("Reboot ... YFIOs start");
        }

        void Say(string text)
        {
            if (DebugText != null) DebugText(text + "\r\n");
        }

        /// <summary>Command 15; null answers with a negative acknowledge.</summary>
        public byte[] Custom(byte[] req)
        {
            if (req.Length < 2) return null;
            lock (sync)
            {
                if (req[0] == 0xA4 && req.Length >= 68) return ErConfig(req);
                if (req[0] == 0xA0) return Iodb(req);
            }
            return null;
        }

        #region config records (0xA4)
        // Sector: Int32 L, then the rest of an 80-byte system head and L bytes of system data; from
        // L + 80 the records: magic, block, CRC32 of the data, data size, 64-byte UTF-8 name, data,
        // padded to 4 bytes. A replaced record has its name cleared; 0xFFFFFFFF ends the list.
        byte[] ErConfig(byte[] req)
        {
            int count = BitConverter.ToUInt16(req, 2);
            string name = CString(req, 4, 64);
            if (name.Length == 0) return null;
            uint addr = Sectors[0, 0];
            byte[] data;
            if (!Read(addr, Sectors[0, 1], out data)) return null;
            if (BitConverter.ToUInt32(data, 0) == 0xFFFFFFFF)
            {
                Array.Clear(data, 0, HeadSize);
                Write(addr, data, 0, HeadSize);
            }
            int found = -1, pos = BitConverter.ToInt32(data, 0) + HeadSize;
            while (pos + HeadSize <= data.Length && BitConverter.ToUInt32(data, pos) != 0xFFFFFFFF)
            {
                int size = BitConverter.ToInt32(data, pos + 12);
                if (size < 0 || pos + HeadSize + size > data.Length) return new byte[] { 0xAC, 0x55 };
                if (CString(data, pos + 16, 64) == name && BitConverter.ToUInt32(data, pos + 8) == Crc(data, pos + HeadSize, size))
                    found = pos;
                pos += (HeadSize + size + 3) & ~3;
            }
            if (req[1] == 0x01)
            {
                if (found < 0) return new byte[2];
                byte[] reply = new byte[count + 2];
                int size = BitConverter.ToInt32(data, found + 12);
                Array.Copy(BitConverter.GetBytes((ushort)size), reply, 2);
                Array.Copy(data, found + HeadSize, reply, 2, Math.Min(size, count));
                return reply;
            }
            if (req[1] != 0x02 || req.Length < 68 + count) return null;
            if (pos + HeadSize + count > data.Length) return new byte[] { 0xAC, 0x55 };
            byte[] rec = new byte[HeadSize + count];
            Array.Copy(BitConverter.GetBytes(RecordMagic), 0, rec, 0, 4);
            Array.Copy(BitConverter.GetBytes(Crc(req, 68, count)), 0, rec, 8, 4);
            Array.Copy(BitConverter.GetBytes(count), 0, rec, 12, 4);
            byte[] bname = Encoding.UTF8.GetBytes(name);
            Array.Copy(bname, 0, rec, 16, bname.Length);
            Array.Copy(req, 68, rec, HeadSize, count);
            Write(addr + (uint)pos, rec, 0, rec.Length);
            if (found >= 0) Write(addr + (uint)found + 16, new byte[64], 0, 64);
            return new byte[] { 0xAC, 0xAA };
        }

        static string CString(byte[] b, int offset, int max)
        {
            int n = 0;
            while (n < max && offset + n < b.Length && b[offset + n] != 0) n++;
            return Encoding.UTF8.GetString(b, offset, n);
        }

        /// <summary>The firmware's CRC: polynomial 0x04C11DB7, MSB first, seed 0, no final xor.</summary>
        static uint Crc(byte[] b, int offset, int length)
        {
            uint crc = 0;
            for (int i = offset; i < offset + length; i++)
            {
                crc ^= (uint)b[i] << 24;
                for (int k = 0; k < 8; k++) crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
            }
            return crc;
        }
        #endregion

        #region IO database (0xA0)
        static readonly string[] Attributes = { "Type", "Value", "Comment", "RWMode", "RWFlag", "LO", "HO" };
        static readonly int[] Widths = { 32, 2, 32, 26, 2, 2, 16, 16 };

        /// <summary>
        /// The IO data section of the application image at the application address: offset 4 of the
        /// YFIOs_Config record, as the manager's deploy and extract read it, else the 0xC0 sector.
        /// </summary>
        List<string[]> LoadIodb()
        {
            List<string[]> list = new List<string[]>();
            byte[] req = new byte[68], head;
            req[0] = 0xA4; req[1] = 0x01; req[2] = 8;
            Encoding.ASCII.GetBytes("YFIOs_Config").CopyTo(req, 4);
            byte[] record = ErConfig(req);
            uint app = record != null && record.Length == 10 && BitConverter.ToUInt16(record, 0) >= 8 ? BitConverter.ToUInt32(record, 6) : Sectors[2, 0];
            if (!Read(app, 228, out head) || Encoding.ASCII.GetString(head, 0, 5) != "YFIOs") return list;
            uint headSize = BitConverter.ToUInt32(head, 12), itemSize = BitConverter.ToUInt32(head, 36);
            uint count = BitConverter.ToUInt32(head, 208), config = BitConverter.ToUInt32(head, 224);
            byte[] items;
            if (itemSize < 128 || count > 4096 || !Read(app + headSize + config, count * itemSize, out items)) return list;
            for (int i = 0; i < count; i++)
            {
                string[] entry = new string[8];
                for (int f = 0, at = (int)(i * itemSize); f < 8; at += Widths[f], f++) entry[f] = CString(items, at, Widths[f]);
                list.Add(entry);
            }
            return list;
        }

        byte[] Iodb(byte[] req)
        {
            if (iodb == null) iodb = LoadIodb();
            switch (req[1])
            {
                case 0x01:
                    return BitConverter.GetBytes(iodb.Count);
                case 0x02:
                    {
                        byte[] reply = new byte[32];
                        int index = req.Length >= 6 ? BitConverter.ToInt32(req, 2) : -1;
                        if (index >= 0 && index < iodb.Count) Put(reply, 0, iodb[index][0], 32);
                        return reply;
                    }
                case 0x03:
                    {
                        byte[] reply = new byte[32];
                        int field;
                        string[] entry = Find(CString(req, 2, req.Length - 2), out field);
                        if (entry != null) Put(reply, 0, entry[field], 32);
                        return reply;
                    }
                case 0x04:
                    {
                        if (req.Length < 82) return null;
                        int field;
                        string[] entry = Find(CString(req, 2, 48), out field);
                        if (entry == null || field != 2) return new byte[] { 0x55 };
                        entry[2] = CString(req, 50, 32);
                        return new byte[] { 0xAA };
                    }
            }
            return null;
        }

        /// <summary>"name" or "name.Attribute"; the bare name means its Value.</summary>
        string[] Find(string name, out int field)
        {
            field = 2;
            int dot = name.LastIndexOf('.');
            if (dot > 0)
            {
                int a = Array.IndexOf(Attributes, name.Substring(dot + 1));
                if (a >= 0) { field = a + 1; name = name.Substring(0, dot); }
            }
            foreach (string[] entry in iodb)
                if (entry[0] == name) return entry;
            return null;
        }

        static void Put(byte[] dest, int offset, string text, int max)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            Array.Copy(b, 0, dest, offset, Math.Min(b.Length, max - 1));
        }
        #endregion
    }
}
