/*
 * Holds a list of named, prioritized items and round-trips it through an XML file with
 * XmlSerializer; a missing or undeserializable file loads as null.
 */
namespace JaldeDor {
    [System.Xml.Serialization.XmlRootAttribute("XmlData", Namespace="JaldeDor", IsNullable=false)]
    public class XmlData {
        
        /// <summary>
        /// The wrapper element is named Item; each entry, by its type name, is also Item.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("Item")]
        public Item[] items;

        public class Item {
            
            public string name;
            
            public int priority;
        }

        public void SaveToXml(string filePath)
        {
            var obj = this;
            // An empty or null path writes nothing and raises no error; an existing file is
            // overwritten.
            if (!string.IsNullOrEmpty(filePath) && obj != null)
            {
                using (var writer = new System.IO.StreamWriter(filePath))
                {
                    var ser = new System.Xml.Serialization.XmlSerializer(obj.GetType());
                    ser.Serialize(writer, obj);
                }
            }
        }

        /// <summary>
        /// Returns null, not an exception, for a null path too, since File.Exists returns false.
        /// </summary>
        public static XmlData LoadFromXml(string filePath)
        {
            XmlData obj = null;
            if (System.IO.File.Exists(filePath))
            {
                using (var reader = new System.IO.StreamReader(filePath))
                {
                    // With DTDs prohibited and no resolver, the reader processes no DTD and
                    // fetches no external resource.
                    var settings = new System.Xml.XmlReaderSettings();
                    settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (var xmlReader = System.Xml.XmlReader.Create(reader, settings))
                    {
                        var ser = new System.Xml.Serialization.XmlSerializer(typeof(XmlData));
                        try
                        {
                            obj = (XmlData)ser.Deserialize(xmlReader);
                        }
                        catch (System.InvalidOperationException)
                        {
                            // Damaged content gives null, as a missing file does.
                        }
                    }
                }
            }
            return obj;
        }
    }
}
