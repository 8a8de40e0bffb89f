/*
 * URI schemes a resource may use; the default 0 names no member.
 */
namespace WinApp.UpdateUtil.DownloadUpload.Protocol
{
    public enum UriSchema
    {
        FTP = 2,
        File = 3
    }
}
