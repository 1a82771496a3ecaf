/*
 * Parses text into an unsigned 64-bit value for the signed and unsigned TryParse wrappers in this
 * namespace. The number is built in two 32-bit halves so that each multiply-and-add step can
 * detect overflow without a wider type. Leading and trailing spaces, a culture sign in decimal
 * mode and a 0x prefix are accepted, and anything else fails.
 */
using System;
using System.Globalization;
namespace JaldeDor.NetMF
{
    internal static class Helper
    {
        public const int MaxDoubleDigits = 16;

        /// <summary>
        /// Only the plain space counts; tabs and line breaks make a parse fail.
        /// </summary>
        public static bool IsWhiteSpace(char ch)
        {
            return ch == ' ';
        }


        /// <summary>
        ///     Core UInt64.TryParse functionality, ensuring that the number fits into a ulong. Used by the other
        ///     signed and unsigned TryParse methods.
        /// </summary>
        /// <param name="str">The string containing a number to parse.</param>
        /// <param name="parseHex">Whether or not the string should be parsed in hexadecimal format.</param>
        /// <param name="result">Contains, upon return, the parsed number, if the number could be parsed.</param>
        /// <param name="sign">Contains, upon return, whether or not the parsing operation encountered a negative sign.</param>
        /// <returns>True if the parse was successful, otherwise false.</returns>
        public static bool TryParseUInt64Core(string str, bool parseHex, out ulong result, out bool sign)
        {
            // A null string throws instead of returning false.
            if (str == null)
            {
                throw new ArgumentNullException("str");
            }

            // The prefix is checked before spaces are skipped, so " 0x1F" is read in decimal and
            // fails at the x.
            if (str.Length >= 2 && str.Substring(0, 2).ToLower() == "0x")
            {
                str = str.Substring(2);
                parseHex = true;
            }

            bool isUInt64 = true;
            result = 0;

            int strLen = str.Length;
            int i = 0;
            char c;

            while (i < strLen && IsWhiteSpace(str[i]))
            {
                i++;
            }

            // Only the first character of each culture sign string is compared, and it comes from
            // the UI culture rather than the formatting culture.
            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentUICulture.NumberFormat;
            string positiveSign = numberFormatInfo.PositiveSign;
            string negativeSign = numberFormatInfo.NegativeSign;

            sign = false;
            // In decimal mode any run of signs is consumed and the last one wins, so "-+5" parses
            // as positive 5; in hex mode a sign fails the parse.
            while (i < strLen)
            {
                c = str[i];
                if (!parseHex && c == negativeSign[0])
                {
                    sign = true;
                    i++;
                }
                else if (!parseHex && c == positiveSign[0])
                {
                    sign = false;
                    i++;
                }
                else if ((parseHex && ((c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f'))) || (c >= '0' && c <= '9'))
                {
                    break;
                }
                else
                {
                    return false;
                }
            }

            // Empty input, or input made only of spaces or signs, leaves nothing to read, so the
            // parse fails.
            if (i >= strLen)
            {
                return false;
            }

            // upper and lower hold the high and low 32 bits of the running value.
            uint lower = 0;
            uint upper = 0;
            uint c2;
            ulong postResLower;
            ulong postResUpper;

            if (parseHex)
            {
                do
                {
                    c = str[i];
                    if (c >= '0' && c <= '9')
                    {
                        c2 = (uint)(c - '0');
                    }
                    else if (c >= 'A' && c <= 'F')
                    {
                        c2 = (uint)(c - 'A' + 10);
                    }
                    else if (c >= 'a' && c <= 'f')
                    {
                        c2 = (uint)(c - 'a' + 10);
                    }
                    else
                    {
                        break;
                    }

                    // After an overflow the flag stays false but digits are still consumed, so the
                    // trailing check still runs and the call returns false.
                    if (isUInt64)
                    {
                        postResLower = (ulong)lower * 16u;
                        postResUpper = (ulong)upper * 16u;
                        postResUpper += postResLower >> 32;
                        // A carry beyond 32 bits in the upper half means the value exceeds
                        // ulong.MaxValue.
                        if (postResUpper > 0xFFFFFFFFu)
                        {
                            isUInt64 = false;
                        }
                        else
                        {
                            postResLower = (postResLower & 0xFFFFFFFFu) + c2;
                            postResUpper += postResLower >> 32;
                            if (postResUpper > 0xFFFFFFFFu)
                            {
                                isUInt64 = false;
                            }
                            else
                            {
                                lower = (uint)postResLower;
                                upper = (uint)postResUpper;
                            }
                        }
                    }

                    i++;
                } while (i < strLen);
            }
            else
            {
                do
                {
                    c = str[i];
                    if (c < '0' || c > '9')
                    {
                        break;
                    }

                    c2 = (uint)(c - '0');

                    if (isUInt64)
                    {
                        // Example: after 429496729, multiplying by 10 gives 4294967290 with no
                        // carry; adding 6 gives 4294967296, whose bit 32 carries into upper,
                        // leaving upper 1 and lower 0.
                        postResLower = (ulong)lower * 10u;
                        postResUpper = (ulong)upper * 10u;
                        postResUpper += postResLower >> 32;
                        if (postResUpper > 0xFFFFFFFFu)
                        {
                            isUInt64 = false;
                        }
                        else
                        {
                            postResLower = (postResLower & 0xFFFFFFFFu) + c2;
                            postResUpper += postResLower >> 32;
                            if (postResUpper > 0xFFFFFFFFu)
                            {
                                isUInt64 = false;
                            }
                            else
                            {
                                lower = (uint)postResLower;
                                upper = (uint)postResUpper;
                            }
                        }
                    }
                    i++;
                } while (i < strLen);
            }

            // A non-digit ends the digit loop, and only spaces may follow, so "12 " passes and
            // "12a" fails.
            if (i < strLen)
            {
                do
                {
                    c = str[i];
                    if (!IsWhiteSpace(c))
                    {
                        break;
                    }

                    i++;
                } while (i < strLen);

                if (i < strLen)
                {
                    return false;
                }
            }

            // On overflow, result keeps the last value that fit, while the return value is false.
            result = (((ulong)upper) << 32) | (ulong)lower;
            return isUInt64;
        }
    }

}
