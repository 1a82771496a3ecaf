/*
 * Keeps a list of name/priority items and moves it between an XML file and an IOIConfig. GetItem
 * sorts each item into one of the config's four per-type tables (bool, int, float, text) by the
 * one-letter suffix after ';' in its name, then returns config.Dump(). SetItem goes the other way:
 * it builds a config from a byte buffer and rebuilds the item list from its tables. SaveToXml and
 * LoadFromXml write and read the whole object with XmlSerializer.
 */
using System.Xml.Serialization;
using System.IO;
using System;

namespace JaldeDor
{
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        /// <summary>
        /// A null array makes GetItem return null and leave config untouched.
        /// </summary>
        [XmlArray("Item")]
        public Item[] items;
        /// <summary>
        /// Replaces all eight name and priority tables with fresh 256-slot arrays and uses each
        /// per-type count as the next free slot, so a 257th entry of one type throws
        /// IndexOutOfRangeException.
        /// </summary>
        public byte[] GetItem(IOIConfig config)
        {
            if (items != null)
            {
                config.bool_name = new string[256];
                config.int_name = new string[256];
                config.float_name = new string[256];
                config.string_name = new string[256];

                config.bool_priority = new byte[256];
                config.int_priority = new byte[256];
                config.float_priority = new byte[256];
                config.string_priority = new byte[256];

                for (int i = 0; i < items.Length; i++)
                {
                    // Names must look like "name;X". With no ';', temp[1] throws
                    // IndexOutOfRangeException. For example, "Speed;f" upper-cases to "F" and
                    // files "Speed" in the float tables. Any text after a second ';' is ignored.
                    string[] temp = items[i].name.Split(';');
                    switch (temp[1].ToUpper())
                    {
                        case "B":
                            config.bool_name[config.bool_count] = temp[0];
                            // The byte cast keeps only the low 8 bits in an unchecked context, so
                            // a priority of 300 is stored as 44.
                            config.bool_priority[config.bool_count] = (byte)items[i].priority;
                            config.bool_count++;
                            break;
                        case "I":
                            config.int_name[config.int_count] = temp[0];
                            config.int_priority[config.int_count] = (byte)items[i].priority;
                            config.int_count++;
                            break;
                        case "F":
                            config.float_name[config.float_count] = temp[0];
                            config.float_priority[config.float_count] = (byte)items[i].priority;
                            config.float_count++;
                            break;
                        case "S":
                            config.string_name[config.string_count] = temp[0];
                            config.string_priority[config.string_count] = (byte)items[i].priority;
                            config.string_count++;
                            break;
                        // Items with any other suffix are skipped and do not appear in the dump.
                        default:
                            break;
                    }
                }
                
                return config.Dump();
            }
            return null;
        }
        public IOIConfig SetItem(byte[] buffer)
        {
            // The four counts come from the config parsed from the buffer, and together they size
            // the new item array.
            IOIConfig config = new IOIConfig(buffer);
            // Items are rebuilt grouped by type (bool, int, float, text), not in their original
            // order, each name with its ";B"-style suffix back so GetItem can read it again.
            this.items = new Item[config.bool_count + config.int_count + config.float_count + config.string_count];
            int index = 0;
            for (int i = 0; i < config.bool_count; i++)
            {
                items[index] = new Item();
                items[index].name = config.bool_name[i] + ";B";
                items[index].priority = config.bool_priority[i];
                index++;
            }
            for (int i = 0; i < config.int_count; i++)
            {
                items[index] = new Item();
                items[index].name = config.int_name[i] + ";I";
                items[index].priority = config.int_priority[i];
                index++;
            }
            for (int i = 0; i < config.float_count; i++)
            {
                items[index] = new Item();
                items[index].name = config.float_name[i] + ";F";
                items[index].priority = config.float_priority[i];
                index++;
            }
            for (int i = 0; i < config.string_count; i++)
            {
                items[index] = new Item();
                items[index].name = config.string_name[i] + ";S";
                items[index].priority = config.string_priority[i];
                index++;
            }
            return config;
        }
        /// <summary>
        /// XmlSerializer writes both public fields as child elements.
        /// </summary>
        public class Item
        {
            public string name;
            public int priority;
        }
        public void SaveToXml(string filePath)
        {
            XmlData xmlDatas = this;
            // Because xmlDatas is this, only a null or empty path stops the save. Nothing is
            // written in that case, and no error is raised.
            if (!string.IsNullOrEmpty(filePath) && xmlDatas != null)
            {
                // StreamWriter replaces any existing file at the path.
                using (StreamWriter streamWriter = new StreamWriter(filePath))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(xmlDatas.GetType());
                    xmlSerializer.Serialize(streamWriter, xmlDatas);
                }
            }
        }

        public static XmlData LoadFromXml(string filePath)
        {
            XmlData xmlDatas = null;
            // A missing file makes the method return null.
            if (File.Exists(filePath))
            {
                using (StreamReader streamReader = new StreamReader(filePath))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlData));
                    try
                    {
                        // XmlSerializer reports malformed or mismatched XML as an
                        // InvalidOperationException.
                        xmlDatas = (XmlData)xmlSerializer.Deserialize(streamReader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }
            return xmlDatas;
        }
    }
}
