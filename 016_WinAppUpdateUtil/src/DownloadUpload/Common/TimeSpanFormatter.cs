/*
 * Renders a TimeSpan as its standard text with the part after the last '.' removed, so
 * 00:01:05.4200000 gives "00:01:05". TimeSpan.MaxValue gives "0".
 */
namespace WinApp.UpdateUtil.DownloadUpload.Common
{
    public static class TimeSpanFormatter
    {
        public static string ToString(System.TimeSpan ts)
        {
            if (ts == System.TimeSpan.MaxValue)
                return "0";

            string result = ts.ToString();
            int msStart = result.LastIndexOf('.');
            if (msStart > 0)
                return result.Remove(msStart);
            else
                return result;
        }
    }
}
