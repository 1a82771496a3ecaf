/*
 * Defines settings types that XmlSerializer stores under the JaldeDor XML namespace: a list of
 * named priorities (XmlData), a strategy description (SysStrategy) and a firmware description that
 * lists file names (FirmwareConfig). It also adds a shared strategy list and a transport enum to
 * the manager form. Each type writes itself with SaveToXml, which overwrites the target file, and
 * reads back with a static LoadFromXml that returns null when the file does not exist. XmlData and
 * SysStrategy also return null when deserialization throws InvalidOperationException, while
 * FirmwareConfig lets that exception reach the caller.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace JaldeDor
{
    public partial class frmManager : Form
    {
        /// <summary>
        /// Static, so every frmManager instance shares this one list.
        /// </summary>
        public static List<SysStrategy> lstSysStrategy = new List<SysStrategy> { };
        /// <summary>
        /// 通讯类型
        /// </summary>
        private enum TransportComboBoxType
        {
            /// <summary>
            /// Members take the values 0 to 3 in declaration order.
            /// </summary>
            Serial,
            Usb,
            TcpIp,
            Emulator
        }
    }

    /// <summary>
    /// Saved files carry the root element XmlData in the "JaldeDor" XML namespace, and loading
    /// expects the same name and namespace.
    /// </summary>
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {        
        /// <summary>
        /// Its public fields serialize as child elements named name and priority.
        /// </summary>
        public class Item
        {
            public string name;
            public int priority;
        }

        /// <summary>
        /// The array is written as one element named Item, and each entry sits inside it as a
        /// nested element that is also named Item, after its type.
        /// </summary>
        [XmlArray("Item")]
        public Item[] items;

        /// <summary>
        /// 将XML保存到文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            object objXml = (object)this;
            // Casting this to object never gives null, so only a null or empty path skips the
            // save, and it does so without any error.
            if (!string.IsNullOrEmpty(filePath) && objXml != null)
            {
                // StreamWriter creates or overwrites the file, and the using block closes it even
                // if serialization throws.
                using (StreamWriter xmlWriter = new StreamWriter(filePath))
                {
                    XmlSerializer xmlSerialize = new XmlSerializer(objXml.GetType());
                    xmlSerialize.Serialize(xmlWriter, objXml);
                }
            }
        }

        public static XmlData LoadFromXml(string filePath)
        {
            XmlData objXml = null;
            // A missing file returns null without opening anything, so callers must check the
            // result for null.
            if (File.Exists(filePath))
            {
                using (StreamReader xmlReader = new StreamReader(filePath))
                {
                    XmlSerializer xmlDeserialize = new XmlSerializer(typeof(XmlData));
                    try
                    {
                        objXml = (XmlData)xmlDeserialize.Deserialize(xmlReader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }
            return objXml;
        }
    }

    [XmlRoot("SysStrategy", Namespace = "JaldeDor", IsNullable = false)]
    public class SysStrategy
    {
        /// <summary>
        /// Each public field becomes a child element with the same name.
        /// </summary>
        public string Nickname;
        public string File;
        public string Name;
        public string Explanation;

        /// <summary>
        /// 将XML保存到文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            object objXml = (object)this;
            if (!string.IsNullOrEmpty(filePath) && objXml != null)
            {
                using (StreamWriter xmlWriter = new StreamWriter(filePath))
                {
                    XmlSerializer xmlSerialize = new XmlSerializer(objXml.GetType());
                    xmlSerialize.Serialize(xmlWriter, objXml);
                }
            }
        }

        public static SysStrategy LoadFromXml(string filePath)
        {
            SysStrategy objXml = null;
            // Inside this class File names the string field, so the System.IO prefix is needed to
            // reach the static File class.
            if (System.IO.File.Exists(filePath))
            {
                using (StreamReader xmlReader = new StreamReader(filePath))
                {
                    XmlSerializer xmlDeserialize = new XmlSerializer(typeof(SysStrategy));
                    try
                    {
                        objXml = (SysStrategy)xmlDeserialize.Deserialize(xmlReader);
                    }
                    catch (System.InvalidOperationException)
                    {
                        // Damaged content gives null, as a missing file does.
                    }
                }
            }
            return objXml;
        }
    }

    [XmlRoot("Firmware", Namespace = "JaldeDor", IsNullable = false)]
    public class FirmwareConfig
    {
        public string Name;
        public string Explanation;
        /// <summary>
        /// All path strings are written inside one PeFile element, each as its own child element.
        /// </summary>
        [XmlArray("PeFile")]
        public string[] PeFile;

        /// <summary>
        /// 将XML保存到文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            object objXml = (object)this;
            if (!string.IsNullOrEmpty(filePath) && objXml != null)
            {
                using (StreamWriter xmlWriter = new StreamWriter(filePath))
                {
                    XmlSerializer xmlSerialize = new XmlSerializer(objXml.GetType());
                    xmlSerialize.Serialize(xmlWriter, objXml);
                }
            }
        }

        public static FirmwareConfig LoadFromXml(string filePath)
        {
            FirmwareConfig objXml = null;
            if (File.Exists(filePath))
            {
                using (StreamReader xmlReader = new StreamReader(filePath))
                {
                    XmlSerializer xmlDeserialize = new XmlSerializer(typeof(FirmwareConfig));
                    // With no catch here, malformed content throws InvalidOperationException to
                    // the caller instead of returning null.
                    objXml = (FirmwareConfig)xmlDeserialize.Deserialize(xmlReader);
                }
            }
            return objXml;
        }
    }

}
