using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Forms;
using Microsoft.NetMicroFramework.Tools.MFDeployTool;
using Microsoft.NetMicroFramework.Tools.MFDeployTool.Engine;
using Microsoft.SPOT.Debugger.WireProtocol;
using Microsoft.SPOT.Debugger.WireProtocol.Commands;

namespace JaldeDor
{
    /// <summary>
    /// The tools' link to the device, the same logic as the manager's (frmManager.Device.cs): it fills the
    /// device list from the transport combo box, and connect/disconnect are counted, so a connection
    /// a tool holds survives the connect/disconnect pair of each record read or write.
    /// </summary>
    public class YFDeploy
    {
        public delegate void OnDbgTxt(object sender, DebugOutputEventArgs e);

        private readonly ComboBox comboBoxTransport;
        private readonly ComboBox comboBoxDevice;
        private readonly OnDbgTxt dbgTxt;
        private MFDeploy m_deploy;
        private MFDevice m_device;
        private int m_deviceRefCount;

        public YFDeploy(ComboBox comboBoxTransport, ComboBox comboBoxDevice, OnDbgTxt cb)
        {
            this.comboBoxTransport = comboBoxTransport;
            this.comboBoxDevice = comboBoxDevice;
            this.dbgTxt = cb;
        }

        public void Initialize()
        {
            m_deploy = new MFDeploy();
            m_deploy.OnDeviceListUpdate += OnDeviceListUpdate;
            comboBoxTransport.SelectedIndexChanged += OnDeviceListUpdate;
            // Setting SelectedIndex raises SelectedIndexChanged, which is subscribed just above
            // and fills the device list. The direct call covers the case where no change is
            // raised.
            if (comboBoxTransport.SelectedIndex < 0 && comboBoxTransport.Items.Count > 0)
                comboBoxTransport.SelectedIndex = 0;
            else
                OnDeviceListUpdate(null, null);
        }

        public void Close()
        {
            // Forcing the count to 1 makes the next call drop it to 0 and close the link, however
            // many connects are still held.
            m_deviceRefCount = 1;
            DisconnectFromSelectedDevice();
            if (m_deploy != null)
            {
                m_deploy.Dispose();
                m_deploy = null;
            }
        }

        #region 链接设备
        /// <summary>
        /// Control.Invoke runs the delegate on the UI thread and waits for it, so anything it
        /// assigns is set by the time OnUI returns.
        /// </summary>
        private void OnUI(MethodInvoker m)
        {
            if (comboBoxDevice.InvokeRequired) comboBoxDevice.Invoke(m); else m();
        }

        private ReadOnlyCollection<MFPortDefinition> GeneratePortList()
        {
            // Combo index maps to transport as 0 serial, 1 USB (HID), 2 TCP/IP.
            switch (comboBoxTransport.SelectedIndex)
            {
                case 0: return m_deploy.EnumPorts(TransportType.WIRE);
                case 1: return m_deploy.EnumPorts(TransportType.HID);
                case 2: return m_deploy.EnumPorts(TransportType.TCPIP);
            }
            return null;
        }

        private void OnDeviceListUpdate(object sender, EventArgs e)
        {
            // The list is not rebuilt while a device is connected, nor before Initialize or after
            // Close.
            if (m_device != null || m_deploy == null) return;
            OnUI(delegate ()
            {
                int selectedIndex = (comboBoxDevice.SelectedIndex > -1) ? comboBoxDevice.SelectedIndex : 0;
                ReadOnlyCollection<MFPortDefinition> ports = GeneratePortList();
                // The earlier selection is kept only if it still fits the new list; otherwise the
                // first port is selected. With no ports the list stays empty.
                comboBoxDevice.DataSource = null;
                if (ports != null && ports.Count > 0)
                {
                    comboBoxDevice.DataSource = ports;
                    comboBoxDevice.DisplayMember = "Name";
                    comboBoxDevice.SelectedIndex = selectedIndex < comboBoxDevice.Items.Count ? selectedIndex : 0;
                }
            });
        }

        /// <summary>
        /// Gives null when nothing is picked and the typed text is empty or not a valid TCP/IP
        /// argument.
        /// </summary>
        private MFPortDefinition GetSelectedItem()
        {
            MFPortDefinition selectedItem = comboBoxDevice.SelectedItem as MFPortDefinition;
            if (selectedItem == null && comboBoxDevice.Text.Length > 0)
            {
                // Text typed rather than picked is taken as a TCP/IP address.
                var parser = new ArgumentParser();
                string error;
                if (parser.ValidateArgs("/I:TcpIp:" + comboBoxDevice.Text, out error))
                {
                    selectedItem = parser.Interface;
                }
            }
            return selectedItem;
        }

        private void OnDebugText(object sender, DebugOutputEventArgs e)
        {
            if (dbgTxt != null) dbgTxt(sender, e);
        }

        public MFDevice ConnectToSelectedDevice()
        {
            if (m_device == null && m_deploy != null)
            {
                MFPortDefinition port = null;
                OnUI(delegate () { port = GetSelectedItem(); });
                if (port == null) return null;
                try
                {
                    m_device = m_deploy.Connect(port, null);
                }
                catch (Exception ex)
                {
                    OnDebugText(this, new DebugOutputEventArgs("[ERR]" + ex.Message + "\r\n"));
                    return null;
                }
                if (m_device == null) return null;
                // A new link starts at 0 and the increment below makes it 1. Each call while
                // connected adds one, and each needs one matching DisconnectFromSelectedDevice.
                m_deviceRefCount = 0;
                m_device.OnDebugText += OnDebugText;
                OnUI(delegate ()
                {
                    comboBoxDevice.Enabled = false;
                    comboBoxTransport.Enabled = false;
                });
            }
            if (m_device != null) m_deviceRefCount++;
            return m_device;
        }

        /// <summary>Drops one connect; the link closes when the last one is dropped.</summary>
        public bool DisconnectFromSelectedDevice()
        {
            if (m_device == null) return true;
            // The link stays open while other connects remain, and closes when the count reaches 0
            // or below.
            if (--m_deviceRefCount > 0) return true;
            m_device.OnDebugText -= OnDebugText;
            m_device.Dispose();
            m_device = null;
            m_deviceRefCount = 0;
            OnUI(delegate ()
            {
                comboBoxDevice.Enabled = true;
                comboBoxTransport.Enabled = true;
            });
            return true;
        }
        #endregion 链接设备

        #region TinyCLR特殊功能
        /// <summary>Command 15 on its own connect/disconnect pair.</summary>
        private bool CustomCommand(byte[] inData, out byte[] outData)
        {
            outData = null;
            MFDevice dev = ConnectToSelectedDevice();
            if (dev == null) return false;
            try
            {
                return Operate(dev, inData, out outData);
            }
            finally
            {
                DisconnectFromSelectedDevice();
            }
        }

        private static bool Operate(MFDevice dev, byte[] inData, out byte[] outData)
        {
            outData = null;
            // This is custom command 15. A negative acknowledge gives false, and a positive reply
            // without a Monitor_Custom.Reply payload gives true with outData null.
            IncomingMessage msg = dev.DbgEngine.CustomCommand(15u, inData, 0, inData.Length);
            if (!IncomingMessage.IsPositiveAcknowledge(msg)) return false;
            Monitor_Custom.Reply payload = msg.Payload as Monitor_Custom.Reply;
            if (payload != null) outData = payload.m_data;
            return true;
        }

        // Request: 0xA4, get 01 / set 02, u16 count, the name at 4..66, 0 at 67, data from 68.
        private static byte[] ErRequest(byte op, string name, int count)
        {
            // Byte 67, and the data area for a read, stay zero because new arrays are zeroed. For
            // example, count 10 gives a 78-byte request.
            byte[] inData = new byte[68 + count];
            inData[0] = 0xA4;
            inData[1] = op;
            Array.Copy(BitConverter.GetBytes((UInt16)count), 0, inData, 2, 2);
            byte[] bname = Encoding.UTF8.GetBytes(name);
            Array.Copy(bname, 0, inData, 4, bname.Length);
            return inData;
        }

        public bool ReadErConfig(string name, byte[] buffer, int offset, int count)
        {
            if (name == null || name.Length > 63 || count > 4096) return false;
            byte[] outData;
            // The reply is two bytes then the data: exactly count + 2 bytes.
            if (CustomCommand(ErRequest(0x01, name, count), out outData) && outData != null && outData.Length == count + 2)
            {
                // The two leading reply bytes are skipped. For example, count 16 needs an 18-byte
                // reply, copied from index 2 into buffer at offset.
                Array.Copy(outData, 2, buffer, offset, count);
                return true;
            }
            return false;
        }

        public bool WriteErConfig(string name, byte[] buffer, int offset, int count)
        {
            if (name == null || name.Length > 63 || count > 4096) return false;
            byte[] inData = ErRequest(0x02, name, count);
            Array.Copy(buffer, offset, inData, 68, count);
            byte[] outData;
            // Success is exactly the two-byte reply 0xAC,0xAA.
            return CustomCommand(inData, out outData) && outData != null && outData.Length == 2 && outData[0] == 0xAC && outData[1] == 0xAA;
        }
        #endregion TinyCLR特殊功能

        #region YFIOS特殊功能 (IODB, on the connection the tool holds)
        private bool IODB_Operate(byte[] inData, out byte[] outData)
        {
            outData = null;
            return m_device != null && Operate(m_device, inData, out outData);
        }

        public int IODB_GetCount()
        {
            // -1 means no device. Any failed or wrongly sized reply gives 0, the same as a count
            // of zero.
            if (m_device == null) return -1;
            byte[] outData;
            if (IODB_Operate(new byte[] { 0xA0, 0x01 }, out outData) && outData != null && outData.Length == 4)
                return BitConverter.ToInt32(outData, 0);
            return 0;
        }

        public string IODB_GetName(int index)
        {
            byte[] outData;
            byte[] inData = new byte[6] { 0xA0, 0x02, (byte)(index), (byte)(index >> 8), (byte)(index >> 16), (byte)(index >> 24) };
            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 32)
                return Encoding.UTF8.GetString(outData).Split('\0')[0];
            return "";
        }

        public string IODB_Read(string name)
        {
            // Names over 48 UTF-8 bytes, or whose first dot is past index 32, give "", the same as
            // a failed read.
            if (Encoding.UTF8.GetByteCount(name) > 48 || name.IndexOf('.') > 32) return "";
            byte[] bname = Encoding.UTF8.GetBytes(name);
            // The extra last byte stays zero and ends the name. For example, a 5-byte name gives
            // an 8-byte request.
            byte[] inData = new byte[2 + bname.Length + 1];
            inData[0] = 0xA0;
            inData[1] = 0x03;
            Array.Copy(bname, 0, inData, 2, bname.Length);
            byte[] outData;
            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 32)
                return Encoding.UTF8.GetString(outData).TrimEnd('\0');
            return "";
        }

        /// <summary>0 done, -1 no device, -2 name too long, -3 data too long, -4 refused, -5 no reply.</summary>
        public int IODB_Write(string name, string data)
        {
            if (m_device == null) return -1;
            if (Encoding.UTF8.GetByteCount(name) > 48 || name.IndexOf('.') > 32) return -2;
            if (data.Length > 32) return -3;
            // This is a fixed 82-byte request: header at 0-1, name at 2-49, data at 50-81.
            byte[] inData = new byte[2 + 48 + 32];
            inData[0] = 0xA0;
            inData[1] = 0x04;
            byte[] bname = Encoding.UTF8.GetBytes(name);
            Array.Copy(bname, 0, inData, 2, bname.Length);
            byte[] bdata = Encoding.UTF8.GetBytes(data);
            // At most 31 data bytes are copied, so byte 81 stays zero. For example, a 32-character
            // ASCII value is sent as its first 31 characters.
            Array.Copy(bdata, 0, inData, 50, bdata.Length < 32 ? bdata.Length : 31);
            byte[] outData;
            if (IODB_Operate(inData, out outData) && outData != null && outData.Length == 1)
                return outData[0] == 0xAA ? 0 : -4;
            return -5;
        }
        #endregion
    }
}
