/*
 * Parses strings into long on top of Helper's ulong parser and adds the sign and range checks;
 * Parse throws a plain Exception where TryParse returns false.
 */
namespace JaldeDor.NetMF
{
    using System;

    internal static class Int64Extensions
    {
        public static long Parse(string str)
        {
            long num;
            if (TryParse(str, out num))
            {
                return num;
            }
            throw new Exception();
        }

        public static long Parse(string str, NumberStyle style)
        {
            // Any style other than Hexadecimal parses as decimal.
            if (style == NumberStyle.Hexadecimal)
            {
                return ParseHex(str);
            }
            return Parse(str);
        }

        public static bool TryParse(string str, out long result)
        {
            ulong num;
            bool flag;
            result = 0L;
            if (Helper.TryParseUInt64Core(str, false, out num, out flag))
            {
                if (!flag)
                {
                    if (num <= 0x7fffffffffffffffL)
                    {
                        result = (long) num;
                        return true;
                    }
                }
                else if (num <= 9223372036854775808)
                {
                    result = -((long) num);
                    return true;
                }
            }
            return false;
        }

        private static long ParseHex(string str)
        {
            ulong num;
            if (TryParseHex(str, out num))
            {
                // In an unchecked context, hex values above long.MaxValue wrap when cast, so
                // 0xFFFFFFFFFFFFFFFF returns -1.
                return (long) num;
            }
            throw new Exception();
        }

        private static bool TryParseHex(string str, out ulong result)
        {
            bool flag;
            return Helper.TryParseUInt64Core(str, true, out result, out flag);
        }
    }
}
