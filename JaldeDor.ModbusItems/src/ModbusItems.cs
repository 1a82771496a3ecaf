using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace JaldeDor
{
    /// <summary>
    /// The root element name and the "JaldeDor" XML namespace must match what LoadFromXml reads, so
    /// renaming either makes files saved earlier fail to load.
    /// </summary>
    [XmlRootAttribute("ModbusItems", Namespace = "JaldeDor", IsNullable = false)]
    public class ModbusItems
    {
        /// <summary>
        /// Must stay public, read-write and created here, because XmlSerializer writes and fills
        /// only public members and needs a list to add to.
        /// </summary>
        public List<ItemConfig> Data = new List<ItemConfig>();

        /// <summary>
        /// The point list under the name the driver wizard (013) uses.
        /// </summary>
        [XmlIgnore]
        public List<ItemConfig> Item { get { return Data; } set { Data = value; } }

        //驱动信息与通讯参数(驱动向导)
        public String DriverName, DriverVer, DriverDeveloper, DriverExplain, DriverManufacturer, DriverDeviceType;
        public String PortConfig = "9600,n,8,1";
        public int DeviceAddr = 1;
        public bool IsAscII;

        /// <summary>
        /// 保存测点配置到文件
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveToXml(string filePath)
        {
            //创建要序列化的对象
            object o = this as object;
            //开始序列化
            if (!string.IsNullOrEmpty(filePath) && o != null)
            {
                // StreamWriter creates the file or overwrites it, so a save always replaces the
                // whole point list in that file.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath))
                {
                    // The extra types are already reached through Data, so the output matches the
                    // plain typeof(ModbusItems) serializer used by LoadFromXml.
                    System.Xml.Serialization.XmlSerializer xmlS =
                        new System.Xml.Serialization.XmlSerializer(this.GetType(),
                        new Type[] { 
                            typeof(ModbusItems.ModbusArea), 
                            typeof(ModbusItems.ModbusType),
                            typeof(ModbusItems.ItemConfig),
                            });
                    xmlS.Serialize(sw, o);
                }
            }
        }

        //反序列化
        public static ModbusItems LoadFromXml(string filePath)
        {
            // Stays null when the file does not exist or cannot be read, so callers must check for
            // null before using the result.
            ModbusItems configs = null;
            //文件存在
            if (System.IO.File.Exists(filePath))
            {
                //创建反序列化类文件
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
                    {
                        System.Xml.Serialization.XmlSerializer xmlS = new System.Xml.Serialization.XmlSerializer(typeof(ModbusItems));
                        configs = xmlS.Deserialize(sr) as ModbusItems;
                    }
                }
                catch (InvalidOperationException)
                {
                    // Malformed XML or a wrong root element: null, as for a missing file.
                    configs = null;
                }
            }
            //返回
            return configs;
        }

        #region 测点结构
        /// <summary>
        /// Modbus寄存器区
        /// </summary>
        public enum ModbusArea : int { Q = 0, I = 1, A = 2, V = 3 }

        /// <summary>
        /// Modbus数据类型
        /// </summary>
        public enum ModbusType : int { Int16 = 0, UInt16 = 1, Int32 = 2, UInt32 = 3, Float = 4, ASCII=5, UTF8=6 }

        /// <summary>
        /// Modbus测点配置
        /// </summary>
        public class ItemConfig
        {
            /// <summary>
            /// 构造函数
            /// </summary>
            public ItemConfig() { }

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="DataAddr">测点编号</param>
            /// <param name="DataArea">寄存器区</param>
            /// <param name="DataType">数据类型</param>
            /// <param name="MemoInfo">测点描述</param>
            /// <param name="ByteOrder">字节序列</param>
            public ItemConfig(int DataAddr, ModbusArea DataArea, ModbusType DataType, string MemoInfo = "", int ByteOrder = 0, int DataCount=1, string Code="")
            {
                // Defaults give one register, byte order 0 and an empty code and description.
                this.DataAddr = DataAddr;
                this.DataCount = DataCount;
                this.MemoInfo = MemoInfo;
                this.DataArea = DataArea;
                this.DataType = DataType;
                this.ByteOrder = ByteOrder;
                this.Code = Code;
            }

            /// <summary>
            /// 测点编号
            /// </summary>
            public int DataAddr;

            /// <summary>
            /// 测点长度
            /// </summary>
            public int DataCount;

            /// <summary>
            /// 测点的描述信息
            /// </summary>
            public string MemoInfo;

            /// <summary>
            /// 测点所属寄存器区
            /// </summary>
            public ModbusArea DataArea;

            /// <summary>
            /// 测点的数据类型
            /// </summary>
            public ModbusType DataType;

            /// <summary>
            /// 测点数据的字节序类型
            /// </summary>
            public int ByteOrder;

            /// <summary>
            /// 变量名称与变量ID(驱动向导)
            /// </summary>
            public String ValueName, ValueID;

            /// <summary>
            /// Saved to XML like the other public fields; Checked and ShowValue are skipped and are
            /// default again after a load.
            /// </summary>
            public string Code;

            /// <summary>
            /// 选中状态
            /// </summary>
            [System.Xml.Serialization.XmlIgnore ]
            public bool Checked;

            /// <summary>
            /// 测试运行数据
            /// </summary>
            [System.Xml.Serialization.XmlIgnore ]
            public string ShowValue;
        }
        #endregion
    }
}
