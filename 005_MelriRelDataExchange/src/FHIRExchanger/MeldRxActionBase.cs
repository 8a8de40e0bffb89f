/*
 * Shared plumbing for MeldRx calls. The constructor loads the FHIR settings through the given data
 * context. ConnectToMeldRx adds the bearer token from the subclass's GetToken, joins the path to
 * the configured API URL, executes the request and logs it. A reply whose content type contains
 * "json" is deserialized into the requested type. Any other reply, and any exception thrown inside
 * the call, yields default(TResult); exceptions are also passed to the exception helper and logged
 * as failures. Request logging happens only when a data context exists. TaxID is read from the
 * single practice record on first use and then kept for the instance.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using RestSharp;
using WinApp;
using WinApp.UICommon;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.BussinessManager.Configuration;
using WinApp.DataHelpers;
using MelriRel.DataExchange.FHIRExchanger.Enities;

namespace MelriRel.DataExchange.FHIRExchanger
{
    public abstract class MeldRxActionBase
    {
        protected IDataContextWrapper _dc;
        protected FHIRSetting _setting;
        protected abstract string GetToken();
        private string _taxID { get; set; }
        protected string TaxID
        {
            get
            {
                // Only a non-empty value counts as cached, so a practice without a tax ID is read
                // again on each access.
                if (!string.IsNullOrEmpty(_taxID)) { return _taxID; }
                var practice = PracticeMgr.GetSingle(_dc);
                // Hyphens are removed, for example "12-3456789" becomes "123456789"; a null TaxID
                // stays null.
                _taxID = practice.TaxID?.Replace("-", "");
                return _taxID;
            }
        }
        protected string AuthorizationUrl { get { return _setting?.AuthorizationURL; } }

        protected MeldRxActionBase(IDataContextWrapper dc)
        {
            _dc = dc;
            // With a null context, _setting stays null and no request or exception logging reaches
            // the database.
            if (_dc == null) { return; }
            _setting = FHIRSettingMgr.GetSingle(dc);
        }
        private void LogException(string url, string requestjson, Exception ex)
        {
            L.Get<IExceptionHelper>().HandleCatched(ex);
            if (_dc != null)
            {
                // The failure is recorded with the exception message in place of a response body.
                FHIRRequestLogDAO.Add(_dc, url, requestjson, ex.Message, responseIsSuccess: false, createdUser: App.UserName);
            }
        }
        private string CombinUrl(string method)
        {
            // Trailing slashes on the base are trimmed, so "base/" with "import/ccda" gives
            // "base/import/ccda" and not a double slash.
            return $"{_setting.MeldRxAPIURL.TrimEnd('/')}/{method}";
        }
        protected TResult ConnectToMeldRx<TResult>(string path, IRestRequest request)
        { 
            // The token and URL are obtained before the try block, so failures in GetToken or
            // CombinUrl reach the caller instead of being logged here.
            request.AddHeader("Authorization", "Bearer " + GetToken());
           
            string url = CombinUrl(path);
            TResult result = default(TResult);
            string requestXml = string.Empty;


            try
            {
                var client = new RestClient(url);
                // RestSharp reports HTTP errors on the response rather than throwing, so they are
                // logged with IsSuccessful false and do not reach the catch block.
                var response = client.Execute(request);
                if (_dc != null)
                {
                    requestXml = GetRequetXml(request);
                    // Logs the body, or the status description when the body is empty, so bodiless
                    // replies such as 204 still leave a readable entry.
                    FHIRRequestLogDAO.Add(_dc, url, requestXml, string.IsNullOrEmpty(response.Content) ? response.StatusDescription : response.Content,
                        responseIsSuccess: response.IsSuccessful, 
                        createdUser: App.UserName);
                }
              

                // A non-JSON reply leaves result at default, for example null for string or a
                // reference type.
                if (response.ContentType != null && response.ContentType.Contains("json"))
                {
                    result = Deserialize<TResult>(response.Content);
                }
            }

            catch (Exception ex)
            {
                // requestXml is still empty here if the exception came before the request summary
                // was built.
                LogException(url, requestXml, ex);
                return result;
            }
            return result;
        }
       
        /// <summary>
        /// Builds a log summary of the request. It gives the first file's name when files exist,
        /// and otherwise " name = value" pairs for the named parameters. The Authorization header
        /// is skipped so the bearer token never reaches the log, and an unnamed parameter appears
        /// only when its value is an InviteRequest.
        /// </summary>
        private string GetRequetXml(IRestRequest request)
        {
            string requestXml = string.Empty;
            if (request.Files.Count > 0)
            {
                requestXml = request.Files[0].Name;
            }
            else if (request.Parameters.Count > 0)
            {
                foreach (var parameter in request.Parameters)
                {
                    if (string.IsNullOrEmpty(parameter.Name))
                    {
                        var inviteRequest = parameter.Value as InviteRequest;
                        if (inviteRequest != null)
                        {
                            requestXml += $" accessiblePatientIdentifierSearchStr = {inviteRequest.accessiblePatientIdentifierSearchStr}";
                        }
                    }
                    else if (!StringHelper.EqualsIgnoreCase(parameter.Name, "Authorization"))
                    {
                        requestXml += $" {parameter.Name} = {parameter.Value}";
                    }
                }
            }
            return requestXml;
        }
       
        protected T Deserialize<T>(string responseJson)
        {
            // Uses Newtonsoft.Json's default settings; JSON that cannot bind to T throws, which
            // ConnectToMeldRx catches and logs.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseJson);
        }
    }
}
