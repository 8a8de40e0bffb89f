/*
 * Posts requests to the remote charge and patient API. Each public method first checks
 * IsUserWellSetup; PostRequest then loads the configuration, gets a bearer token from the OAuth
 * accessor, writes the body, logs the request and returns the raw response text, which Deserialize
 * turns into a typed response. A null result means either that the user is not set up or that the
 * response was blank, and the setup error message is discarded.
 */
using System.Threading.Tasks;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.DataAccess.SystemWrapper.Wrapper.Net;

namespace MelriRel.BussinessManager.CyreVel
{
    public class APIAccessor : IAPIAccessor
    {
        private readonly Configuration.ICyreVelMgr _cyreVelMgr;
        private readonly DataAccess.IDataContextWrapperFactory _factory;
        private readonly IOAuthAccessor _oAuthAccessor;
        private readonly IHttpWebRequestWrapFactory _requestFactory;

        public APIAccessor(Configuration.ICyreVelMgr cyreVelMgr
           , DataAccess.IDataContextWrapperFactory factory
            , IOAuthAccessor oAuthAccessor
            , IHttpWebRequestWrapFactory requestFactory)
        {
            this._cyreVelMgr = cyreVelMgr;
            this._factory = factory;
            this._oAuthAccessor = oAuthAccessor;
            this._requestFactory = requestFactory;
        }

        /// <summary>
        /// Sends {"patientId": ...} as JSON; a null cyreVelPatientID is left out of the body
        /// because Serialize ignores nulls.
        /// </summary>
        public async Task<Entities.GetPatientRootResponse> GetPatient(string cyreVelPatientID)
        {
            string errMsg;
            if (!this._cyreVelMgr.IsUserWellSetup(out errMsg))
            {
                return null;
            }
            var dc = this._factory.Create(false);
            var req = new Entities.GetPatientRequest();
            req.PatientId = cyreVelPatientID;

            return Deserialize<Entities.GetPatientRootResponse>(await PostRequest(dc, "api/patient/getPatient", Serialize(req)));
        }

        /// <summary>
        /// Posts the HL7 message text unchanged, with the application/x-hl7 content type instead of
        /// JSON.
        /// </summary>
        public async Task<Entities.SaveChargeAPIResponse> SaveChargeAPI(string hl7Message)
        {
            string errMsg;
            if (!this._cyreVelMgr.IsUserWellSetup(out errMsg))
            {
                return null;
            }
            var dc = this._factory.Create(false);
            return Deserialize<Entities.SaveChargeAPIResponse>(await PostRequest(dc, "api/charge/saveChargeAPI", hl7Message, true));
        }

        private async Task<string> PostRequest(DataAccess.IDataContextWrapper dc, string url, string postData, bool isHL7 = false)
        {
            var config = Configuration.CyreVelMgr.GetConfiguration(dc);
            var token = await this._oAuthAccessor.GetAccessToken(dc, config);
            var data = System.Text.Encoding.UTF8.GetBytes(postData);
            // Leading slashes and backslashes are removed before config.GetUrl joins the path, so
            // "/api/charge" and "api/charge" give the same URL.
            url = url.TrimStart('/', '\\');
            var request = this._requestFactory.Create(config.GetUrl(url));
            request.PreAuthenticate = true;
            request.Headers.Add("accountId", config.ClearAccountID);
            request.Headers.Add("Authorization", $"Bearer {token}");
            request.Accept = "application/json";
            request.Method = "POST";
            request.ContentType = isHL7 ? "application/x-hl7" : "application/json";
            // ContentLength is the UTF-8 byte count, not the character count, and it is set before
            // the request stream is opened.
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                await stream.WriteAsync(data, 0, data.Length);
            }
            // The log entry is saved with the unmasked post data before the response is read, and
            // it is updated afterwards; if reading the response throws, the entry is left without
            // a response.
            var log = Configuration.CyreVelRequestLogMgr.SaveRequestLog(dc, config.GetUrl(url), postData);
            var response = await request.GetResponseContent();
            Configuration.CyreVelRequestLogMgr.UpdateRequestLog(dc, log, response);
            return response;
        }
        static string Serialize<T>(T obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj, new Newtonsoft.Json.JsonSerializerSettings()
            {
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
            });
        }
        static T Deserialize<T>(string value) where T : class
        {
            if (WinApp.DataHelpers.StringHelper.IsBlank(value))
            {
                return null;
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
        }
    }
}
