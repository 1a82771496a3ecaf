// Stand-in for Microsoft.SPOT.Hardware.Utility of the .NET Micro Framework device library: the one
// member 039 (JaldeDor.Utility) calls. The devices the project targets are little-endian.
namespace Microsoft.SPOT.Hardware
{
    public static class Utility
    {
        /// <summary>Reads size (1..4) bytes from data at pos, low byte first.</summary>
        public static uint ExtractValueFromArray(byte[] data, int pos, int size)
        {
            uint value = 0;
            for (int i = size - 1; i >= 0; i--)
                value = (value << 8) | data[pos + i];
            return value;
        }
    }
}
