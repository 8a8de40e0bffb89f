/*
 * Exposes one read-only aggregate transfer rate as a Double.
 */
using System;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public interface ITotalRateGetter
    {
        Double TotalRate { get; }
    }
}
