/*
 * Starts at 1, so default(NumberStyle) matches neither member.
 */
namespace JaldeDor.NetMF
{
    using System;

    internal enum NumberStyle
    {
        Decimal = 1,
        Hexadecimal = 2
    }
}
