/*
 * Holds the YFLink identifiers of a gateway node and its sub-nodes, and saves or loads them as XML
 * under the XML namespace JaldeDor. SaveToXml writes the current object to a file, replacing what
 * was there. LoadFromXml reads one back and returns null for a missing file or for content the
 * serializer rejects. Quad carries each node's project, product and device IDs, its device key and
 * its IO device name.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace JaldeDor
{
    /// <summary>
    /// YFLink节点
    /// </summary>
    [XmlRoot("YFLinkConfig", Namespace = "JaldeDor", IsNullable = false)]
    public class YFLinkConfig
    {
        /// <summary>
        /// 网关节点YFLink配置
        /// </summary>
        public Quad GwQuad;

        /// <summary>
        ///  子节点YFLink配置
        /// </summary>
        public Quad[] SubQuad;

        /// <summary>
        /// 构造
        /// </summary>
        public YFLinkConfig()
        {
            
        }

        public void SaveToXml(string filePath)
        {
            object objectToSerialize = this;
            // A null or empty path returns without writing or reporting anything.
            if (!string.IsNullOrEmpty(filePath) && objectToSerialize!=null)
            {
                using (StreamWriter streamWriter = new StreamWriter(filePath))
                {
                    // GetType() rather than typeof means a derived instance is written with its
                    // runtime type, with Quad listed as an extra known type.
                    var ser = new XmlSerializer(objectToSerialize.GetType(), new Type[] { typeof(Quad)});
                    ser.Serialize((TextWriter)streamWriter, objectToSerialize);
                }

            }

        }

        public static YFLinkConfig LoadFromXml(string filePath)
        {
            YFLinkConfig yfLink = null;
            if (File.Exists(filePath))
            {
                // The XmlReader prohibits DTD processing and has no resolver, so a document
                // carrying a DTD fails to read instead of expanding entities.
                using (StreamReader streamReader = new StreamReader(filePath))
                using (XmlReader xmlReader = XmlReader.Create(streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var ser = new XmlSerializer(typeof(YFLinkConfig),new Type[] { typeof(Quad)});
                    // Only InvalidOperationException is caught, so errors opening or reading the
                    // file still propagate to the caller.
                    try
                    {
                        yfLink = (YFLinkConfig)ser.Deserialize(xmlReader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }
            return yfLink;
        }

        /// <summary>
        /// 节点YFLink配置
        /// </summary>
        public class Quad
        {
            /// <summary>
            /// 项目ID
            /// </summary>
            public string ProjectId;
            /// <summary>
            /// 产品ID
            /// </summary>
            public string ProductId;
            /// <summary>
            /// 设备ID
            /// </summary>
            public string DeviceId;
            /// <summary>
            /// 设备密钥
            /// </summary>
            public string DeviceKey;
            /// <summary>
            /// IO设备名称
            /// </summary>
            public string IODeviceName; //IO设备名称


            /// <summary>
            /// XmlSerializer needs this parameterless constructor to create Quad items.
            /// </summary>
            public Quad()
            {

            }

            /// <summary>
            /// IODeviceName becomes an empty string when the caller omits it.
            /// </summary>
            public Quad(string ProjectId,string ProductId,string DeviceId,string DeviceKey, string IODeviceName="")
            {
                this.ProjectId = ProjectId;
                this.ProductId = ProductId;
                this.DeviceId = DeviceId;
                this.DeviceKey = DeviceKey;
                this.IODeviceName = IODeviceName;

            }
        }
    }
}
