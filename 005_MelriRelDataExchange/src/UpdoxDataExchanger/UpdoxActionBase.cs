/*
 * The base class for Updox API calls: it supplies credentials, builds and sends JSON requests,
 * logs them, and parses responses. Subclasses provide the URL, application ID and password through
 * abstract getters, and may provide account and user IDs. ConnectToUpdox fills the request's auth
 * block from these properties, serializes it, and sends it to the base URL plus /io/ plus the
 * method name. When a data context is present, it logs the exchange with the password masked, then
 * deserializes the reply. Transport errors are logged and replaced by an empty JSON object rather
 * than thrown.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using MelriRel.DataAccess;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using WinApp.Exceptions;
using WinApp.UICommon;
using WinApp.Web;
using MelriRel.DataAccess.Accessor;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Accessor.Tools;
using System.Net.Json;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public abstract class UpdoxActionBase
    {
        /// <summary>
        /// This may be null. In that case neither successful nor failed requests are written to the
        /// request log.
        /// </summary>
        protected IDataContextWrapper _dc;

        /// <summary>
        /// Runs once, before the type is first used, and sets JsonUtility's shared flag for
        /// indented JSON output.
        /// </summary>
        static UpdoxActionBase()
        {
            JsonUtility.GenerateIndentedJsonText=true;
        }

        protected UpdoxActionBase(IDataContextWrapper dc)
            : this()
        {
            _dc = dc;
        }

        protected UpdoxActionBase()
        {
        }
        /// <summary>
        /// Gets the updox URL.
        /// </summary>
        /// <value>
        /// The updox URL.
        /// </value>
        private string _updoxURL;
        /// <summary>
        /// The first non-null GetUpdoxURL result is cached. While the getter returns null, every
        /// read throws ArgumentNullException. Setting the property to null makes the next read call
        /// GetUpdoxURL again.
        /// </summary>
        public string UpdoxURL
        {
            get
            {
                if (_updoxURL == null)
                {
                    _updoxURL = this.GetUpdoxURL();
                }
                if (_updoxURL == null)
                    throw new ArgumentNullException("UpdoxURL");
                return _updoxURL;
            }
            set
            {
                _updoxURL = value;
            }
        }

        protected abstract string GetUpdoxURL();

        /// <summary>
        /// Gets the application ID.
        /// </summary>
        /// <value>
        /// The application ID.
        /// </value>
        private string _applicationID;
        /// <summary>
        /// Uses the same caching and throwing rule as UpdoxURL, with GetUpdoxApplicationID as the
        /// source.
        /// </summary>
        protected string ApplicationID
        {
            get
            {
                if (_applicationID == null)
                {
                    _applicationID = this.GetUpdoxApplicationID();
                }
                if (_applicationID == null)
                    throw new ArgumentNullException("ApplicationID");
                return _applicationID;
            }
            set
            {
                _applicationID = value;
            }
        }

        protected abstract string GetUpdoxApplicationID();

        /// <summary>
        /// Gets the application password.
        /// </summary>
        /// <value>
        /// The application password.
        /// </value>
        private string _applicationPassword;
        /// <summary>
        /// Uses the same caching and throwing rule as UpdoxURL, with GetUpdoxApplicationPassword as
        /// the source.
        /// </summary>
        protected string ApplicationPassword
        {
            get
            {
                if (_applicationPassword == null)
                {
                    _applicationPassword = this.GetUpdoxApplicationPassword();
                }
                if (_applicationPassword == null)
                    throw new ArgumentNullException("ApplicationPassword");
                return _applicationPassword;
            }
            set
            {
                _applicationPassword = value;
            }
        }
        protected abstract string GetUpdoxApplicationPassword();

        private string _accountID;
        /// <summary>
        /// Gets the account ID.
        /// </summary>
        /// <value>
        /// The account ID.
        /// </value>
        public string AccountID
        {
            // Unlike the credentials, a null or empty value is neither cached nor treated as an
            // error. GetAccountID is called on each read until it returns a non-empty string. The
            // default implementation returns null, so accountId is left out of GetAuthentication.
            get
            {
                if (!String.IsNullOrEmpty(this._accountID))
                    return _accountID;
                this._accountID = this.GetAccountID();
                return _accountID;
            }
            protected set
            {
                _accountID = value;
            }
        }

        protected virtual string GetAccountID()
        {
            return null;
        }

        private string _userID;
        /// <summary>
        /// Gets the current user ID.
        /// </summary>
        /// <value>
        /// The current user ID.
        /// </value>
        public string UserID
        {
            // Follows the same rule as AccountID: while the value is empty, every read calls
            // GetCurrentUserID again.
            get
            {
                if (!String.IsNullOrEmpty(this._userID))
                    return _userID;

                this._userID = this.GetCurrentUserID();
                return _userID;
            }
            private set
            {
                _userID = value;
            }
        }

        /// <summary>
        /// Gets the current user ID.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetCurrentUserID()
        {
            return null;
        }

        #region Helper
        /// <summary>
        /// Convert request content into request json.
        /// </summary>
        /// <param name="request">Updox Request</param>
        /// <returns></returns>
        private string BuildRequestJson(UpdoxRequest request)
        {
            // MaxJsonLength is raised to Int32.MaxValue so large requests are not rejected by
            // JavaScriptSerializer's default length limit.
            JavaScriptSerializer serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            return serializer.Serialize(request);
        }

        /// <summary>
        ///  Deserialize Json Text to Object
        /// </summary>
        /// <typeparam name="T">Type of Object</typeparam>
        /// <param name="responseJson">Json text to be deserialized</param>
        /// <returns></returns>
        protected static T Deserialize<T>(string responseJson)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            return serializer.Deserialize<T>(responseJson);
        }

        /// <summary>
        /// Masks the request json password.
        /// </summary>
        /// <param name="json">The json.</param>
        /// <returns></returns>
        public static string MaskRequestJsonPassword(string json)
        {
            // Replaces the applicationPassword string inside the top-level auth object with six
            // asterisks and returns the re-serialized text. JSON without that node is
            // re-serialized unchanged. If anything throws, the original text is returned as given,
            // unmasked.
            try
            {
                var jsonStr = (new JsonTextParser()).Parse(json);
                var jsonAuth = (jsonStr as JsonCollection)?.ToList()?.FirstOrDefault(x => x.Name == "auth");
                var jsonAuthPwd
                    = (jsonAuth as JsonCollection)?.ToList().FirstOrDefault(x => x.Name == "applicationPassword");
                var pwdNode = jsonAuthPwd as JsonStringValue;
                if (pwdNode != null)
                    pwdNode.Value = "******";
                return jsonStr?.ToString();
            }
            catch
            {
                return json;
            }
        }
        protected void SetUpAuthentication(UpdoxAuth updoxAuth)
        {
            // Reading ApplicationID, ApplicationPassword or UpdoxURL throws when their getters
            // yield null. Because this runs before the request is sent, missing credentials stop a
            // typed call before any request goes out.
            updoxAuth.accountId= this.AccountID;
            updoxAuth.applicationId= this.ApplicationID;
            updoxAuth.applicationPassword= this.ApplicationPassword;
            updoxAuth.userId= this.UserID;
        }

        protected JsonObjectCollection GetAuthentication()
        {
            return GetAuthentication(ApplicationID, ApplicationPassword);
        }

        /// <summary>
        /// Produces an object holding auth with applicationId and applicationPassword. accountId
        /// and userId are added only when they are non-empty.
        /// </summary>
        protected JsonObjectCollection GetAuthentication(string strApplicationID, string strPassword)
        {
            JsonObjectCollection request = new JsonObjectCollection();
            JsonObjectCollection authenticationItems = new JsonObjectCollection()
            {
                new JsonStringValue("applicationId", strApplicationID),
                new JsonStringValue("applicationPassword", strPassword)
            };

            if (!String.IsNullOrEmpty(AccountID))
                authenticationItems.Add(new JsonStringValue("accountId", AccountID));
            if (!String.IsNullOrEmpty(UserID))
                authenticationItems.Add(new JsonStringValue("userId", UserID));

            request.Add(new JsonObjectCollection("auth", authenticationItems));

            return request;
        }

        /// <summary>
        /// Reads successful and responseMessage from a top-level JSON object. If the reply is not
        /// an object, or successful is missing or null, or the message is missing, the
        /// ResponseResult defaults are kept.
        /// </summary>
        protected ResponseResult GetResponseResult(string result)
        {
            ResponseResult responseResult = new ResponseResult();
            var tmpObj = new JsonTextParser().Parse(result);
            JsonObjectCollection outputStatus = tmpObj as JsonObjectCollection;
            if (outputStatus == null)
            { return responseResult; }

            JsonBooleanValue successful = (outputStatus)["successful"] as JsonBooleanValue;
            JsonStringValue responseMessage = (outputStatus)["responseMessage"] as JsonStringValue;
            if (successful != null)
            {
                if (successful.Value.HasValue)
                {
                    responseResult.successful = successful.Value.Value;
                }
            }
            if (responseMessage != null)
            {
                responseResult.responseMessage = responseMessage.Value;
            }
            return responseResult;
        }

        /// <summary>
        /// Connect to updox to get response result
        /// </summary>
        /// <typeparam name="TResult">Response type which corresonds to specific api method</typeparam>
        /// <param name="method">Updox api method used to connecting</param>
        /// <param name="updoxRequest">Updox Request</param>
        /// <param name="maskResponse">Sensitive information masking</param>
        /// <param name="throwFailure">toggle to force error being bubbled up</param>
        /// <returns>Updox Result</returns>
        protected TResult ConnectToUpdox<TResult>(string method, UpdoxRequest updoxRequest, Func<string, string> maskResponse = null, bool throwFailure = false)
            where TResult : UpdoxResponse
        {
            // The auth block is overwritten from the properties before serializing, so callers do
            // not fill it in themselves. updoxRequest.auth must already exist.
            SetUpAuthentication(updoxRequest.auth);
            string requestJson = BuildRequestJson(updoxRequest);
            TResult obj = Deserialize<TResult>(this.ConnectToUpdox(method, requestJson, maskResponse));
            // A reply becomes a SimpleException only when throwFailure is set and
            // FailureResponseMessage is not blank. After a transport error the object comes from
            // the empty JSON returned below.
            if (throwFailure && obj != null && !StringHelper.IsBlank(obj.FailureResponseMessage))
            {
                throw new SimpleException(obj.FailureResponseMessage);
            }
            return obj;
        }

        /// <summary>
        /// The untyped overload sends the collection's text without response masking, to backUrl
        /// when one is given, and returns the raw JSON.
        /// </summary>
        protected string ConnectToUpdox(string method, JsonCollection parameter, string backUrl = "")
        {
            return ConnectToUpdox(method, parameter.ToString(), null, backUrl);
        }

        private string ConnectToUpdox(string method, string requestJson, Func<string, string> maskResponse = null, string backUrl = "")
        {
            string url = string.Empty;
            string resStr = string.Empty;
            try
            {
                // Building the URL inside the try means a null UpdoxURL is caught and logged like
                // any transport error.
                url = CombineUpdoxUrlAndMethod(backUrl, method);
                resStr = L.Get<IHttpHelper>().GetResponse(url, requestJson);

                if (_dc != null)
                {
                    // The exchange is logged as successful. The password in the request is masked,
                    // and the response is passed through maskResponse when one is supplied.
                    UpdoxRequestLogDAO.Add(_dc, url, MaskRequestJsonPassword(requestJson), maskResponse == null ? resStr : maskResponse(resStr), true);
                }

                return resStr;
            }
            catch (Exception ex)
            {
                LogException(requestJson, resStr, url, ex);
                // Empty JSON lets typed callers still deserialize an object with default values
                // instead of receiving null.
                return "{}";
            }
        }

        private void LogException(string requestJson, string responseJson, string url, Exception ex)
        {
            // The log entry is marked as failed and holds whatever response text had arrived. If
            // sending itself threw, that text is empty.
            L.Get<IExceptionHelper>().HandleCatched(ex);
            if (_dc != null)
            {
                UpdoxRequestLogDAO.Add(_dc, url, MaskRequestJsonPassword(requestJson), responseJson, false);
            }
        }

        private string CombineUpdoxUrlAndMethod(string backUrl, string methodName)
        {
            // A non-empty backUrl is used exactly as given. UpdoxURL has its trailing slashes
            // trimmed first, so a base ending in api/ with method MessageFetch becomes
            // api/io/MessageFetch.
            return (String.IsNullOrEmpty(backUrl) ? UpdoxURL.TrimEnd('/') : backUrl) + "/io/" + methodName;
        }

        #endregion Helper
    }
}
