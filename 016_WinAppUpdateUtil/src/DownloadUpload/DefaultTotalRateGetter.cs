/*
 * Fallback rate getter that reports int.MaxValue; the one-argument CreateProvider supplies it.
 */
namespace WinApp.UpdateUtil.DownloadUpload
{
    public class DefaultTotalRateGetter : ITotalRateGetter
    {
        public double TotalRate
        {
            get { return int.MaxValue; }
        }
    }
}
