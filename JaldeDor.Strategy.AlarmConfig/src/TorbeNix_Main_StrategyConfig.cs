/*
 * Stores the alarm settings as a tagged byte block and gives the host a panel for editing them.
 * TorbeNix_Main_StrategyConfig builds a frmConfg from the saved block and later asks that same
 * form to serialize its list. The form uses DeviceConfig to parse the block on load and to dump it
 * on save. The block is an 8-byte tag followed by one two-byte-length string holding all items
 * joined by '|'.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace JaldeDor
{
    public class TorbeNix_Main_StrategyConfig : IConfig
    {
         /// <summary>
         /// Set only by GetPanel and dereferenced by GetConfig, so GetPanel must run first; each
         /// GetPanel call replaces the form that GetConfig reads.
         /// </summary>
         frmConfg frm = null;
         public byte[] GetConfig()
         {
             return frm.Config();
         }
         public Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
         {
             frm = new frmConfg(InitConfig, parameter);

             return new Panel[] { frm.ConfigPanel };
         }
    }

    public class DeviceConfig
    {
        /// <summary>
        /// Every block must open with these 8 bytes: the parsing constructor rejects a buffer whose
        /// first 8 bytes differ, and Dump copies them to the front.
        /// </summary>
        private byte[] Flag = new byte[] { 0x59, 0x46, 0x41, 0x4c, 0x41, 0x52, 0x4d,0x00 };
        /// <summary>
        /// Becomes true once the tag matches, even if parsing the string after it throws; in that
        /// case IOAlarms stays null.
        /// </summary>
        public bool IsConfigOK = false;

        #region 配置属性

        public string[] IOAlarms;

        #endregion

        public DeviceConfig()
        {

        }

        /// <summary>
        /// 完成硬件配置初始化
        /// </summary>
        /// <param name="buffer"></param>
        public DeviceConfig(byte[] buffer)
        {
            // A null, short or untagged buffer leaves IsConfigOK false and IOAlarms null.
            if (buffer == null || buffer.Length < Flag.Length)
                return;

            for (int i = 0; i < Flag.Length; i++)
            {
                if (buffer[i] != Flag[i])
                    return;
            }

            int offset = 8;

            try
            {
                string value = null;

                // An empty stored string leaves IOAlarms null, not an empty array.
                value = this.Bin2MaxStr(buffer, ref offset);
                if (value.Length > 0)
                    this.IOAlarms = value.Split('|');

            }
            catch
            {
            }
            this.IsConfigOK = true;
        }

        public byte[] Dump()
        {
            string value = "";
            // Items are joined with '|' only between them. For {"A","B"} the text is "A|B", so
            // Dump returns 8 tag bytes, 03 00, then 3 text bytes: 13 bytes in all.
            if (this.IOAlarms != null && this.IOAlarms.Length>0)
            {
                for (int i = 0; i < this.IOAlarms.Length; i++)
                    value += this.IOAlarms[i] + (i < this.IOAlarms.Length - 1 ? "|" : "");
            }

            // Scratch buffer, sized to hold the tag, the length and the text. Only the used part
            // up to offset is returned.
            byte[] buffer = new byte[Math.Max(10240, 10 + Encoding.UTF8.GetByteCount(value))];
            System.Array.Copy(this.Flag, buffer, 8);

            int offset = 8;

            MaxStr2Bin(value, buffer, ref offset);




            byte[] buff = new byte[offset];
            Array.Copy(buffer, buff, buff.Length);
            return buff;
        }


        /// <summary>
        /// The length is stored in a single byte ahead of the UTF-8 bytes; a null or empty string
        /// writes one 0.
        /// </summary>
        void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }

            byte[] v = System.Text.Encoding.UTF8.GetBytes(value);


            buffer[offset] = (byte)v.Length;
            System.Array.Copy(v, 0, buffer, offset + 1, v.Length);

            offset += v.Length + 1;

        }

        /// <summary>
        /// Reads the one-byte length, decodes that many bytes after it, and advances past both.
        /// </summary>
        string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));

            offset += (int)buffer[offset] + 1;

            return value;
        }

        /// <summary>
        /// BitConverter writes the 4 bytes in the machine's byte order.
        /// </summary>
        void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            byte[] v = BitConverter.GetBytes(value);
            Array.Copy(v, 0, buffer, offset, v.Length);
            offset += 4;
        }


        /// <summary>
        /// 将最大长度支持65534的字符串写入缓冲
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }

            byte[] v = System.Text.Encoding.UTF8.GetBytes(value);


            // The length is stored low byte first, so 300 UTF-8 bytes give 0x2C then 0x01.
            buffer[offset] = (byte)(v.Length & 0xff);
            buffer[offset + 1] = (byte)((v.Length>>8) & 0xff);

            System.Array.Copy(v, 0, buffer, offset + 2, v.Length);

            offset += v.Length + 2;
        }

        /// <summary>
        /// 解读缓冲中的文本
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            // Rebuilds the low-byte-first length: 0x2C, 0x01 gives 300, and the offset then moves
            // 302 bytes forward.
            short len = (short)(buffer[offset] |  buffer[offset + 1] << 8);

            if (len == 0)
            {
                offset += 2;
                return "";
            }
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 2, len));

            offset += len + 2;

            return value;
        }
    }
}
