namespace WinApp.DataAccess.SystemWrapper.Interface.Net
{
    using System.Net;
    using System.IO;

    /// <summary>
    /// Same interface as <see cref="System.Net.HttpWebRequest">HttpWebRequest</see>.
    /// </summary>
    public interface IHttpWebRequestWrap
    {
        /// <summary>
        /// When true, credentials are sent with the first request instead of after a 401 challenge.
        /// </summary>
        bool PreAuthenticate { get; set; }

        /// <summary>
        /// Set this before GetRequestStream; writing more bytes than stated fails.
        /// </summary>
        long ContentLength { get; set; }

        /// <summary>
        /// <see cref="System.Net.HttpWebRequest.GetRequestStream">GetRequestStream</see>.
        /// </summary>
        Stream GetRequestStream();

        /// <summary>
        /// <see cref="System.Net.HttpWebRequest.GetResponse">GetResponse</see>.
        /// </summary>
        WebResponse GetResponse();

        /// <summary>
        /// <see cref="System.Net.HttpWebRequest.Method">Method</see>.
        /// </summary>
        string Method { get; set; }


        /// <summary>
        /// <see cref="System.Net.HttpWebRequest.Headers">Headers</see>.
        /// </summary>
        WebHeaderCollection Headers { get; set; }

        /// <summary>
        /// <see cref="System.Net.HttpWebRequest.ContentType">ContentType</see>.
        /// </summary>
        string ContentType { get; set; }

        /// <summary>
        /// <see cref="System.Net.HttpWebRequest.Accept">Accept</see>.
        /// </summary>
        string Accept { get; set; }
    }
}
