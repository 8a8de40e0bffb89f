using System.IO;
using System.Text;
using MelriRel.DataAccess.DrFirstTool;
using WinApp.DataAccess.SystemWrapper.Interface.Net;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    /// <summary>
    /// Posts a request XML to the Rcopia engine URL and returns the response XML. Network and HTTP
    /// errors are thrown as WebException, which EngineRequester retries.
    /// </summary>
    public class DrFirstHttpHelper : IDrFirstHttpHelper
    {
        private readonly IHttpWebRequestWrapFactory _requestFactory;

        public DrFirstHttpHelper(IHttpWebRequestWrapFactory requestFactory)
        {
            _requestFactory = requestFactory;
        }

        public string GetResponse(string url, string requestXml)
        {
            var webRequest = _requestFactory.Create(url);
            var body = Encoding.UTF8.GetBytes(requestXml ?? string.Empty);
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml; charset=utf-8";
            webRequest.ContentLength = body.Length;
            using (var stream = webRequest.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            using (var response = webRequest.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
