/*
 * Three date-time format choices; Default is zero, the enum's default value.
 */
namespace JaldeDor.NetMF
{
    public enum DateTimeFormat
    {
        Default,
        ISO8601,
        Ajax
    }
}
