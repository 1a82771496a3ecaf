/*
 * Persists one gateway credential set and a list of sub-device credential sets as XML through
 * XmlSerializer. SaveToXml writes the current object over the file at a path. The static
 * LoadFromXml reads such a file back into a new instance, or gives null when the file is absent or
 * its content will not deserialize.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace JaldeDor
{
    /// <summary>
    /// Root element "AlinkConfig" in namespace "JaldeDor"; the gateway credentials and sub-device
    /// credentials are stored in one file.
    /// </summary>
    [XmlRoot("AlinkConfig", Namespace = "JaldeDor", IsNullable = false)]
    public class AlinkConfig
    {
        /// <summary>
        /// Holds one device's key, name and secret. The parameterless constructor is kept for
        /// XmlSerializer, which needs it to create instances when loading.
        /// </summary>
        public class Triad
        {
            public string Productkey;
            public string DeviceName;
            public string DeviceSecret;
            public string IODeviceName;
            public Triad() { }
            /// <summary>
            /// IODeviceName is optional and defaults to an empty string, so a set can be built from
            /// the first three values alone.
            /// </summary>
            public Triad(string Productkey, string DeviceName, string DeviceSecret, string IODeviceName = "")
            {
                this.Productkey = Productkey;
                this.DeviceName = DeviceName;
                this.DeviceSecret = DeviceSecret;
                this.IODeviceName = IODeviceName;
            }
        }

        public Triad GwTriad;
        public Triad[] SubTriad;

        public AlinkConfig()
        {
        }
        public void SaveToXml(string filePath)
        {
            object entity = this;
            // A null or empty path writes nothing and raises no error; an existing file at the
            // path is overwritten.
            if (!string.IsNullOrEmpty(filePath) && entity != null)
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(entity.GetType(), new Type[] { typeof(Triad) });
                    xml.Serialize(writer, entity);
                }
            }
        }
        public static AlinkConfig LoadFromXml(string filePath)
        {
            AlinkConfig entity = null;
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(typeof(AlinkConfig), new Type[] { typeof(Triad) });
                    try
                    {
                        entity = (AlinkConfig)xml.Deserialize(reader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }
            return entity;
        }
    }

}
