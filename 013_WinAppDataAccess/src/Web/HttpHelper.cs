/*
 * IHttpHelper is the contract and HttpHelper its implementation. HttpHelper takes each request
 * from the injected IHttpWebRequestWrapFactory, so one instance serves any URL, and a subclass
 * changes only the content type.
 */
using System.IO;
using System.Text;
using WinApp.DataAccess.SystemWrapper.Interface.Net;

namespace WinApp.Web
{
    public interface IHttpHelper
    {
        string GetResponse(string url, string request);
    }

    // Posts a request body (JSON unless a subclass names another content type) and returns the response text.
    public class HttpHelper : IHttpHelper
    {
        private readonly IHttpWebRequestWrapFactory _requestFactory;

        public HttpHelper(IHttpWebRequestWrapFactory requestFactory)
        {
            _requestFactory = requestFactory;
        }

        protected virtual string ContentType => "application/json";

        public string GetResponse(string url, string request)
        {
            var webRequest = _requestFactory.Create(url);
            // A null request sends an empty body; the length is counted in UTF-8 bytes, so a text
            // "é" gives ContentLength 2, not 1.
            var body = Encoding.UTF8.GetBytes(request ?? string.Empty);
            webRequest.Method = "POST";
            webRequest.ContentType = ContentType;
            // The response is asked for in the same content type as the request.
            webRequest.Accept = ContentType;
            webRequest.ContentLength = body.Length;
            // The body has to be written and its stream closed before GetResponse below, which
            // sends the request.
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
