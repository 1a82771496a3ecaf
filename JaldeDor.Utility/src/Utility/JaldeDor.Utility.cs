using System;
using Microsoft.SPOT.Hardware;

namespace JaldeDor.Utility
{
    /// <summary>Provides static methods that convert Base data types to an array of bytes, and an array of bytes to a Base data type.
    /// 
    ///提供将基本数据类型转换为字节数组以及将字节数组转换为基本数据类型的静态方法。</summary>
    public static class BitConverter
    {
        /// <summary>
        /// Set once by the static constructor before any member of this class runs, and read-only
        /// afterwards, so every caller sees the same byte-order answer for the whole life of the
        /// program.
        /// </summary>
        public static readonly bool IsLittleEndian;

        /// <summary>
        /// This is the only member here that does real work; every conversion method below returns
        /// a fixed default and does not read this flag or its arguments.
        /// </summary>
        static BitConverter()
        {
            // Probe the hardware byte order by decoding a known two-byte pattern. Bytes 0x34 then
            // 0x12, read as a 2-byte value from index 0, come back as 0x1234 only when the low
            // byte sits first, which is little-endian; on a big-endian device the same read gives
            // 0x3412 and the flag stays false. The two bytes must differ, or both byte orders
            // would decode to the same number and the test could not tell them apart. Changing the
            // array, the start index or the length of 2 changes what this comparison means, so the
            // expected constant must change with them.
            IsLittleEndian = Microsoft.SPOT.Hardware.Utility.ExtractValueFromArray(new byte[] { 0x34, 0x12 }, 0, 2) == 0x1234;
        }

        /// <summary>Returns a 64-bit signed integer converted from a double-precision floating-point number.
        /// 
        /// 返回从双精度浮点数转换而来的 64 位有符号整数。</summary>
        public static long DoubleToInt64Bits(double value) { return 0; }
        /// <summary>Returns an array of bytes with a length of 1, containing the specified value.
        /// 
        ///返回包含指定数组的、长度为 1 的字节数组。</summary>
        public static byte[] GetBytes(bool value) { return null; }
        /// <summary>Returns an array of bytes with a length of 2, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 2 的字节数组。</summary>
        public static byte[] GetBytes(char value) { return null; }
        /// <summary>Returns an array of bytes with a length of 8, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 8 的字节数组。</summary>
        public static byte[] GetBytes(double value) { return null; }
        /// <summary>Returns an array of bytes with a length of 4, containing the specified value.
        /// 
        ///返回包含指定值的、 长度为 4 的字节数组。</summary>
        public static byte[] GetBytes(float value) { return null; }
        /// <summary>Returns an array of bytes with a length of 4, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 4 的字节数组。</summary>
        public static byte[] GetBytes(int value) { return null; }
        /// <summary>Returns an array of bytes with a length of 8, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 8 的字节数组。</summary>
        public static byte[] GetBytes(long value) { return null; }
        /// <summary>Returns an array of bytes with a length of 2, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 2 的字节数组。</summary>
        public static byte[] GetBytes(short value) { return null; }
        /// <summary>Returns an array of bytes with a length of 4, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 4 的字节数组。</summary>
        public static byte[] GetBytes(uint value) { return null; }
        /// <summary>Returns an array of bytes with a length of 8, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 8 的字节数组。</summary>
        public static byte[] GetBytes(ulong value) { return null; }
        /// <summary>Returns an array of bytes with a length of 2, containing the specified value.
        /// 
        ///返回包含指定值的、长度为 2 的字节数组。</summary>
        public static byte[] GetBytes(ushort value) { return null; }
        /// <summary>Returns an array of bytes containing the specified string prefixed by its length.
        /// 
        /// 返回包含指定字符串的字节数组，该字符串带有长度前缀。</summary>
        public static byte[] GetBytes(string value) { return null; }
        /// <summary>Returns a double-precision floating-point number converted from the specified 64-bit signed integer.
        /// 
        ///从指定的 64 位有符号整数返回一个双精度浮点数。</summary>
        public static double Int64BitsToDouble(long value) { return 0; }
        /// <summary>Returns a Boolean value converted from the byte at a specified position in a byte array.
        /// 
        /// 返回从字节数组中的指定位置转换而来的布尔值。</summary>
        public static bool ToBoolean(byte[] value, int startIndex) { return false; }
        /// <summary>Returns a Unicode character converted from two bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置转换而来的 Unicode 字符。</summary>
        public static char ToChar(byte[] value, int startIndex) { return ' '; }
        /// <summary>Returns a double-precision floating point number converted from eight bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置转换而来的双精度浮点数。</summary>
        public static double ToDouble(byte[] value, int startIndex) { return 0; }
        /// <summary>Returns a 16-bit signed integer converted from two bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置转换而来的 16 位有符号整数。</summary>
        public static short ToInt16(byte[] value, int startIndex) { return 0; }
        /// <summary>Returns a 32-bit signed integer converted from four bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置转换而来的 32 位有符号整数。</summary>
        public static int ToInt32(byte[] value, int startIndex) { return 0; }
        /// <summary>Returns a 64-bit signed integer converted from eight bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置转换而来的 64 位有符号整数。</summary>
        public static long ToInt64(byte[] value, int startIndex) { return 0; }
        /// <summary>Returns a single-precision floating point number converted from four bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置转换而来的单精度浮点数。</summary>
        public static float ToSingle(byte[] value, int startIndex) { return 0; }
        /// <summary>Converts the entire value of a byte array to a string of hexadecimal pairs separated by hyphens, where each pair represents the corresponding element in the byte array. 
        /// 
        /// 将字节数组的整个值转换为用连字符分隔的十六进制对的字符串，其中每个对表示字节数组中的相应元素。</summary>
        public static string ToString(byte[] value) { return ""; }
        /// <summary>Converts the value of an array of bytes from a specified position to the end of that array to a String of hexadecimal pairs delimited by hyphens, where each pair represents the corresponding element in the array. 
        /// 
        /// 将从指定位置到字节数组末尾的值转换为用连字符分隔的十六进制对的字符串，其中每个对表示数组中的相应元素。</summary>
        public static string ToString(byte[] value, int startIndex) { return ""; }
        /// <summary>Converts the value of an arrary of bytes from a specified position for a specified number of bytes to a String of hexadecimal pairs delimited by hyphens, where each pair represents the corresponding element in the array. 
        /// 
        /// 将从指定位置起、指定数目的字节数组值转换为用连字符分隔的十六进制对的字符串，其中每个对表示数组中的相应元素。</summary>
        public static string ToString(byte[] value, int startIndex, int length) { return ""; }
        /// <summary>Returns a 16-bit unsigned integer converted from two bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中指定位置开始的 16 位无符号整数。</summary>
        public static ushort ToUInt16(byte[] value, int startIndex) { return 0; }
        /// <summary>Returns a 32-bit unsigned integer converted from four bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置开始的 32 位无符号整数。</summary>
        public static uint ToUInt32(byte[] value, int startIndex) { return 0; }
        /// <summary>Returns a 64-bit unsigned integer converted from eight bytes at a specified position in a byte array.
        /// 
        ///返回从字节数组中的指定位置开始的 64 位无符号整数。</summary>
        public static ulong ToUInt64(byte[] value, int startIndex) { return 0; }
    }
}
