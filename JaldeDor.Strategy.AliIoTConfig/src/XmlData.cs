/*
 * Stores a list of named items, each with an integer priority, as XML. SaveToXml writes it to a
 * path, and the static LoadFromXml returns a new instance, or null when the file is missing or
 * will not deserialize.
 */
using System.IO;
using System.Xml.Serialization;

namespace JaldeDor
{
    /// <summary>
    /// Serialized under the "JaldeDor" XML namespace, so files written with another namespace or
    /// root name will not load.
    /// </summary>
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        /// <summary>
        /// Renames the wrapping element to Item, so the entries appear inside an Item element
        /// rather than one named items.
        /// </summary>
        [XmlArray("Item")]
        public Item[] items;

        public void SaveToXml(string filePath)
        {
            object entity = this;
            // A null or empty path writes nothing; an existing file at the path is overwritten.
            if (!string.IsNullOrEmpty(filePath) && entity != null)
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(entity.GetType());
                    xml.Serialize(writer, entity);
                }
            }
        }
        public static XmlData LoadFromXml(string filePath)
        {
            XmlData entity = null;
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(typeof(XmlData));
                    try
                    {
                        entity = (XmlData)xml.Deserialize(reader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }
            return entity;
        }

        public class Item
        {
            public string name;
            public int priority;
        }
    }

}
