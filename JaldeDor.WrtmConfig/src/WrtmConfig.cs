/*
 * Saves a configuration made of WrtmItem and PortItem arrays to an XML file and loads it back,
 * using XmlSerializer. SaveToXml writes the current instance and replaces any existing file.
 * LoadFromXml returns a new instance, or null when the file does not exist.
 */
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace JaldeDor
{
    /// <summary>
    /// WRTM配置类
    /// </summary>
    [XmlRootAttribute("WrtmConfig", Namespace = "JaldeDor", IsNullable = false)]
    public class WrtmConfig
    {
        /// <summary>
        /// Serialized as a wrapper element named WrtmItem with one child element per entry; a null
        /// array is left out of the XML.
        /// </summary>
        [XmlArrayAttribute("WrtmItem")]
        public WrtmItem[] wrtmitems;
        [XmlArrayAttribute("PortItem")]
        public PortItem[] portitems;

        /// <summary>
        /// 保存xml文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            object cfg = this;
            // cfg is this and so is never null; only a null or empty path skips writing, and it
            // does so silently.
            if (!string.IsNullOrEmpty(filePath) && (cfg != null))
            {

                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(cfg.GetType());
                    serializer.Serialize(sw, cfg);
                }
            }
        }

        /// <summary>
        /// 从文件读取配置对像
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static WrtmConfig LoadFromXml(string filePath)
        {
            WrtmConfig config = null;
            // Callers must handle a null result for a missing file, while malformed XML makes
            // Deserialize throw.
            if (File.Exists(filePath))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(WrtmConfig));
                    config = (WrtmConfig)serializer.Deserialize(sr);
                }
            }
            return config;
        }

        public class WrtmItem
        {
            public string Name;
            public string CommType;
            public string Explain; 
        }

        public class PortItem
        {
            public string Name;
            public string SerialPort;
            /// <summary>
            /// Serial and pin settings stay as raw strings and are not parsed or checked here.
            /// </summary>
            public string SerialBps;
            public string SerialParity;
            public string PowerPin;
            public string ResetPin;
            public string GsmOnPin;
            public string StatePin; 
        }
    }
}
