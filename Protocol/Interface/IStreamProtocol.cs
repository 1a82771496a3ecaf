namespace JaldeDor.Protocol
{
    /// <summary>
    /// 协议的数据流通道：协议库（ModbusRTU/ModbusASCII）经它收发，CydeVo_SerialPort 把它接到设备通道上。
    /// </summary>
    public interface IStreamProtocol
    {
        void DiscardInBuffer();
        void DiscardOutBuffer();
        /// <summary>
        /// ReadByte polls this until it is positive before calling Accept for one byte.
        /// </summary>
        int AcceptSize();
        int Accept(byte[] buffer, int offset, int count);
        void Send(byte[] buffer, int offset, int count);
        void Print(string info);
    }
}
