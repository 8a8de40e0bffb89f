using System;

namespace MelriRel.DataAccess.BizEntities
{
    // An age kept as "YYY/MM" (years and months, e.g. "007/03"); an unreadable part counts as zero.
    public class YYYMMAge
    {
        public YYYMMAge(string value)
        {
            var parts = (value ?? string.Empty).Split('/');
            int n;
            Year = int.TryParse(parts[0].Trim(), out n) && n >= 0 ? n : 0;
            Month = parts.Length > 1 && int.TryParse(parts[1].Trim(), out n) && n >= 0 ? n : 0;
        }

        public int Year { get; }
        public int Month { get; }

        public string GetWellFormatedString()
        {
            return Year.ToString("000") + "/" + Month.ToString("00");
        }
    }
}
