using System;
using WinApp.DataHelpers;
using System.Web;

namespace WinApp.UpdateUtil.DownloadUpload.Common
{
    /// <summary>
    /// Creates (possibly new) <see cref="Uri"/> from given URL and string to be appended.
    /// Supports both HTTP(s)/FTP URL's and relative path in local file system.
    /// Supports also quotation and other special characters in path's (as <see cref="Uri"/>
    /// does not).
    /// </summary>
    public class UriHelper
    {
        /// <summary>
        /// Creates (possibly new) <see cref="Uri"/> from given URL and string to be appended.
        /// Supports both HTTP(s)/FTP URL's and relative path in local file system.
        /// Supports also quotation and other special characters in path's (as <see cref="Uri"/>
        /// does not).
        /// </summary>
        public static string Combine(string url, string toBeAppeneded)
        {
            return Combine(url, toBeAppeneded, false);
        }

        /// <summary>
        /// Creates (possibly new) <see cref="Uri"/> from given URL and string to be appended.
        /// Supports both HTTP(s)/FTP URL's and relative path in local file system.
        /// Supports also quotation and other special characters in path's (as <see cref="Uri"/>
        /// does not).
        /// </summary>
        public static string CombineAndEncode(string url, string toBeAppeneded)
        {
            return Combine(url, toBeAppeneded, true);
        }

        /// <summary>
        /// Ignores illegal characters like '"&lt;&gt;|
        /// </summary>
        private static string Combine(string url, string toBeAppeneded, bool isEncode)
        {
            // A null url throws ArgumentNullException. A null or blank appended part returns url
            // unchanged.
            if (url == null)
                throw new ArgumentNullException("url");
            // Encoding runs before the separator rewrite, so '/' and '\' inside the appended part
            // become %2f and %5c and are not treated as path separators. Spaces become '+'.
            if(isEncode)
                toBeAppeneded = HttpUtility.UrlEncode(toBeAppeneded);
            if (toBeAppeneded.IsBlank())
                return url;
            else
                return (url.Replace(@"\\", "//").Replace(@"\", "/").TrimEnd('/').TrimEnd('\\') + "/" +
                   toBeAppeneded.Replace(@"\\", "//").Replace(@"\", "/").TrimStart('/').TrimStart('\\'));
        }
    }
}
