// Stand-in for AlexPilotti.FTPS (not served by any registry): its HTTPS post through the update
// proxy, done with the framework's HttpWebRequest.
using System;
using System.IO;
using System.Net;
using System.Text;
using AlexPilotti.FTPS.Client.Proxy;

namespace AlexPilotti.FTPS.Client
{
    public static class HttpClient
    {
        public static string PostHttps(string url, string data, ProxyData proxyData)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            if (proxyData != null && proxyData.ProxyType == ProxyType.Socks5)
                throw new NotSupportedException("HTTPS through a SOCKS5 proxy is not supported.");
            if (proxyData != null && proxyData.ProxyType == ProxyType.Http)
            {
                var proxy = new WebProxy(proxyData.Host, proxyData.Port);
                if (proxyData.NeedAuthentication)
                    proxy.Credentials = new NetworkCredential(proxyData.UserName, proxyData.Password);
                request.Proxy = proxy;
            }
            byte[] body = Encoding.UTF8.GetBytes(data ?? string.Empty);
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
