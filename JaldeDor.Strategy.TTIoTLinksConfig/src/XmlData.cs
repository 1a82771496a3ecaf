/*
 * Saves and loads, through XmlSerializer, an object holding a list of named items with priorities
 * as an XML file. SaveToXml writes the current instance and LoadFromXml reads one back.
 */
using System.IO;
using System.Xml.Serialization;

namespace JaldeDor  //此命名空间必须要和XML文件定义的命名空间一致
{

    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        public void SaveToXml(string filePath)
        {
            object obj = this;

            // A null or empty path writes nothing; otherwise the file is created or overwritten.
            if (!string.IsNullOrEmpty(filePath) && obj != null)
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(obj.GetType());
                    xml.Serialize(writer, obj);
                }
            }
        }

        public static XmlData LoadFromXml(string filePath)
        {
            XmlData obj = null;

            // A missing file yields null rather than an exception, so callers must check the
            // result.
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(typeof(XmlData));
                    obj = (XmlData)xml.Deserialize(reader);
                }
            }

            return obj;
        }

        /// <summary>
        /// Names the wrapper element around the array Item.
        /// </summary>
        [XmlArray("Item")]
        public Item[] items;

        public class Item
        {
            public string name;
            public int priority;
        }
    }
}
