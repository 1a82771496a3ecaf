/*
 * Casts a code point to char, keeping only its low 16 bits.
 */
namespace JaldeDor.NetMF
{
    internal static class CharExtensions
    {
        public static string ConvertFromUtf32(int p)
        {
            return ((char) p).ToString();
        }
    }
}
