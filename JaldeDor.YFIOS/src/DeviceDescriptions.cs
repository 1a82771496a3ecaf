/*
 * Saves and loads a named set of device descriptions, each holding its own list of ports, as XML.
 * XMLSerializer writes the whole object graph through XmlSerializer, and XMLDeserialize reads it
 * back into a new instance. Both register DeviceDescription and DevicePort as extra types, so a
 * file written by one can be read back by the other.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JaldeDor
{
    public class DeviceDescriptions
    {
        public string DeviceGatherName = "JaldeDor Devices";
        public List<DeviceDescription> Device = new List<DeviceDescription>();

        public DeviceDescriptions()
        {

        }
        public DeviceDescriptions(string DeviceGatherName)
        {
            this.DeviceGatherName = DeviceGatherName;
        }
        /// <summary>
        /// Creates or overwrites XmlFile with this object. It returns 0 on success; on failure it
        /// shows the exception text in a message box and returns -1, so callers only need to test
        /// the return code.
        /// </summary>
        public int XMLSerializer(string XmlFile)
        {
            try
            {
                System.Type[] arrType = new Type[2] { typeof(DeviceDescription), typeof(DevicePort) };
                using (System.IO.Stream stream = new System.IO.FileStream(XmlFile, System.IO.FileMode.Create,
                            System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    XmlSerializer xml = new XmlSerializer(this.GetType(), arrType);
                    xml.Serialize(stream, this);
                }
                return 0;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return -1;
            }
        }
        /// <summary>
        /// Returns the loaded collection, or null on any failure such as a missing file or
        /// malformed XML. No message is shown here, so callers must check for null.
        /// </summary>
        public static DeviceDescriptions XMLDeserialize(string XmlFile)
        {
            try
            {
                Type[] arrType = new Type[2] { typeof(DeviceDescription), typeof(DevicePort) };
                DeviceDescriptions deviceGather = new DeviceDescriptions();
                // With FileShare.None, opening fails while another handle has the file open, and
                // the method then returns null.
                using (System.IO.Stream stream = new System.IO.FileStream(XmlFile, System.IO.FileMode.Open,
                            System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(DeviceDescriptions), arrType);

                    deviceGather = (DeviceDescriptions)x.Deserialize(stream);
                }

                return deviceGather;
            }
            catch
            {
                return null;
            }

        }
    }

    /// <summary>
    /// One port of a device; the public fields and the parameterless constructor let XmlSerializer
    /// write it and rebuild it.
    /// </summary>
    public class DevicePort
    {
        public string PortName = "";
        public string PortDescription = "";
        public int PortType = 0;
        public int PortIndex = 0;
        public string PortLocation = "";
        public string PortXY = "";


        public DevicePort()
        {

        }
        public DevicePort(string PortName, string PortDescription, int PortType = 0, int PortIndex = 0,string PortLocation="",string PortXY="")
        {
            this.PortName = PortName;
            this.PortDescription = PortDescription;
            this.PortType = PortType;
            this.PortIndex = PortIndex;
            this.PortLocation = PortLocation;
            this.PortXY = PortXY;
        }
    }

    public class DeviceDescription
    {
        public string DeviceName = "";
        public string DeviceModel = "";
        public string DeviceSize = "";
        public string DeviceImage = "";
        public List<DevicePort> Port = new List<DevicePort>();

        public DeviceDescription()
        {

        }
        public DeviceDescription(string DeviceName, string DeviceModel, string DeviceSize = "")
        {
            this.DeviceName = DeviceName;
            this.DeviceModel = DeviceModel;
            this.DeviceSize = DeviceSize;
        }
    }
}
