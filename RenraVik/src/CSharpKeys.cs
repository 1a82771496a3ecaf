/*
 * Pairs a name with an array of key strings; Keys starts null.
 */
namespace JaldeDor
{
    public class CSharpKeys
    {
        public string[] Keys;
        public string Name = "";
    }
}
