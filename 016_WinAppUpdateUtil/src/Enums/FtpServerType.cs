/*
 * FTP server protocol kinds numbered from 1, so the value 0 names none.
 */
namespace WinApp.UpdateUtil.Enums
{
    public enum FtpServerType
    {
        FTP = 1,
        FTPS = 2,
        FTPES = 3,
        SFTP = 4
    }
}
