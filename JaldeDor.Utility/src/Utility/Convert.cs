using System;

using Microsoft.SPOT.Hardware;

namespace JaldeDor.Utility
{
    /// <summary>Converts a Base data type to Base other Base data type. 
    /// 
    /// 将基本数据类型转换成其他基本数据类型。</summary>
    public static class Convert
    {
        /// <summary>Converts an array of Base 8-bit unsigned integers to its equivalent String using base64 digits. 
        /// 
        /// 使用以 64 作为底的数字，将 8 位无符号整数数组转换为其等效的 String 表示形式。</summary>
        /// <param name="buffer">An array of Base 8-bit unsigned integers. 八位无符号整数的数组。</param>
        public static string ToBase64String(byte[] buffer) { return ""; }
        /// <summary>Converts the specified String of base64 digits into an equivalent array of 8-bit unsigned integers. 
        /// 
        /// 将指定的以 64 作为底的数字字符串转换为等效的 8 位无符号整数数组。</summary>
        /// <param name="text">The String to convert. 要转换的字符串。</param>
        public static byte[] FromBase64String(string text) { return null; }
    }
}
