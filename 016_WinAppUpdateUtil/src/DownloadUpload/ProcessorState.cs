/*
 * Lifecycle states a transfer processor moves through, stored in a byte.
 */
namespace WinApp.UpdateUtil.DownloadUpload
{
    public enum ProcessorState : byte
    {
        NeedToPrepare,
        Preparing,
        WaitingForReconnect,
        Working,
        Pausing,
        Paused,
        Success,
        EndedWithError
    }
}
