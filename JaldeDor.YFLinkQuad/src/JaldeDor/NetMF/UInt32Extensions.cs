/*
 * Parses decimal or hex text into a uint through Helper's ulong parser, rejecting flagged results
 * and values over uint.MaxValue.
 */
namespace JaldeDor.NetMF
{
    static class UInt32Extensions
    {
        public static bool TryParse(string str, NumberStyle style, out uint result)
        {
            ulong temp;
            bool unsigned;
            bool success = Helper.TryParseUInt64Core(str, style == NumberStyle.Hexadecimal, out temp, out unsigned);

            result = (uint)temp;

            return success && !unsigned && temp <= uint.MaxValue;
        }
    }
}
