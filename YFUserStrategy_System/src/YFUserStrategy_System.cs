/*
 * Acts as a strategy plugin that reports its name with a config size of zero and logs a message on
 * load. On each run it reads the integer IO point "H", adds one, and writes the result back as
 * text.
 */
using System;

namespace JaldeDor
{
    public class YFUserStrategy_System : MarshalByRefObject, IStrategy
    {
        public string Name = "YFUserStrategy_System";

        public StrategyInfo GetStrategyInfo()
        {
            StrategyInfo info = new StrategyInfo();
            info.Name = Name;
            info.ConfigSize = 0;
            return info;
        }

        public int OnLoad(IOperate op, object arg)
        {
            op.Print(JaldeDor.MessageType.Information, "OnInit", Name);
            return 0;
        }

        public int OnRun(IOperate op, StrategyMode mode, object arg)
        {
            int value = op.IOReadInt("H");
            value++;
            // The value is written back as a decimal string, so a stored 41 becomes "42".
            op.IOWrite("H", value.ToString());

            return 0;
        }

        public int OnUnload(IOperate op, object arg)
        {
            return 0;
        }

        //将一个‘0-99’之间的二进制数转换为压缩BCD格式的数
        private byte B2BCD(byte value)
        {
            byte t1 = (byte)(value / 10);
            byte t2 = (byte)(value % 10);

            // For example, 47 gives t1 = 4 and t2 = 7, so the result is 0x47.
            return (byte)((t1 << 4) + t2);
        }

        //将一个压缩BCD数转换为二进制格式的数
        private byte BCD2B(byte value)
        {
            byte t1 = (byte)((value >> 4) & 0x0F);
            byte t2 = (byte)(value & 0x0F);

            // For example, 0x47 gives 4 * 10 + 7 = 47.
            return (byte)(t1 * 10 + t2);
        }
    }
}
