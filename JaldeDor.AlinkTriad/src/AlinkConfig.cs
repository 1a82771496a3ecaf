/*
 * Holds one gateway device triad and an array of sub-device triads, and round-trips them through
 * an XML file with XmlSerializer. SaveToXml writes the current object to a path, replacing any
 * existing file, and LoadFromXml reads one back. A missing file and content the serializer rejects
 * both yield null, so callers must check the result before use.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace JaldeDor
{
    /// <summary>
    /// The root element must be AlinkConfig in the JaldeDor XML namespace; a file with another root
    /// or namespace fails to load, and LoadFromXml returns null.
    /// </summary>
    [XmlRootAttribute("AlinkConfig", Namespace = "JaldeDor", IsNullable = false)]
    public class AlinkConfig
    {
        public Triad GwTriad;
        public Triad[] SubTriad;
        public class Triad
        {
            public string Productkey;
            public string DeviceName;
            public string DeviceSecret;
            public string IODeviceName;

            /// <summary>
            /// XmlSerializer needs this public parameterless constructor to create Triad items
            /// while reading.
            /// </summary>
            public Triad()
            {

            }
            public Triad(string Productkey, string DeviceName, string DeviceSecret , string IODeviceName = "")
            {
                this.Productkey = Productkey;
                this.DeviceName = DeviceName;
                this.DeviceSecret = DeviceSecret;
                this.IODeviceName = IODeviceName;
            }
        }

        public AlinkConfig()
        {
            
        }

        public void SaveToXml(string filePath)
        {
            XmlSerializer serializer;
            Object objectXml = this;
            Type objectType;

            if (!String.IsNullOrEmpty(filePath))
            {
                if (objectXml != null)
                {
                    // GetType gives the runtime type, so a derived class is written with its own
                    // members.
                    objectType = objectXml.GetType();
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {

                        serializer = new XmlSerializer(objectType, new Type[] { typeof(Triad) });
                        serializer.Serialize(writer, objectXml);
                    }
                }
            }
        }

        public static AlinkConfig LoadFromXml(string filePath)
        {
            XmlSerializer deserializer;
            AlinkConfig config = null;
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    deserializer = new XmlSerializer(typeof(AlinkConfig), new Type[] { typeof(Triad) });
                    try
                    {
                        config = (AlinkConfig)deserializer.Deserialize(reader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }

            return config;
        }
    }
}
