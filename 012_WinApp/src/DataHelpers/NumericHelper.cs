/*
 * Turns loosely typed values, such as database cells that may hold DBNull or text from input, into
 * int, long, double and decimal. The Get_Null_* methods return null for null and DBNull, while the
 * Get* methods return 0. The string overloads and most object overloads use TryParse or catch the
 * failure. The object overloads for int? and long? go through Convert and can throw on text that
 * is not a number.
 */
using System;
namespace WinApp.DataHelpers
{
    public static class NumericHelper
    {
        public static int? Get_Null_Int(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }

            // Boxed int and byte values are unboxed or widened directly, with no round trip
            // through text.
            if (obj is int)
            {
                return (int) obj;
            }

            if (obj is byte)
            {
                return Convert.ToInt32(obj);
            }

            // Any other value whose text is empty counts as missing. Otherwise Convert.ToInt32
            // throws on text such as "abc" or on values outside the int range.
            if (obj.ToString() == string.Empty)
            {
                return null;
            }

            return Convert.ToInt32(obj);
        }

        public static int? Get_Null_Int(String value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Returns null reference
                return null;
            }

            int result;
            // Whitespace is trimmed first, so " 42 " gives 42. Text like "4.2", or a number beyond
            // the int range, returns null instead of throwing.
            if (!int.TryParse(value.Trim(), out result))
            {
                // Returns null reference
                return null;
            }

            return result;
        }

        public static long? Get_Null_Long(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }

            // There is no type shortcut here, and Convert.ToInt64 throws on non-numeric text.
            if (obj.ToString() == string.Empty)
            {
                return null;
            }

            return Convert.ToInt64(obj);
        }

        public static long? Get_Null_Long(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Returns null reference
                return null;
            }

            long result;
            if (!long.TryParse(value.Trim(), out result))
            {
                // Returns null reference
                return null; 
            }

            return result;
        }

        public static int GetInt(object obj)
        {
            if (obj == DBNull.Value || obj == null)
            {
                return 0;
            }

            int result;
            // Works on the value's text, so a boxed 3.5 gives 0 and any failed parse looks the
            // same as null.
            var hasResult = int.TryParse(obj.ToString().Trim(), out result);   
            return hasResult ? result : 0;
        }

        public static double GetDouble(object obj)
        {
            // A missing value and a failed conversion both become 0.0, so callers cannot tell them
            // apart.
            var result = Get_Null_Double(obj);
            return result ?? 0.0;
        }

        public static double? Get_Null_Double(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }

            // Empty text gives 0.0 here, not null as in the other Get_Null_* methods.
            if (obj.ToString() == string.Empty)
            {
                return 0.0;
            }

            // Conversion errors, such as a FormatException on "abc", are swallowed and give null.
            try
            {
                return Convert.ToDouble(obj);
            }
            catch
            {
                // ignored
            }
            return null;
        }

        public static long GetLong(object obj)
        {
            if (obj == DBNull.Value || obj == null)
            {
                return 0;
            }

            long result;
            var hasResult = long.TryParse(obj.ToString().Trim(), out result);
            return hasResult ? result : 0;
        }

        public static decimal? Get_Null_Decimal(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }

            if (obj is decimal)
            {
                return (decimal)obj;
            }

            if (obj.ToString() == string.Empty)
            {
                return null;
            }

            // Text that fails ValidatorBoolean.IsNumeric gives null, but text that passes and
            // still fails decimal.TryParse gives 0.
            if (!ValidatorBoolean.IsNumeric(obj.ToString()))
            {
                return null;
            }

            decimal result;
            return !decimal.TryParse(obj.ToString().Trim(), out result) ? 0 : result;
        }

        public static decimal GetDecimal(object obj)
        {
            if(obj == null || obj == DBNull.Value)
            {
                return 0;
            }

            // Failing the numeric check and failing the parse both give 0.
            if(!ValidatorBoolean.IsNumeric(obj.ToString()))
            {
                return 0;
            }
            decimal result;
            var hasResult = decimal.TryParse(obj.ToString().Trim(), out result);
            return hasResult ? result : 0;
        }
    }
}
