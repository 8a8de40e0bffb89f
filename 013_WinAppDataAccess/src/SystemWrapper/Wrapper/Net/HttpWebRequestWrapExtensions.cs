// Reads the response of a wrapped web request as text.
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using WinApp.DataAccess.SystemWrapper.Interface.Net;

namespace WinApp.DataAccess.SystemWrapper.Wrapper.Net
{
    public static class HttpWebRequestWrapExtensions
    {
        // The response body, read in the response's character set (UTF-8 when it names none or an unknown one). An error status
        // comes back as the WebException that GetResponse throws.
        public static async Task<string> GetResponseContent(this IHttpWebRequestWrap request)
        {
            using (WebResponse response = await Task.Run(() => request.GetResponse()))
            {
                var charset = (response as HttpWebResponse)?.CharacterSet;
                Encoding encoding = Encoding.UTF8;
                try
                {
                    if (!string.IsNullOrWhiteSpace(charset))
                        encoding = Encoding.GetEncoding(charset);
                }
                catch (System.ArgumentException)
                {
                }
                using (var reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return await reader.ReadToEndAsync();
                }
            }
        }
    }
}
