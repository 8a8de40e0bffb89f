using System;
using System.Globalization;

namespace WinApp.DataHelpers
{
    public static class DateTimeHelper
    {
        public const string StandardDateFormat = "MM/dd/yyyy";
        public const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";

        public static DateTime? GetDate(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is DateTime d)
                return d;
            return TryParse(value.ToString(), out var result) ? result : (DateTime?)null;
        }

        public static bool TryParse(object value, out DateTime result)
        {
            result = DateTime.MinValue;
            var text = value?.ToString();
            if (StringHelper.IsBlank(text))
                return false;
            return DateTime.TryParseExact(text.Trim(), StandardDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result);
        }

        public static DateTime? GetDateTimeExact(object value)
        {
            var text = value?.ToString();
            if (StringHelper.IsBlank(text))
                return null;
            text = text.Trim();
            // HL7/CDA style time stamps: yyyyMMdd[HHmm[ss]] with an optional zone offset.
            int zone = text.IndexOfAny(new[] { '+', '-' }, 1);
            if (zone > 0)
                text = text.Substring(0, zone);
            string[] formats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMddHH", "yyyyMMdd", "yyyyMM", "yyyy" };
            return DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result) ? result : (DateTime?)null;
        }

        public static DateTime? ToDateTime(string value, string format)
        {
            if (StringHelper.IsBlank(value))
                return null;
            return DateTime.TryParseExact(value.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result) ? result : (DateTime?)null;
        }

        public static string FormatStandardDate(DateTime? value) => value?.ToString(StandardDateFormat, CultureInfo.InvariantCulture) ?? string.Empty;

        public static string FormatDateTime(DateTime? value) => value?.ToString(DateTimeFormat, CultureInfo.InvariantCulture) ?? string.Empty;

        // Compares the dates only, without the time of day.
        public static int CompareDate(DateTime date1, DateTime date2) => date1.Date.CompareTo(date2.Date);
    }
}
