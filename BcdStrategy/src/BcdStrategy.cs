/*
 * Strategy plugin that reports its name with no extension-table config, prints that name on load,
 * returns 0 from every lifecycle hook, and holds helpers converting bytes to and from packed BCD.
 */
using System;
using JaldeDor;

public partial class BcdStrategy : MarshalByRefObject
{
    public BcdStrategy() => Name = "aa11122";

    public StrategyInfo GetStrategyInfo()
    {
        StrategyInfo info = new StrategyInfo();
        info.Name = this.Name;

        // 定义扩展表配置信息的长度,事件递推执行的策略返回0
        info.ConfigSize = 0;

        return info;
    }

    public int OnLoad(IOperate op, Object arg)
    {
        op.Print(MessageType.Information, "OnInit", this.Name);

        return 0;
    }

    public int OnRun(IOperate op, StrategyMode mode, Object arg)
    {
        return 0;
    }

    public int OnUnload(IOperate op, Object arg)
    {
        return 0;
    }




    /// <summary>
    /// Packs tens into the high nibble and units into the low one, so 42 becomes 0x42; inputs above
    /// 99 give a high digit over 9.
    /// </summary>
    private byte B2BCD(byte value)
    {
        byte b1 = (byte)(value / 10);
        byte b2 = (byte)(value % 10);
        return (byte)((b1 << 4) | b2);
    }

    /// <summary>
    /// Reverses the packing, so 0x42 becomes 4*10+2 = 42.
    /// </summary>
    private byte BCD2B(byte value)
    {
        byte b1 = (byte)((value >> 4) & 0xf);
        byte b2 = (byte)(value & 0xf);
        return (byte)(b1 * 10 + b2);
    }


}
