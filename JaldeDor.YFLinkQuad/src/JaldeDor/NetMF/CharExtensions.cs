/*
 * Converts an int to a one-character string by narrowing it to char.
 */
namespace JaldeDor.NetMF
{
    static class CharExtensions
    {
        public static string ConvertFromUtf32(int p)
        {
            return ( (char) p ).ToString();
        }
    }
}
