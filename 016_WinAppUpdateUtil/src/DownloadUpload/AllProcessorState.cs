/*
 * Two-value byte enum holding UnFinish (0) or Finish (1).
 */
namespace WinApp.UpdateUtil.DownloadUpload
{
    public enum AllProcessorState:byte
    {
        UnFinish,
        Finish
    }
}
