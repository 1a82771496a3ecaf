/*
 * Converts a configuration record to and from a flat byte layout. The layout is an eight-byte
 * marker, the address, four pairs of port address and port config string, a byte-order byte, then
 * the I/O list joined with '|'. The byte constructor reads the fields in exactly the order Dump
 * writes them, and the string helpers share a running offset passed by ref. Any field added or
 * moved must therefore change both sides together. IsConfigOK stays false unless the marker
 * matched and the constructor read every field.
 */
using System;
using System.Text;

namespace JaldeDor
{
  public class MoubusRtuConfig
  {
    public enum DataType
    {
      DI,
      DO,
      AI,
      VW,
      VD,
      VF
    }
    /// <summary>
    /// The constructor compares any buffer it is given against this marker byte by byte, and Dump
    /// copies it as the first eight bytes.
    /// </summary>
    private Byte[] Flag = { 0x4d, 0x62, 0x52, 0x74, 0x75, 0x00, 0x00, 0x00 };

    public bool IsConfigOK = false;
    public Byte Addr = 0x00;
    public Byte PortAddr1 = 0x00;
    public Byte PortAddr2 = 0x00;
    public Byte PortAddr3 = 0x00;
    public Byte PortAddr4 = 0x00;
    public Byte ByteOrder = 0x00;

    public String PortConfig1 = "";
    public String PortConfig2 = "";
    public String PortConfig3 = "";
    public String PortConfig4 = "";

    public String[] IOList = null;
    public MoubusRtuConfig()
    { }

    /// <summary>
    /// Returns with the defaults and IsConfigOK false when the buffer is null, is shorter than the
    /// marker, or starts with different bytes.
    /// </summary>
    public MoubusRtuConfig(Byte[] buffer)
    {
      if (buffer == null || buffer.Length < this.Flag.Length)
      {
        return;
      }
      for (int i = 0; i < this.Flag.Length; i++)
      {
        if (buffer[i] != Flag[i])
        {
          return;
        }
      }
      // Fields start right after the eight-byte marker.
      int iByteOffset = 8;
      this.Addr = buffer[iByteOffset++];
      this.PortAddr1 = buffer[iByteOffset++];
      this.PortConfig1 = this.Bin2Str(buffer, ref iByteOffset);

      this.PortAddr2 = buffer[iByteOffset++];
      this.PortConfig2 = this.Bin2Str(buffer, ref iByteOffset);

      this.PortAddr3 = buffer[iByteOffset++];
      this.PortConfig3 = this.Bin2Str(buffer, ref iByteOffset);

      this.PortAddr4 = buffer[iByteOffset++];
      this.PortConfig4 = this.Bin2Str(buffer, ref iByteOffset);
      this.ByteOrder = buffer[iByteOffset++];

      String sData = null;
      sData = this.Bin2MaxStr(buffer, ref iByteOffset);
      // An empty list leaves IOList null, and Dump writes a null list back as a zero length.
      if (sData.Length > 0)
      {
        this.IOList = sData.Split('|');
      }
      this.IsConfigOK = true;
    }

    public Byte[] Dump()
    {
      // Scratch buffer; only the first iByteOffset bytes are copied out and returned.
      Byte[] buffer = new Byte[10240];
      Array.Copy(this.Flag, buffer, 8);
      int iByteOffset = 8;
      buffer[iByteOffset++] = (byte)this.Addr;
      buffer[iByteOffset++] = (byte)this.PortAddr1;
      this.Str2Bin(this.PortConfig1, buffer, ref iByteOffset);
      buffer[iByteOffset++] = (byte)this.PortAddr2;
      this.Str2Bin(this.PortConfig2, buffer, ref iByteOffset);
      buffer[iByteOffset++] = (byte)this.PortAddr3;
      this.Str2Bin(this.PortConfig3, buffer, ref iByteOffset);
      buffer[iByteOffset++] = (byte)this.PortAddr4;
      this.Str2Bin(this.PortConfig4, buffer, ref iByteOffset);
      buffer[iByteOffset++] = (Byte)this.ByteOrder;
      String sData = "";
      if (this.IOList != null && this.IOList.Length > 0)
      {
        for (int i = 0; i < this.IOList.Length; i++)
        {
          // Puts '|' between entries but not after the last one, so {"a","b"} gives "a|b".
          sData = sData + this.IOList[i] + (i < this.IOList.Length - 1 ? "|" : "");
        }
      }
      this.MaxStr2Bin(sData, buffer, ref iByteOffset);

      Byte[] tempbuffer = new Byte[iByteOffset];
      Array.Copy(buffer, tempbuffer, tempbuffer.Length);
      return tempbuffer;
    }

    /// <summary>
    /// Writes a one-byte length followed by the UTF-8 bytes, so "abc" becomes 03 61 62 63 and
    /// offset advances by 4. A null or empty value writes a single zero byte.
    /// </summary>
    private void Str2Bin(String value, Byte[] buffer, ref int offset)
    {
      if (value == null || value.Length == 0)
      {
        buffer[offset++] = 0x00;
        return;
      }
      Byte[] tmpbuffer = UTF8Encoding.UTF8.GetBytes(value);
      buffer[offset] = (Byte)tmpbuffer.Length;
      Array.Copy(tmpbuffer, 0, buffer, offset + 1, tmpbuffer.Length);
      offset += tmpbuffer.Length + 1;
    }

    /// <summary>
    /// Reverses Str2Bin: a zero length byte yields "" and moves offset by one; otherwise offset
    /// moves past the length byte and the data.
    /// </summary>
    private String Bin2Str(Byte[] buffer, ref int offset)
    {
      if (buffer[offset] == 0)
      {
        offset++;
        return "";
      }
      else
      {
        String sData = new String(UTF8Encoding.UTF8.GetChars(buffer, offset + 1, buffer[offset]));
        offset += buffer[offset] + 1;
        return sData;
      }
    }

    /// <summary>
    /// Copies the four bytes BitConverter gives for the value, in the machine's byte order, and
    /// advances offset by 4.
    /// </summary>
    private void Int2Bin(Int32 value, Byte[] buffer, ref int offset)
    {
      Byte[] tempBuffer = BitConverter.GetBytes(value);
      Array.Copy(tempBuffer, 0, buffer, offset, tempBuffer.Length);
      offset += 4;
    }

    /// <summary>
    /// Works like Str2Bin but with a two-byte little-endian length, so a 300-byte string writes 2C
    /// 01 and then the data. A null or empty value writes two zero bytes.
    /// </summary>
    private void MaxStr2Bin(String value, Byte[] buffer, ref int offset)
    {
      if (value == null || value.Length == 0)
      {
        buffer[offset++] = 0x00;
        buffer[offset++] = 0x00;
        return;
      }
      Byte[] tempbuffer = UTF8Encoding.UTF8.GetBytes(value);
      buffer[offset] = (Byte)(tempbuffer.Length & 0xFF);
      buffer[offset + 1] = (Byte)((tempbuffer.Length >> 0x08) & 0xFF);
      Array.Copy(tempbuffer, 0, buffer, offset + 2, tempbuffer.Length);
      offset += tempbuffer.Length + 2;
    }

    private String Bin2MaxStr(Byte[] buffer, ref int offset)
    {
      // Rebuilds the little-endian length with the low byte first and the second byte shifted up
      // by 8.
      Int16 len = (short)((buffer[offset] & 0xFF) | buffer[offset + 1] << 0x08);
      if (len == 0)
      {
        offset += 2;
        return "";
      }
      String sData = new String(UTF8Encoding.UTF8.GetChars(buffer, offset + 2, len));
      offset += len + 2;
      return sData;
    }
  }
}
