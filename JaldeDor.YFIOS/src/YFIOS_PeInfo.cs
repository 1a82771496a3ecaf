/*
 * Holds an unsigned size and address together with a file name.
 */
using System.Runtime.Serialization.Formatters.Binary;

namespace JaldeDor
{
    public class YFIOS_PeInfo
    {
        public uint PeSize = 0;
        public uint PeAddr = 0;
        public string FileName = "";

        public YFIOS_PeInfo()
        {

        }
    }
}
