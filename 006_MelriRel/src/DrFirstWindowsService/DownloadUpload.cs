/*
 * Names a transfer direction; Both's value 3 equals Download and Upload combined bitwise.
 */
namespace MelriRel.DrFirstWindowsService
{
    public enum DownloadUpload
    {
        None = 0,
        Download = 1,
        Upload = 2,
        Both = 3
    }
}
