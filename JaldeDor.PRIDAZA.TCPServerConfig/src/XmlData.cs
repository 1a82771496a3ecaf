/*
 * Holds a list of name and priority items that XmlSerializer loads from or saves to XML, and that
 * also pack into a flat byte form. GetItem writes each item as name|priority| in UTF-8 and pads
 * with zeros to a multiple of four bytes. SetItem splits that text back into pairs. Either the
 * byte form or the XML form can fill items.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Xml;


namespace JaldeDor
{
    /// <summary>
    /// The root element is XmlData in namespace JaldeDor, and items come from the Item array
    /// element.
    /// </summary>
    [XmlRoot("XmlData", Namespace = "JaldeDor", IsNullable = false)]
    public  class XmlData
    {

        [XmlArray("Item")]
        public Item[] items;




        /// <summary>
        /// Returns null when items is null and an empty array when items is empty. One item named
        /// AB with priority 1 gives the text AB|1|, which is 5 bytes, padded with three zero bytes
        /// to 8.
        /// </summary>
        public Byte[] GetItem()
        { 
            if(this.items!=null)
            {
                String tmp = "";
                for (int i = 0; i < items.Length; i++)
                {
                    tmp += items[i].name;tmp += "|";
                    tmp += items[i].priority.ToString(); tmp += "|";
                }

                byte[] item = Encoding.UTF8.GetBytes(tmp);
                if (item.Length % 4 == 0)
                { 
                    return item;
                }

               byte[] itemTemp=new byte[item.Length+4-item.Length%4];
               Array.Copy(item,itemTemp,item.Length);
               return itemTemp ;              
            }
            return null;
        }

        public void SetItem(byte[] buffer)
        { 
            // The trailing separator and any zero padding end up in a last unpaired piece, which
            // the integer division by two drops. AB|1| plus padding splits into three pieces and
            // yields one item. Int32.Parse throws if a priority field is not a number.
            String strItems=new String(Encoding.UTF8.GetChars(buffer));
            String[] xmlItems = strItems.Split(new Char[] { '|' });
            items = new Item[xmlItems.Length / 2];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new Item();
                items[i].name = xmlItems[i * 2];
                items[i].priority = Int32.Parse(xmlItems[2 * i + 1]);
            }
       }


      
        public void SaveToXml(String filePath)
        {
            Object obj = this;
            if (!String.IsNullOrEmpty(filePath) && obj != null)
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(obj.GetType());
                    xml.Serialize(writer, obj);
                }
            }
        }


        public static XmlData LoadFromXml(String filePath)
        {
            XmlData obj = null;
            // Returns null when the file does not exist; DTDs are ignored and no resolver is set
            // for external references.
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                    {
                        XmlSerializer xml = new XmlSerializer(typeof(XmlData));
                        obj = (XmlData)xml.Deserialize(xmlReader);
                    }
                }
            }
            return obj;
        }

        public class Item
        {
            public String name;

            public Int32 priority;
        }
    }
}
