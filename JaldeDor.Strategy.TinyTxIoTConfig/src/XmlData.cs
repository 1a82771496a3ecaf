/*
 * Holds a list of named, prioritised items and round-trips it through an XML file with
 * XmlSerializer. SaveToXml writes this object and does nothing for a null or empty path.
 * LoadFromXml reads the object back and returns null when the file is absent or its content cannot
 * be deserialized.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace JaldeDor
{
    [XmlRootAttribute("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        /// <summary>
        /// The array's wrapper element is named Item, and each entry also gets an Item element from
        /// its type name, so the entries nest inside one Item element.
        /// </summary>
        [XmlArrayAttribute("Item")]
        public Item[] items;

        /// <summary>
        /// 把对象保存到 XML 文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            object obj = this;
            if (!string.IsNullOrEmpty(filePath) && obj != null)
            {
                // StreamWriter creates or truncates the file, so any earlier content is replaced.
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    XmlSerializer xmlSer = new XmlSerializer(obj.GetType());
                    xmlSer.Serialize(sw, obj);
                }
            }
        }

        /// <summary>
        /// 从 XML 文件读取对象
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static XmlData LoadFromXml(string filePath)
        {
            XmlData item = null;

            if (File.Exists(filePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // The reader rejects DTDs, and the null resolver stops outside resources from
                    // being fetched while reading.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(sr, settings))
                    {
                        XmlSerializer xmlSer = new XmlSerializer(typeof(XmlData));
                        try
                        {
                            item = (XmlData)xmlSer.Deserialize(reader);
                        }
                        catch (System.InvalidOperationException)
                        {
                            // Damaged content gives null, as a missing file does.
                        }
                    }
                }
            }

            return item;
        }

        public class Item
        {
            public string name;
            public int priority;
        }
    }
}
