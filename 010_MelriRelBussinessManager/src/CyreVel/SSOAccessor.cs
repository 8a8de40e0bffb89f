/*
 * Opens remote web pages inside a dialog through single sign-on. Each public Open method picks a
 * path and a query-string builder. OpenWebBrowerDialog then checks the user setup, loads the
 * configuration and the current user, builds the query, fetches the page with a bearer token and
 * shows the returned HTML. The log receives the page with input values masked, while the dialog
 * gets it unchanged.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Interfaces;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.DataAccess.SystemWrapper.Wrapper.Net;
using WinApp.DataHelpers;
using WinApp.Editors.Forms;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.CyreVel
{
    public class SSOAccessor : ISSOAccessor
    {
        private readonly Configuration.ICyreVelMgr _cyreVelMgr;
        private readonly DataAccess.IDataContextWrapperFactory _dcFactory;
        private readonly IOAuthAccessor _oAuthAccessor;
        private readonly IHttpWebRequestWrapFactory _requestFactory;
        private readonly IFormFactory _formFactory;

        public SSOAccessor(Configuration.ICyreVelMgr cyreVelMgr
           , DataAccess.IDataContextWrapperFactory factory
            , IOAuthAccessor oAuthAccessor
            , IHttpWebRequestWrapFactory requestFactory
            , IFormFactory formFactory)
        {
            this._cyreVelMgr = cyreVelMgr;
            this._dcFactory = factory;
            this._oAuthAccessor = oAuthAccessor;
            this._requestFactory = requestFactory;
            this._formFactory = formFactory;
        }

        public void OpenDashboard(Form owner)
        {
            OpenWebBrowerDialog(owner, "sso/home", GetQueryString);
        }

        public void OpenPatientAccount(Form owner, int patientID)
        {
            this.OpenPatientWebBrowserDialog(owner, "sso/patient", patientID);
        }

        /// <summary>
        /// The closure captures patientID and runs only after the setup check, opening its own data
        /// context to look up the person name; a null name leaves patientId empty. The Code is
        /// URL-encoded, while the account ID and user name are inserted as they are.
        /// </summary>
        private Func<CyreVelConfiguration, CyreVelUser, string> GetPatientSSOQueryStringFactory(int patientID)
        {
            return (CyreVelConfiguration account, CyreVelUser user) =>
              {
                  var patientName = PatientMgr.GetPersonName(this._dcFactory.Create(false), patientID);
                  var query = $"accountId={account.ClearAccountID}&userId={user.UserName}&patientId={System.Web.HttpUtility.UrlEncode(patientName?.Code)}";
                  return query;
              };
        }

        public void OpenPatientBilling(Form owner)
        {
            this.OpenWebBrowerDialog(owner, "sso/editCharge", GetQueryString);
        }

        public void OpenScheduling(Form owner)
        {
            this.OpenWebBrowerDialog(owner, "sso/appointmentScheduler", GetQueryString);
        }

        private void OpenPatientWebBrowserDialog(Form owner, string url, int patientID)
        {
            var getQueryString = this.GetPatientSSOQueryStringFactory(patientID);
            OpenWebBrowerDialog(owner, url, getQueryString);
        }

       
        /// <summary>
        /// Builds "accountId=A1&amp;userId=bob" for account A1 and user bob, without URL-encoding
        /// either value.
        /// </summary>
        private string GetQueryString(CyreVelConfiguration account, CyreVelUser user)
        {
            return $"accountId={account.ClearAccountID}&userId={user.UserName}";
        }

        public void OpenSearchingPatient(Form owner)
        {
            this.OpenWebBrowerDialog(owner, "sso/searchPatients", GetQueryString);
        }


        private async void OpenWebBrowerDialog(Form owner, string url, Func<CyreVelConfiguration, CyreVelUser, string> getQueryString)
        {
            try
            {
                var dc = this._dcFactory.Create(false);
                string errMsg;
                if (!this._cyreVelMgr.IsUserWellSetup(out errMsg))
                {
                    L.Get<IMessagerWrapper>().ShowWarning(owner, errMsg);
                    return;
                }
                var config = Configuration.CyreVelMgr.GetConfiguration(dc);
                // Looks up the user by WinApp.App.UserGID, so the page opens for the user signed
                // in to the application.
                var user = Configuration.CyreVelMgr.GetUser(dc, WinApp.App.UserGID);
                var query = getQueryString(config, user);
                // A null query becomes an empty string, so the URL still ends with "?".
                var response = await GetSSOResponse(dc, config, url, query ?? "");
                // A blank response shows neither a dialog nor a message.
                if (!StringHelper.IsBlank(response))
                {
                    // The factory may return null: using skips Dispose on a null reference, and
                    // the null-conditional call skips showing the dialog.
                    using (IShowDialog dlg = this._formFactory.CreateCyreVelWebBrowserDialog(response))
                    {
                        dlg?.ShowDialog(owner);
                    }
                }
            }
            catch (System.Net.WebException ex) when ((ex).Response as System.Net.HttpWebResponse != null && ((ex).Response as System.Net.HttpWebResponse).StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // Only a WebException whose response is HTTP 401 is handled here, with this
                // message; other exceptions are not caught in this method.
                Messager.ShowError(owner, "Unauthorized Error, please check the ClientId, AccountId, Secrect and UserID.");
            }
        }
        private async Task<string> GetSSOResponse(DataAccess.IDataContextWrapper dc, CyreVelConfiguration config, string url, string query)
        {

            var accessToken = await this._oAuthAccessor.GetAccessToken(dc, config);
            // The query is appended after config.GetUrl: "sso/home" with "accountId=A1&userId=bob"
            // gives the resolved URL followed by "?accountId=A1&userId=bob". The log entry records
            // the URL without the query.
            var request = this._requestFactory.Create(config.GetUrl(url) + "?" + query);
            request.PreAuthenticate = true;
            request.Headers.Add("Authorization", $"Bearer {accessToken}");
            request.Accept = "*/*";
            request.Method = "GET";
            var log = Configuration.CyreVelRequestLogMgr.SaveRequestLog(dc, config.GetUrl(url), null);
            var response = await request.GetResponseContent();
            Configuration.CyreVelRequestLogMgr.UpdateRequestLog(dc, log, ObfuscateSSOHtml(response));
            return response;
        }
        /// <summary>
        /// Sets the value attribute of every input element to "***", adding the attribute where it
        /// is absent, and returns the rewritten HTML. If parsing or rewriting throws, the HTML is
        /// returned unmasked.
        /// </summary>
        static string ObfuscateSSOHtml(string html)
        {
            try
            {
                var htmlDocument = new HtmlDocument();
                htmlDocument.LoadHtml(html);
                var inputs = htmlDocument.DocumentNode.Descendants("input");
                foreach (var input in inputs)
                {
                    input.SetAttributeValue("value", "***");
                }
                return htmlDocument.DocumentNode.OuterHtml;
            }
            catch
            {
                return html;
            }
        }
    }
}
