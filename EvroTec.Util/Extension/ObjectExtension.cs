/*
 * Lenient conversions from any object. Each one first goes through ParseToString, so null becomes
 * an empty string, and each returns the TryParse result even when parsing fails, which leaves 0 or
 * false.
 */
using System;

namespace EvroTec.Util.Extension
{
    /// <summary>
    /// 对象转换扩展：无法转换时返回0或false
    /// </summary>
    public static class ObjectExtension
    {
        public static string ParseToString(this object obj)
        {
            return obj == null ? string.Empty : obj.ToString();
        }

        public static int ParseToInt(this object obj)
        {
            // A failed parse still sets result to 0, so "12.5" or null both give 0.
            int.TryParse(obj.ParseToString(), out int result);
            return result;
        }

        public static long ParseToLong(this object obj)
        {
            long.TryParse(obj.ParseToString(), out long result);
            return result;
        }

        public static decimal ParseToDecimal(this object obj)
        {
            decimal.TryParse(obj.ParseToString(), out decimal result);
            return result;
        }

        public static bool ParseToBool(this object obj)
        {
            // bool.TryParse accepts only "true" or "false" in any letter case, so 1 or "1" gives
            // false.
            bool.TryParse(obj.ParseToString(), out bool result);
            return result;
        }

        /// <summary>
        /// 是否数值类型(整数、浮点数、decimal)
        /// </summary>
        public static bool IsNumericType(this object obj)
        {
            // Type.GetTypeCode(null) is TypeCode.Empty, so null gives false. The SByte to Decimal
            // range covers the integer types, Single, Double and Decimal, but not Char or Boolean.
            TypeCode typeCode = Type.GetTypeCode(obj?.GetType());
            return typeCode >= TypeCode.SByte && typeCode <= TypeCode.Decimal;
        }
    }
}
