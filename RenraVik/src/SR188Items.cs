/*
 * Holds a driver's description, port setting, meter options and list of items, and saves or loads
 * them as an XML file. SaveToXml writes the object's public fields with XmlSerializer, and
 * LoadFromXml reads such a file back into a new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace JaldeDor
{
    [XmlRoot("SR188Items", Namespace = "JaldeDor", IsNullable = false)]//指定为xml文件根节点名
    public class SR188Items
    {
        public enum SR188Type : int
        {
            I,
            F
        }
        public class ItemConfig
        {
            //定义不能用名称空间
            public String ValueName;
            public String ValueID;
            public SR188Type DataType;
            /// <summary>
            /// XmlSerializer needs this parameterless constructor to create items while reading.
            /// </summary>
            public ItemConfig() { }
            public ItemConfig(String ValueName, String ValueID, SR188Type DataType)
            {
                this.ValueName = ValueName;
                this.ValueID = ValueID;
                this.DataType = DataType;
            }
        }

        //属性定义不能用名称空间
        public String DriverName, DriverVer, DriverDeveloper, DriverExplain, DriverManufacturer, DriverDeviceType;
        public String PortConfig = "2400,e,8,1";
        public int MeterType;
        public Boolean IsValveControl;
        /// <summary>
        /// Starts as an empty list, so a new instance saves with no items rather than a null list.
        /// </summary>
        public List<ItemConfig> Item = new List<ItemConfig>();

        /// <summary>
        /// A null or empty path writes nothing and gives no error. An existing file is overwritten,
        /// and write errors reach the caller.
        /// </summary>
        public void SaveToXml(string filePath)
        {
            SR188Items obj = this as SR188Items;
            if (filePath != null && filePath != "")
            {
                if (obj != null)
                {
                    using (StreamWriter wr = new StreamWriter(filePath))
                    {
                        XmlSerializer xz = new XmlSerializer(this.GetType(), new Type[] { typeof(SR188Type), typeof(ItemConfig) });
                        xz.Serialize(wr, obj);
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when the file does not exist or cannot be read. A read error is shown in a
        /// message box rather than thrown.
        /// </summary>
        public static SR188Items LoadFromXml(string filePath)
        {
            SR188Items obj = null;
            if (File.Exists(filePath))
            {
                try
                {
                    using (StreamReader fs = new StreamReader(filePath))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(SR188Items));
                        obj = ser.Deserialize(fs) as SR188Items;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            return obj;
        }
    }
}
