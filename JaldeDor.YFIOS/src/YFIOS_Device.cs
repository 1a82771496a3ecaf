/*
 * Describes one device, with its header, IO items, driver ID, note and raw config bytes, and can
 * deep-copy itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace JaldeDor
{
    [Serializable()]
    public class YFIOS_Device : ICloneable
    {
        public DeviceHead head = new DeviceHead();
        public List<IOItem> lstItem = new List<IOItem>();

        public string DriverID = "";
        public string Explanation = "";

        public byte[] Config;

        public YFIOS_Device()
        {

        }

        /// <summary>
        /// Makes a deep copy through a binary round trip in memory. The stream is rewound before it
        /// is read back, and every referenced type must be serializable.
        /// </summary>
        public object Clone()
        {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter b_formatter = new BinaryFormatter();

            b_formatter.Serialize(ms, this);
            ms.Seek(0, SeekOrigin.Begin);
            object newobj = b_formatter.Deserialize(ms);
            ms.Close();
            return newobj;
        }
    }
}
