/// <summary>
/// Computes 32-bit FNV-1a over a string's UTF-16 chars with wrapping multiplication; null gives 0
/// and empty gives 2166136261.
/// </summary>
sealed class StringHasher
{
    /// <summary>
    /// FNV-1a 32位哈希
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    internal static uint ComputeStringHash(string s)
    {
        uint num = 0;
        if (s != null)
        {
            num = 2166136261;
            for (int i = 0; i < s.Length; i++)
            {
                num = (s[i] ^ num) * 16777619;
            }
        }
        return num;
    }
}
