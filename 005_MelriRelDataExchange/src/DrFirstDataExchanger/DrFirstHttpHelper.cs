using MelriRel.DataAccess.DrFirstTool;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.Web;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    /// <summary>
    /// Posts a request XML to the Rcopia engine URL and returns the response XML. Network and HTTP
    /// errors are thrown as WebException, which EngineRequester retries.
    /// </summary>
    public class DrFirstHttpHelper : HttpHelper, IDrFirstHttpHelper
    {
        public DrFirstHttpHelper(IHttpWebRequestWrapFactory requestFactory) : base(requestFactory)
        {
        }

        protected override string ContentType => "text/xml; charset=utf-8";
    }
}
