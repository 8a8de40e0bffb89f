/*
 * Exposes part of HttpWebRequest through IHttpWebRequestWrap, so code can depend on the interface
 * rather than on the concrete class. Every member forwards straight to the wrapped request with no
 * extra logic. The factory creates the underlying request from a URL and wraps it.
 */
using System.IO;
using System.Net;

using System.Data.SqlClient;
using System.Data.Linq.Mapping;
using System.Data.Entity.Core.Objects.DataClasses;

using WinApp.DataHelpers;
using WinApp.Exceptions;
using System.Data.Linq;
using System.Transactions;
using System.Data.Common;
using WinApp.DataAccess.SystemWrapper.Interface.Net;

namespace WinApp.DataAccess.SystemWrapper.Wrapper.Net
{
    public class HttpWebRequestWrap : IHttpWebRequestWrap
    {
        private readonly HttpWebRequest _request;

        /// <summary>
        /// The request is stored as given, so a null request fails on the first member used.
        /// </summary>
        public HttpWebRequestWrap(HttpWebRequest request)
        {
            _request = request;
        }

        public bool PreAuthenticate
        {
            get { return _request.PreAuthenticate; }
            set { _request.PreAuthenticate = value; }
        }

        /// <summary>
        /// HttpWebRequest rejects changes to this once the request stream has been opened, so set
        /// it before GetRequestStream.
        /// </summary>
        public long ContentLength
        {
            get { return _request.ContentLength; }
            set { _request.ContentLength = value; }
        }

        /// <summary>
        /// Method, headers, content type and length must be set before this call, and the body
        /// written before GetResponse.
        /// </summary>
        public Stream GetRequestStream()
        {
            return _request.GetRequestStream();
        }

        /// <summary>
        /// HttpWebRequest throws WebException for error status codes rather than returning a
        /// response.
        /// </summary>
        public WebResponse GetResponse()
        {
            return _request.GetResponse();
        }

        public string Method
        {
            get { return _request.Method; }
            set { _request.Method = value; }
        }

        public WebHeaderCollection Headers
        {
            get { return _request.Headers; }
            set { _request.Headers = value; }
        }

        public string ContentType
        {
            get { return _request.ContentType; }
            set { _request.ContentType = value; }
        }

        public string Accept
        {
            get { return _request.Accept; }
            set { _request.Accept = value; }
        }
    }

    public class HttpWebRequestWrapFactory : IHttpWebRequestWrapFactory
    {
        public IHttpWebRequestWrap Create(string url)
        {
            // WebRequest.Create throws for an unknown scheme, and the as cast gives null for a
            // non-HTTP request, so the wrapper would then hold null.
            return new HttpWebRequestWrap(WebRequest.Create(url) as HttpWebRequest);
        }
    }
}
