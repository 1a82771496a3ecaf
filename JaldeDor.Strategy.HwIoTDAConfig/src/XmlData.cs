/*
 * Writes and reads a list of named items with integer priorities as an XML file through
 * XmlSerializer, and the file SaveToXml writes is the format LoadFromXml reads back.
 */
using System.IO;
using System.Xml.Serialization;
namespace JaldeDor
{
    /// <summary>
    /// Root element is "XmlData" in namespace "JaldeDor"; files written by SaveToXml must keep these
    /// to load back.
    /// </summary>
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        [XmlArray("Item")]
        public Item[] items;
        public void SaveToXml(string filePath)
        {
           XmlData value = this;
           // A null or empty path makes the save a silent no-op.
           if (!string.IsNullOrEmpty(filePath) && value != null)
            {
               // StreamWriter creates the file or overwrites an existing one.
               using (StreamWriter stmWriter = new StreamWriter(filePath))
                {
                   XmlSerializer xml = new XmlSerializer(value.GetType());
                   xml.Serialize(stmWriter, value);
               }
           }
       }
       
        public static XmlData LoadFromXml(string filePath)
        {
            XmlData result = null;
            // A missing file gives null instead of an exception, so callers must check the result.
            if (File.Exists(filePath))
            {
                using (StreamReader stmReader = new StreamReader(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(typeof(XmlData));
                    // Malformed XML makes Deserialize throw InvalidOperationException.
                    result = (XmlData)xml.Deserialize(stmReader);
                }
            }
            return result;
        }

        public class Item
        {
            public string name;
            public int priority;
        }
    }
}
