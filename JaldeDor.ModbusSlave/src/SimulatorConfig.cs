/*
 * Stores the settings of a Modbus slave simulator and its list of value items, and saves them to
 * and loads them from an XML file with XmlSerializer. Save writes the whole object, while Load
 * reads it back with DTD processing prohibited and gives null for a missing or unreadable file.
 * Only public fields without XmlIgnore are written and read back.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace JaldeDor
{
    [XmlRoot("SimulatorConfig", Namespace = "JaldeDor", IsNullable = false)]
    public class SimulatorConfig
    {
        /// <summary>
        /// These initial values apply to a new object, and also to any element missing from a
        /// loaded file, because the serializer builds the object before filling it in.
        /// </summary>
        public int BaudRate = 3;
        public int CRCByteOrder;
        public int DataBits = 1;
        public int DeviceAddr = 1;
        public List<ValueItem> Items = new List<ValueItem>();
        public bool NoCRC;
        public int Parity;
        public int StopBits = 1;

        public void Save(string filePath)
        {
            var obj = this;
            // A null or empty path makes Save return without writing anything.
            if (!string.IsNullOrEmpty(filePath) && obj != null)
            {
                // An existing file at this path is overwritten, and any write or serialization
                // exception goes to the caller.
                using (var sw = new StreamWriter(filePath))
                {
                    var serializer = new XmlSerializer(GetType(), new[]
                    {
                        typeof (ModbusArea),
                        typeof (ModbusType),
                        typeof (ValueItem)
                    });
                    serializer.Serialize(sw, obj);
                }
            }
        }

        //载入
        public static SimulatorConfig Load(string filePath)
        {
            SimulatorConfig obj = null;
            // File.Exists is false for a null or empty path, so Load returns null for these
            // instead of throwing.
            if (File.Exists(filePath))
            {
                using (var sr = new StreamReader(filePath))
                {
                    // With DTDs prohibited, a document that declares one fails inside Deserialize
                    // and ends as a null result.
                    var settings = new XmlReaderSettings
                    {
                        DtdProcessing = DtdProcessing.Prohibit,
                        XmlResolver = null
                    };
                    using (var reader = XmlReader.Create(sr, settings))
                    {
                        var serializer = new XmlSerializer(typeof (SimulatorConfig));
                        try
                        {
                            // The root element must be SimulatorConfig in the JaldeDor namespace;
                            // a different root throws InvalidOperationException.
                            obj = (SimulatorConfig) serializer.Deserialize(reader);
                        }
                        catch (InvalidOperationException)
                        {
                            // Damaged content: null, as for a missing file.
                        }
                    }
                }
            }
            // Null when the file does not exist or cannot be read, so callers must check before use.
            return obj;
        }

        /// <summary>
        /// Enum values are written by name, so renaming a member stops saved files from loading.
        /// </summary>
        public enum ModbusType
        {
            Int16,
            UInt16,
            Int32,
            UInt32,
            Float
        }

        public enum ModbusArea
        {
            Q,
            I,
            A,
            V
        }

        #region 数据字节排序

        public enum ModbusByteOrder
        {
            B1234,
            B2143,
            B4321,
            B3412
        }

        #endregion

        #region ValueItem

        public class ValueItem
        {
            public string Identifier;
            public string Name;
            public double InitValue;
            public double MinValue;
            public double MaxValue;
            public int DataAddr;
            public ModbusType DataType;
            /// <summary>
            /// The true default also fills this field when an item element has no ValueType child.
            /// </summary>
            public bool ValueType = true;
            public ModbusArea DataArea;
            public ModbusByteOrder ByteOrder;
            public int ChangeType;
            public int ScanTime;
            public string ChangeValue;
            public int DataParser;
            public double MDValue;

            /// <summary>
            /// This and the other ignored fields are never saved, so after Load they are zero or
            /// null.
            /// </summary>
            [XmlIgnore]
            public double Value;

            [XmlIgnore]
            public int DataTypeLenght;

            [XmlIgnore]
            public double[] ChangeValues;

            [XmlIgnore]
            public int ChangeValueIndex;

            /// <summary>
            /// XmlSerializer uses this constructor, so loaded items keep DataTypeLenght at 0,
            /// unlike items built with the full constructor.
            /// </summary>
            public ValueItem()
            {
            }

            public ValueItem(string Identifier, 
                string Name, 
                double InitValue, 
                double MinValue,
                double MaxValue, 
                int DataAddr,
                ModbusType DataType, 
                ModbusArea DataArea, 
                ModbusByteOrder ByteOrder,
                int ChangeType, 
                int ScanTime, 
                string ChangeValue, 
                int DataParser, 
                double MDValue,
                bool ValueType = true)
            {
                this.Identifier = Identifier;
                this.Name = Name;
                this.InitValue = InitValue;
                this.MinValue = MinValue;
                this.MaxValue = MaxValue;
                this.DataAddr = DataAddr;
                this.DataType = DataType;
                this.DataArea = DataArea;
                this.ByteOrder = ByteOrder;
                this.ChangeType = ChangeType;
                this.ScanTime = ScanTime;
                this.ChangeValue = ChangeValue;
                this.DataParser = DataParser;
                this.MDValue = MDValue;
                this.ValueType = ValueType;
                // Byte length follows the data type: for example, Float gives 4 and UInt16 gives
                // 2. A value outside the enum, such as (ModbusType)9, takes the default branch and
                // gets 2.
                switch (DataType)
                {
                    case ModbusType.Int16:
                    case ModbusType.UInt16:
                        DataTypeLenght = 2;
                        break;
                    case ModbusType.Int32:
                    case ModbusType.UInt32:
                    case ModbusType.Float:
                        DataTypeLenght = 4;
                        break;
                    default:
                        DataTypeLenght = 2;
                        break;
                }
            }
        }

        #endregion
    }
}
