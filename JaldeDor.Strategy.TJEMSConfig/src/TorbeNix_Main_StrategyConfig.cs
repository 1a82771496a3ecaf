using System;
using System.Windows.Forms;
using JaldeDor;
using System.Text;


namespace JaldeDor
{
    /// <summary>
    /// Settings block: an 8-byte header equal to Flag, then the fields in the order Dump writes
    /// them. The constructor reads them back in that same order.
    /// </summary>
    public class DeviceConfig
    {
        public bool IsConfigOK;
        public string sHostName;
        public string ProjectID;
        public string CollectID;
        public string AESSecret;
        public string AESIV;
        public int Patterns;
        public int Algorithm;
        public int UploadTime;
        public int HeartTime;
        public int ResumeTime;
        public byte HourUpload;
        public string[] UploadIO;
        private byte[] Flag = { 0x54, 0x4A, 0x45, 0x4D, 0x53, 0x00, 0x00, 0x00 };

        public DeviceConfig() { }

        /// <summary>
        /// If the buffer is null or its first 8 bytes differ from Flag, the fields keep their
        /// defaults and IsConfigOK stays false.
        /// </summary>
        public DeviceConfig(byte[] buffer)
        {
            if (buffer == null || buffer.Length < this.Flag.Length)
            {
                return;
            }
            for (int i = 0; i < (int)this.Flag.Length; i++)
            {
                if (buffer[i] != this.Flag[i])
                {
                    return;
                }
            }
            // Fields start right after the 8-byte header. Any change to the read order here must
            // be mirrored in Dump.
            int offset = 8;
            try
            {
                this.sHostName = this.Bin2Str(buffer, ref offset);
                this.ProjectID = this.Bin2Str(buffer, ref offset);
                this.CollectID = this.Bin2Str(buffer, ref offset);
                this.AESSecret = this.Bin2Str(buffer, ref offset);
                this.AESIV = this.Bin2Str(buffer, ref offset);
                this.Patterns = BitConverter.ToInt32(buffer, offset);
                offset = offset + 4;
                this.Algorithm = BitConverter.ToInt32(buffer, offset);
                offset = offset + 4;
                this.UploadTime = BitConverter.ToInt32(buffer, offset);
                offset = offset + 4;
                this.HeartTime = BitConverter.ToInt32(buffer, offset);
                offset = offset + 4;
                this.ResumeTime = BitConverter.ToInt32(buffer, offset);
                offset = offset + 4;

                HourUpload = buffer[offset];
                offset = offset + 1;
                string uploadio = null;
                uploadio = Bin2MaxStr(buffer, ref offset);

                // An empty point list leaves UploadIO null, not an empty array. Dump writes null
                // and empty the same way.
                if (uploadio.Length > 0)
                {
                    // Points are stored joined by '|'. For example {"A","B"} is stored as "A|B"
                    // and read back as two items.
                    this.UploadIO = uploadio.Split(new char[] { '|' });
                }
            }
            catch
            {
            }
      
            // This is reached whenever the header matched, even if parsing stopped early in the
            // catch. Fields read before the stop keep their parsed values.
            this.IsConfigOK = true; 
        }

        public byte[] Dump()
        {
            // Fixed 10240-byte scratch area. The result is trimmed to the bytes actually written.
            byte[] buffer = new byte[10240]; //10 * 1024
            Array.Copy(this.Flag, buffer, 8);
            int offset = 8;
            Str2Bin(this.sHostName, buffer, ref offset);
            Str2Bin(this.ProjectID, buffer, ref offset);
            Str2Bin(this.CollectID, buffer, ref offset);
            Str2Bin(this.AESSecret, buffer, ref offset);
            Str2Bin(this.AESIV, buffer, ref offset);
            Int2Bin(this.Patterns, buffer, ref offset);
            Int2Bin(this.Algorithm, buffer, ref offset);
            Int2Bin(this.UploadTime, buffer, ref offset);
            Int2Bin(this.HeartTime, buffer, ref offset);
            Int2Bin(this.ResumeTime, buffer, ref offset);

            buffer[offset] = HourUpload;
            offset = offset + 1;

            string uploadio = "";
            if (this.UploadIO != null && this.UploadIO.Length > 0)
            {
                for (int i = 0; i < this.UploadIO.Length; i++)
                {
                    uploadio += UploadIO[i] + (i < this.UploadIO.Length - 1 ? "|" : "");
                }
            }
            MaxStr2Bin(uploadio, buffer, ref offset);
            byte[] buffer2 = new byte[offset];
            Array.Copy(buffer, buffer2, buffer2.Length);
            return buffer2;
        }
        /// <summary>
        /// One-byte length prefix that counts UTF-8 bytes, not characters. Null and "" both write a
        /// single 0 and read back as "".
        /// </summary>
        private void Str2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                return;
            }
            byte[] sBuffer = Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)sBuffer.Length;
            Array.Copy(sBuffer, 0, buffer, offset + 1, sBuffer.Length);
            offset = offset + (sBuffer.Length + 1);
        }
        /// <summary>
        /// Must consume exactly what Str2Bin wrote: the prefix byte plus that many bytes.
        /// </summary>
        private string Bin2Str(byte[] buffer, ref int offset)
        {
            if (buffer[offset] == 0)
            {
                offset++;
                return "";
            }
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
            offset = offset + (buffer[offset] + 1);
            return value;
        }
        private void Int2Bin(int value, byte[] buffer, ref int offset)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            Array.Copy(tmp, 0, buffer, offset, tmp.Length);
            offset = offset + 4;
        }
        /// <summary>
        /// Two-byte length, low byte first. For example, 300 bytes is written as 0x2C, 0x01
        /// followed by the data; empty or null is written as two zero bytes.
        /// </summary>
        private void MaxStr2Bin(string value, byte[] buffer, ref int offset)
        {
            if (value == null || value.Length == 0)
            {
                buffer[offset++] = 0;
                buffer[offset++] = 0;
                return;
            }
            byte[] sBuffer = Encoding.UTF8.GetBytes(value);
            buffer[offset] = (byte)(sBuffer.Length & 0xff);
            buffer[offset + 1] = (byte)((sBuffer.Length >> 8) & 0xff);
            Array.Copy(sBuffer, 0, buffer, offset + 2, sBuffer.Length);
            offset = offset + (sBuffer.Length + 2);
        }
        /// <summary>
        /// Reads the length low byte first, matching MaxStr2Bin.
        /// </summary>
        private string Bin2MaxStr(byte[] buffer, ref int offset)
        {
            short length = (short)(buffer[offset] | (buffer[offset + 1] << 8));
            if (length == 0)
            {
                offset = offset + 2;
                return "";
            }
            string value = new string(Encoding.UTF8.GetChars(buffer, offset + 2, length));
            offset = offset + (length + 2);
            return value;
        }
    }
    public class TorbeNix_Main_StrategyConfig : IConfig
    {

        public byte[] GetConfig()
        {
            // frm is assigned only in GetPanel, so GetPanel must be called before GetConfig.
            return frm.Config();
        }

        public System.Windows.Forms.Panel[] GetPanel(byte[] InitConfig, ConfigParameter parameter)
        {
            frm = new frmConfg(InitConfig, parameter);
            Panel[] Panels = new Panel[2];
            Panels[0] = frm.ConfigPanel;
            Panels[1] = frm.ConfigPanelEx2;
            return Panels;
        }

        frmConfg frm;
    }
}
