/*
 * Sends MeldRx API calls: C-CDA validation and import, import-job status, patient listing, and
 * creating or deleting patient invites. Each public method builds a RestSharp request and passes
 * it, with a relative path, to ConnectToMeldRx. That helper adds the bearer token, logs the
 * exchange and deserializes JSON replies. GetToken reuses the token held in the process-wide
 * MemoryCache and posts client credentials to /connect/token only when none is cached. Calls made
 * on behalf of the practice carry its hyphen-free tax ID as a Tin-Context header.
 */
using System.IO;
using RestSharp;
using Newtonsoft.Json;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.FHIRExchanger.Enities;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.BussinessManager.Configuration;
using WinApp.UICommon;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.FHIRExchanger
{
    public class MeldRxAction: MeldRxActionBase
    {
        public MeldRxAction(IDataContextWrapper dc) : base(dc) { }

        protected override string GetToken()
        {
            var cachedToken = CachedAccessToken.GetCached();
            // A cached token is returned as is; the cache entry drops out 60 seconds before the
            // server's expiry, so a token found here is still inside its lifetime.
            if (cachedToken != null)
            {
                return cachedToken.Token;
            }

            var client = new RestClient(AuthorizationUrl + "/connect/token");
            var request = new RestRequest(Method.POST);

            request.AddParameter("client_id", _setting.ClientID);
            request.AddParameter("client_secret", _setting.PlainClientSecret);
            request.AddParameter("grant_type", "client_credentials");
            // Client-credentials grant with a fixed scope; the token is not tied to a user.
            request.AddParameter("scope", "meldrx-api patient/*.*");

            var tokenResponse = JsonConvert.DeserializeObject<TokenResponse>(client.Execute(request).Content);
            // Stores the new token so later calls, on this or another instance, skip the round
            // trip.
            CachedAccessToken.Caching(tokenResponse);
            return tokenResponse.Token;
        }
        public string Validate(string filePath)
        {
            var request = new RestRequest(Method.POST);
            var fileName = new FileInfo(filePath).Name;
            // The file's own name, for example "summary.xml", is used as the form field name.
            request.AddFile(fileName, filePath);
            return ConnectToMeldRx<string>($"import/ccda/validate", request);
        }
        public ImportResponse Import(string filePath)
        {
            var request = new RestRequest(Method.POST);
            request.AddParameter("patientOnly", false);
            var fileName = new FileInfo(filePath).Name;
            request.AddFile(fileName, filePath);
            // Import is sent with the practice tax ID, while Validate carries no Tin-Context
            // header.
            request.AddHeader("Tin-Context", TaxID);
            return ConnectToMeldRx<ImportResponse>($"import/ccda", request);
        }
        public ImportStatusResponse GetImportStatus(string jobID)
        {
            var request = new RestRequest(Method.GET);
            // The job ID is placed under the configured organization segment of the backgroundjobs
            // path.
            return ConnectToMeldRx<ImportStatusResponse>($"backgroundjobs/{_setting.SampleOrganization}/{jobID}", request);
        }
        public PatientsResponse GetPatients()
        {
            var request = new RestRequest(Method.GET);
            return ConnectToMeldRx<PatientsResponse>($"{_setting?.SampleOrganization}/Patient", request);
        }
        public InviteResponse InvitePatient(string patientCode)
        {
            var request = new RestRequest(Method.POST);
            request.AddHeader("Tin-Context", TaxID);
            var invitRequest = new InviteRequest
            {
                accessiblePatientIdentifierSearchStr = patientCode
            };
            // Serialized as JSON; GetRequetXml recognizes this body to log the patient code.
            request.AddJsonBody(invitRequest);
            return ConnectToMeldRx<InviteResponse>($"invites/create", request);
        }
        public bool DeleteInvite(string id)
        {
            var request = new RestRequest(Method.DELETE);
            request.AddHeader("Tin-Context", TaxID);
            // Returns true only when the deserialized reply is the string "204". ConnectToMeldRx
            // yields null for replies whose content type lacks "json", and null gives false.
            return ConnectToMeldRx<string>($"invites/{id}", request) == "204";
        }
    }
}
