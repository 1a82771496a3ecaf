/*
 * Holds a list of expression strings and converts them to and from bytes: an 8-byte Flag, a
 * one-byte count, then each string with a one-byte length prefix written by the IOConfig helpers.
 */
using System;
namespace JaldeDor
{
    public class ParameterConfig
    {
        private byte[] Flag = new byte[] { 0x4C, 0x6F, 0x63, 0x6B, 0x00, 0x00, 0x00, 0x00 };
        public bool IsConfigOK = false;
        // byte 个数
        public byte AddrCount = 0;
        // IO表达式
        public string[] IOExpressions = null;


        public ParameterConfig() { }

        public ParameterConfig(byte[] buffer)
        {
            // A flag mismatch or a read past the end of the buffer leaves IsConfigOK false, but
            // fields read before that point may already be set.
            try
            {
                if (buffer == null) return;
                //比较Flag
                int i = 0;
                for (; i < Flag.Length; i++)
                    if (buffer[i] != Flag[i])
                        return;
                int offset = 8;
                AddrCount = buffer[offset++];
                IOExpressions = new string[AddrCount];
                i = 0;
                for (; i < AddrCount; i++)
                {
                    IOExpressions[i] = IOConfig.Bin2Str(buffer, ref offset);
                }
                IsConfigOK = true;
            }
            catch {}
        }
        //将当前的定义还原为byte[]
        public byte[] Dump()
        {
            // A fixed 10 KB scratch buffer, trimmed to the bytes written; IOExpressions must not
            // be null here.
            byte[] ret = new byte[1024 * 10];
            Array.Copy(Flag, ret, 8);
            int offset = 8;
            // byte 个数
            byte IOExprlen = (byte)IOExpressions.Length;
            ret[offset++] = IOExprlen;
            int i = 0;

            for (; i < IOExprlen; i++)
            {
                IOConfig.Str2Bin(IOExpressions[i], ret, ref offset);
            }
            byte[] retData = new byte[offset];
            Array.Copy(ret, retData, retData.Length);
            return retData;
        }
    }
}
