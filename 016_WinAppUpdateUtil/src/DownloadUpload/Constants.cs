/*
 * Shared transfer settings: StartProcessing makes MaxRetries attempts in total, spaced RetryDelay
 * seconds apart.
 */
namespace WinApp.UpdateUtil.DownloadUpload
{
    public class Constants
    {
        public const int RetryDelay = 2; // in seconds
        public const int MaxRetries = 2;
        public const int MaxRate = 1024 * 1024 * 8;
    }
}
