/*
 * Converts loosely typed values to DateTime, long, double and int using the invariant culture. So
 * '.' is the decimal mark whatever the user's locale. Every failure becomes a fixed fallback
 * rather than an exception: DateTime.MinValue for dates and zero for numbers.
 */
using System;
using System.Globalization;

namespace Pro.Common
{
    /// <summary>
    /// 类型转换，无法转换时返回默认值
    /// </summary>
    public static class MyConvert
    {
        public static DateTime ToDateTime(object aValue)
        {
            if (aValue is DateTime)
            {
                return (DateTime)aValue;
            }
            DateTime lResult;
            // A non-DateTime value is first turned into invariant text. Null becomes an empty
            // string, which fails to parse and returns MinValue.
            return DateTime.TryParse(Convert.ToString(aValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out lResult) ? lResult : DateTime.MinValue;
        }

        public static long ToLong(this object aValue)
        {
            try
            {
                // Null converts to 0 without an exception. Format, overflow and invalid-cast
                // errors are caught below and also give 0.
                return Convert.ToInt64(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0L;
            }
        }

        /// <summary>
        /// 转为小数
        /// </summary>
        public static double ToDouble(this object aValue)
        {
            try
            {
                return Convert.ToDouble(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0d;
            }
        }

        /// <summary>
        /// 转为整数（小数四舍五入）
        /// </summary>
        public static int ToInt(this object aValue)
        {
            try
            {
                // Doubles round to the nearest even number on ties, so 2.5 becomes 2 and 3.5
                // becomes 4. The string "2.5" is not an integer, throws, and yields 0.
                return Convert.ToInt32(aValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
