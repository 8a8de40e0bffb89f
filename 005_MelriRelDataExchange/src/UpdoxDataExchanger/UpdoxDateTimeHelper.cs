/*
 * Turns a UTC timestamp string into a DateTime, or returns null when the string is blank or
 * matches none of the three accepted formats.
 */
using System;
using System.Globalization;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public static class UpdoxDateTimeHelper
    {
        public static DateTime? ParseTimestamp(string datetime)
        {
            if (datetime.IsBlank())
                return null;
            // A trailing Z is replaced by "+00:00" so that the zzz format specifier can read an
            // offset.
            datetime = datetime.Trim().TrimEnd('Z') + "+00:00";

            var dt = new DateTime();
            if (!DateTime.TryParseExact(datetime, new[] {"yyyy-MM-ddTHH:mm:ss.fffzzz", "yyyy-MM-ddTHH:mm:sszzz", "yyyy-MM-ddTHH:mmzzz"}, null, DateTimeStyles.None, out dt))
                return null;

            return dt;
        }
    }
}
