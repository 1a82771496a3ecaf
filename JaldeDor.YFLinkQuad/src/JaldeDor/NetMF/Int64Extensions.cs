/*
 * Parses decimal or hexadecimal text into a long; the Parse methods throw a plain Exception where
 * the Try forms return false. The digit work goes through Helper.TryParseUInt64Core, which yields
 * a ulong magnitude and a flag. Decimal parsing negates the magnitude when the flag is set, while
 * hex parsing ignores the flag.
 */
using System;

namespace JaldeDor.NetMF
{
    static class Int64Extensions
    {
        public static long Parse(string str)
        {
            long result;

            if (TryParse(str, out result))
            {
                return result;
            }

            throw new Exception();
        }

        public static long Parse(string str, NumberStyle style)
        {
            if (style == NumberStyle.Hexadecimal)
            {
                return ParseHex(str);
            }

            return Parse(str);
        }

        public static bool TryParse(string str, out long result)
        {
            result = 0;

            ulong tempResult;
            bool unsigned;
            bool success = Helper.TryParseUInt64Core(str, false, out tempResult, out unsigned);

            if (success)
            {
                if (!unsigned)
                {
                    // An unflagged value must fit long.MaxValue, so 9223372036854775808 fails.
                    if (tempResult <= 0x7fffffffffffffffUL)
                    {
                        result = (long)tempResult;
                        return true;
                    }
                }
                else if (tempResult <= 0x8000000000000000UL)
                {
                    // The flag admits 0x8000000000000000, whose cast and negation both give
                    // long.MinValue.
                    result = -(long)tempResult;
                    return true;
                }
            }

            return false;
        }


        static long ParseHex(string str)
        {
            ulong result;

            if (TryParseHex(str, out result))
            {
                // The cast wraps large values, so 0xFFFFFFFFFFFFFFFF becomes -1.
                return (long)result;
            }

            throw new Exception();
        }

        static bool TryParseHex(string str, out ulong result)
        {
            bool unsigned;
            return Helper.TryParseUInt64Core( str, true, out result, out unsigned );
        }
    }
}
