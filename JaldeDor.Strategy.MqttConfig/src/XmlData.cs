using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace JaldeDor
{
    /// <summary>
    /// XML主节点
    /// </summary>
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public class XmlData
    {
        ///<summary>设备项</summary>
        [XmlArray("Item")]
        public Item[] items = null;

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            object o = this;
            // Nothing is written for a null or empty path.
            if (!String.IsNullOrEmpty(filePath) && o != null)
            {
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    XmlSerializer serializer = new XmlSerializer(o.GetType());
                    serializer.Serialize(sw, o);
                }
            }
        }
        /// <summary>
        /// 从文件载入
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static XmlData LoadFromXml(string filePath)
        {
            // A missing file or malformed XML returns null, which callers treat as a failed import.
            XmlData gs = null;
            if (File.Exists(filePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are prohibited and no resolver is set, so the file cannot pull in
                    // outside entities or documents.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader xr = XmlReader.Create(sr, settings))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(XmlData));
                        try
                        {
                            gs = (XmlData)serializer.Deserialize(xr);
                        }
                        catch (System.InvalidOperationException)
                        {
                            // Damaged content gives null, as a missing file does.
                        }
                    }
                }
            } return gs;
        }

        /// <summary>
        /// 设备项
        /// </summary>
        public class Item
        {
            ///<summary>名称</summary>
            public string name = null;
            ///<summary>优先级</summary>
            public int priority = 0;
        }
    }
}
