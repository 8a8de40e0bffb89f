using System;
using System.Linq;

namespace WinApp.DataHelpers
{
    public static class DataHelperExtensions
    {
        public static bool IsBlank(this string value) => StringHelper.IsBlank(value);

        public static bool IsSame(this string str1, string str2) => StringHelper.IsSame(str1, str2);

        public static bool EqualsIgnoreCase(this string str1, string str2) => StringHelper.EqualsIgnoreCase(str1, str2);

        public static string BreakWordByCapitalLetter(this string text) => StringHelper.BreakWordByCapitalLetter(text);

        public static string RemoveWhiteSpace(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        public static int GetInt(this object obj) => NumericHelper.GetInt(obj);

        public static bool GetBool(this object obj) => BoolHelper.GetBool(obj);

        public static long GetLong(this object obj) => NumericHelper.GetLong(obj);

        public static decimal GetDecimal(this object obj) => NumericHelper.GetDecimal(obj);

        public static int? Get_Null_Int(this object obj) => NumericHelper.Get_Null_Int(obj);

        public static int? Get_Null_Int(this string value) => NumericHelper.Get_Null_Int(value);

        public static long? Get_Null_Long(this object obj) => NumericHelper.Get_Null_Long(obj);

        public static decimal? Get_Null_Decimal(this object obj) => NumericHelper.Get_Null_Decimal(obj);
    }
}
