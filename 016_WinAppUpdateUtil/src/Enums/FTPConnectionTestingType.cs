/*
 * Two kinds of FTP connection test; the default 0 is AutoUpdate.
 */
namespace WinApp.UpdateUtil.Enums
{
    public enum FTPConnectionTestingType
    {
        AutoUpdate = 0,
        CreateDirectoryAndWrite
    }
}
