/*
 * Holds a channel header together with the list of devices on that channel.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace JaldeDor
{
    public class YFIOS_Channel
    {
        public ChannelHead head = new ChannelHead();
 
        public List<YFIOS_Device> lstItem = new List<YFIOS_Device>();

        public YFIOS_Channel()
        {

        }
    }
}
