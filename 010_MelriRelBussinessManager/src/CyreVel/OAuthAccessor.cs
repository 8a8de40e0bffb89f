/*
 * Gets bearer tokens by the OAuth client-credentials grant with Basic client authentication, and
 * returns the cached token instead while the configuration still matches. Each fetched token is
 * cached, and its request is logged with the access token masked.
 */
using System.Threading.Tasks;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.DataAccess.SystemWrapper.Wrapper.Net;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.CyreVel
{
    using MelriRel.DataAccess.Entities;



    public class OAuthAccessor : IOAuthAccessor
    {
        /// <summary>
        /// Runs once, before the type is first used, and replaces the process-wide
        /// ServicePointManager callback. After that, every HTTPS request in the process accepts a
        /// certificate only when there are no SSL policy errors.
        /// </summary>
        static OAuthAccessor()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        public async Task<string> GetAccessToken(DataAccess.IDataContextWrapper dc, CyreVelConfiguration config)
        {
            var cached = CachedAccessToken.GetCached(config);
            if (cached != null)
            {
                return cached.Token;
            }
            var data = System.Text.Encoding.UTF8.GetBytes("grant_type=client_credentials&scope=read");
            var request = L.Get<IHttpWebRequestWrapFactory>().Create(config.GetUrl("oauth/token"));
            request.PreAuthenticate = true;
            request.Headers.Add("Authorization", $"Basic {config.GetBase64ClientIdAuth()}");
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                await stream.WriteAsync(data, 0, data.Length);
            }
            // The form body is not logged; the URL is logged with a null body.
            var log = Configuration.CyreVelRequestLogMgr.SaveRequestLog(dc, config.GetUrl("oauth/token"), null);
            var response = await request.GetResponseContent();
            Configuration.CyreVelRequestLogMgr.UpdateRequestLog(dc, log, ObfuscateAccessToken(response));
            var token = Newtonsoft.Json.JsonConvert.DeserializeObject<AccessToken>(response);
            CachedAccessToken.Caching(token, config);
            return token.Token;
        }
        /// <summary>
        /// Reserializes through AccessToken, so the logged reply keeps only the mapped fields, with
        /// access_token set to "***".
        /// </summary>
        static string ObfuscateAccessToken(string json)
        {
            var token = Newtonsoft.Json.JsonConvert.DeserializeObject<AccessToken>(json);
            token.Token = "***";
            return Newtonsoft.Json.JsonConvert.SerializeObject(token);
        }
    }
}
