// The text forms Updox takes: dates as yyyy-MM-dd, and the check that a service URL is an absolute http(s) address.
using System;
using System.Globalization;

namespace WinApp.DataHelpers
{
    public static class UpdoxDateExtensions
    {
        public static string FormatChineseDate(this DateTime date) => date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        public static string FormatChineseDate(this DateTime? date) => date?.FormatChineseDate();
    }
}

namespace WinApp.Web
{
    public static class UriExtensions
    {
        public static bool IsValidHttpUri(this string uri) => WinApp.DataHelpers.StringHelper.IsValidHttpUri(uri);
    }
}
