/*
 * Holds a list of named, prioritized items that can move either as a pipe-delimited UTF-8 byte
 * buffer or as an XML file. GetItem and SetItem convert between the items array and that buffer,
 * and GetItem zero-pads its output to a multiple of four bytes. SaveToXml and LoadFromXml
 * serialize the whole object with XmlSerializer.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace JaldeDor
{
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        public byte[] GetItem()
        {
            if (items != null)
            {
                string tem = "";
                // Each item adds name|priority|, so the string always ends with a separator, e.g.
                // "a|1|b|2|".
                for (int i = 0; i < items.Length; i++)
                    tem += items[i].name + "|" + items[i].priority + "|";

                byte[] byData = Encoding.UTF8.GetBytes(tem);
                if (byData.Length % 4 == 0) return byData;
                else
                {
                    // Zero-pads up to the next multiple of four: 10 bytes become 10 + 4 - 2 = 12.
                    byte[] newData = new byte[byData.Length + 4 - byData.Length % 4];
                    Array.Copy(byData, newData, byData.Length);
                    return newData;
                }
            }
            return null;
        }

        public void SetItem(byte[] buffer)
        {
            string szBuffer = new string(Encoding.UTF8.GetChars(buffer));
            string[] tem = szBuffer.Split('|');
            // The trailing separator, plus any padding after it, leaves one extra odd field that
            // integer division drops: "a|1|" splits into three parts and yields one item.
            items = new Item[tem.Length / 2];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new Item();
                items[i].name = tem[i * 2];
                // int.Parse throws if a priority field is not an integer.
                items[i].priority = int.Parse(tem[2 * i + 1]);
            }
        }

        public void SaveToXml(string filePath)
        {
            object type = this;
            if (!string.IsNullOrEmpty(filePath) && type != null)
            {
                // StreamWriter overwrites any existing file at filePath.
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(type.GetType());
                    xmlSerializer.Serialize(sw, type);
                }
            }
        }

        public static object LoadFromXml(string filePath, System.Type type)
        {
            object objName = null;

            if (File.Exists(filePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(type);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are ignored and no resolver is set, so no external entities are fetched
                    // while reading.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(sr, settings))
                    {
                        objName = xmlSerializer.Deserialize(reader);
                    }
                }
            }
            // Returns null when the file does not exist; otherwise the caller casts the result to
            // the requested type.
            return objName;
        }

        [XmlArray("Item")]
        public Item[] items;

        public class Item
        {
            public string name;

            public int priority;
        }
    }
}
