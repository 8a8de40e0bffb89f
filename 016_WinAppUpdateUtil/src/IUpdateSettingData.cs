/*
 * Update settings covering proxy, update method, FTP address, credentials, server type, optional
 * port and local folder. RemoteUrlWithProtocol is read-only, left for implementations to derive.
 */
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
    public interface IUpdateSettingData
    {
        ProxyData ProxyData { get; set; }
        UpdateMethod UpdateMethod { get; set; }
        string FtpUrl { get; set; }
        string FtpUserName { get; set; }
        string FtpPassword { get; set; }
        FtpServerType FtpServerType { get; set; }
        int? FtpPort { get; set; }
        string LocalFolder { get; set; }
        string RemoteUrlWithProtocol { get; }
    }
}
