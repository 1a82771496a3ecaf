/*
 * Parses a uint through Helper and fails on overflow or on any minus sign, even "-0"; result holds
 * only the low 32 bits.
 */
namespace JaldeDor.NetMF
{
    internal static class UInt32Extensions
    {
        public static bool TryParse(string str, NumberStyle style, out uint result)
        {
            ulong num;
            bool flag2;
            bool flag = Helper.TryParseUInt64Core(str, style == NumberStyle.Hexadecimal, out num, out flag2);
            result = (uint) num;
            return (flag && !flag2 && num <= uint.MaxValue);
        }
    }
}
