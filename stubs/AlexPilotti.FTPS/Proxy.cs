// Stand-in for AlexPilotti.FTPS (not served by any registry): the proxy settings its client takes.
namespace AlexPilotti.FTPS.Client.Proxy
{
    public enum ProxyType
    {
        None = 0,
        Http = 1,
        Socks5 = 4
    }

    public class ProxyData
    {
        public ProxyType ProxyType { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public bool NeedAuthentication { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public static class ProxyHelper
    {
        public static int GetDefaultProxyPort(ProxyType proxyType)
        {
            switch (proxyType)
            {
                case ProxyType.Http:
                    return 8080;
                case ProxyType.Socks5:
                    return 1080;
                default:
                    return 0;
            }
        }
    }
}
