/*
 * Reads and writes a binary configuration block for one device: its address, port settings, an
 * analog float tolerance, and four typed point lists (digital, integer, float, string), each with
 * names and priority bytes. The byte[] constructor parses a buffer into the fields and sets
 * IsConfigOK only when every section was read, while Dump writes the same fields back in the same
 * order. Both sides use IOIData.Bin2Str and IOIData.Str2Bin for strings and pass a shared position
 * index by reference, so each string is read or written where the previous one left the index.
 */
using System;
using System.Text;

namespace JaldeDor
{
    [Serializable]
    public class IOIConfig
    {
        /// <summary>
        /// Set true only as the last step of the parsing constructor; any early return leaves it
        /// false with the fields partly filled.
        /// </summary>
        public bool IsConfigOK = false;

        /// <summary>
        /// Total byte length of the block, read little-endian from bytes 4 and 5.
        /// </summary>
        public ushort DataSize;
        /// <summary>
        /// Holds byte 6 of a parsed buffer; Dump writes an IOIData.GetCRC result at that position.
        /// </summary>
        public byte Flag = 0;

        public byte DeviceAddr = 1;           //> 设备地址
        public byte PortType;
        public byte PortAddr;
        public string PortConfig = "";        //> 端口配置

        public float FloatRange = 0.03f;      //> 模拟量浮动范围

        public byte bool_count;               //> 数字量
        public byte int_count;                //> 整数
        public byte float_count;              //> 浮点
        public byte string_count;             //> 字符串

        public string[] bool_name = null;
        public string[] int_name = null;
        public string[] float_name = null;
        public string[] string_name = null;

        public byte[] bool_priority = null;
        public byte[] int_priority = null;
        public byte[] float_priority = null;
        public byte[] string_priority = null;

        /// <summary>
        /// The parser only sizes these value arrays and never fills them from the buffer;
        /// string_data entries start as empty strings.
        /// </summary>
        public byte[] bool_data = null;
        public int[] int_data = null;
        public float[] float_data = null;
        public string[] string_data = null;

        public IOIConfig()
        {
        }

        public IOIConfig(byte[] buffer)
        {
            // 23 bytes is the smallest accepted header: it ends with the port address at index 22,
            // and the variable-length part starts at 23.
            if (buffer == null || buffer.Length < 23) return;
            // Three fixed marker bytes must open the block, otherwise it is rejected.
            if (buffer[0] != 0x49 || buffer[1] != 0x4F || buffer[2] != 0x49) return;
            // Little-endian: bytes 0x2C and 0x01 give 0x2C | 0x100 = 300.
            DataSize = (ushort)(buffer[4] | buffer[5] << 8);

            if (buffer.Length < DataSize) return;
            Flag = buffer[6];

            // Tolerance occupies bytes 8 to 11 in machine byte order, matching
            // BitConverter.GetBytes in Dump.
            FloatRange = BitConverter.ToSingle(buffer, 8);

            bool_count = buffer[16];
            int_count = buffer[17];
            float_count = buffer[18];
            string_count = buffer[19];

            // Each array gets exactly its count; a count of zero yields an empty array, and the
            // loops for that type are skipped.
            bool_data = new byte[bool_count];
            int_data = new int[int_count];
            float_data = new float[float_count];
            string_data = new string[string_count];

            for (int n = 0; n < string_data.Length; n++)
            {
                string_data[n] = "";
            }

            bool_name = new string[bool_count];
            int_name = new string[int_count];
            float_name = new string[float_count];
            string_name = new string[string_count];

            bool_priority = new byte[bool_count];
            int_priority = new byte[int_count];
            float_priority = new byte[float_count];
            string_priority = new byte[string_count];

            DeviceAddr = buffer[20];
            PortType = buffer[21];
            PortAddr = buffer[22];

            // Strings start at 23: the port configuration first, then all names grouped by type in
            // the fixed order bool, int, float, string.
            int i = 23;
            PortConfig = IOIData.Bin2Str(buffer, ref i);

            for (int m = 0; m < bool_count; m++)
            {
                bool_name[m] = IOIData.Bin2Str(buffer, ref i);
            }
            for (int m = 0; m < int_count; m++)
            {
                int_name[m] = IOIData.Bin2Str(buffer, ref i);
            }
            for (int m = 0; m < float_count; m++)
            {
                float_name[m] = IOIData.Bin2Str(buffer, ref i);
            }
            for (int m = 0; m < string_count; m++)
            {
                string_name[m] = IOIData.Bin2Str(buffer, ref i);
            }
            // One priority byte per point must remain after the names; for example counts 2, 1, 1,
            // 0 need at least 4 bytes left at i.
            if (i < 0 || i > buffer.Length || buffer.Length - i < bool_count + int_count + float_count + string_count) return;
            // Priorities follow in the same type order as the names.
            for (int m = 0; m < bool_count; m++)
            {
                bool_priority[m] = buffer[i++];
            }
            for (int m = 0; m < int_count; m++)
            {
                int_priority[m] = buffer[i++];
            }
            for (int m = 0; m < float_count; m++)
            {
                float_priority[m] = buffer[i++];
            }
            for (int m = 0; m < string_count; m++)
            {
                string_priority[m] = buffer[i++];
            }
            IsConfigOK = true;
        }

        /// <summary>
        /// The name and priority arrays must each hold at least as many entries as their count, or
        /// indexing throws.
        /// </summary>
        public byte[] Dump()
        {
            // Fixed scratch buffer; only the first i bytes are returned.
            byte[] buffer = new byte[1460];

            buffer[0] = 0x49;
            buffer[1] = 0x4F;
            buffer[2] = 0x49;
            buffer[3] = 0x00;
            byte[] floatRange = BitConverter.GetBytes(FloatRange);
            Array.Copy(floatRange, 0, buffer, 8, 4);

            buffer[16] = bool_count;
            buffer[17] = int_count;
            buffer[18] = float_count;
            buffer[19] = string_count;
            buffer[20] = DeviceAddr;
            buffer[21] = PortType;
            buffer[22] = PortAddr;

            int i = 23;
            IOIData.Str2Bin(PortConfig, buffer, ref i);

            // j marks where the names begin and k where the priorities begin; together they bound
            // the CRC range.
            int j = i;
            for (int m = 0; m < bool_count; m++)
            {
                IOIData.Str2Bin(bool_name[m], buffer, ref i);
            }
            for (int m = 0; m < int_count; m++)
            {
                IOIData.Str2Bin(int_name[m], buffer, ref i);
            }
            for (int m = 0; m < float_count; m++)
            {
                IOIData.Str2Bin(float_name[m], buffer, ref i);
            }
            for (int m = 0; m < string_count; m++)
            {
                IOIData.Str2Bin(string_name[m], buffer, ref i);
            }

            int k = i;
            for (int m = 0; m < bool_count; m++)
            {
                buffer[i++] = bool_priority[m];
            }
            for (int m = 0; m < int_count; m++)
            {
                buffer[i++] = int_priority[m];
            }
            for (int m = 0; m < float_count; m++)
            {
                buffer[i++] = float_priority[m];
            }
            for (int m = 0; m < string_count; m++)
            {
                buffer[i++] = string_priority[m];
            }

            // Total length i is stored little-endian, the inverse of the DataSize read: i = 300
            // gives bytes 0x2C and 0x01.
            buffer[4] = (byte)(i & 0xff);
            buffer[5] = (byte)((i >> 8) & 0xff);
            // The CRC covers indices j through k inclusive, that is all names plus the first
            // priority byte position.
            buffer[6] = IOIData.GetCRC(buffer, j, k - j + 1);

            byte[] rt = new byte[i];
            Array.Copy(buffer, 0, rt, 0, i);
            return rt;
        }
    }
}
