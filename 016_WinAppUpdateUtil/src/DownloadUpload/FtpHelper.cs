/*
 * Turns a WebException from an FTP request into a SimpleException. Protocol errors use the
 * server's status description; all other errors use the exception message.
 */
using System.Net;
using WinApp.Exceptions;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public static class FtpHelper
    {
        /// <summary>
        /// Returns without throwing only when a protocol error carries the given status code, which
        /// lets callers treat that one code as expected.
        /// </summary>
        public static void ThrowFtpException(WebException ex, FtpStatusCode ommitedFtpStatusCode)
        {
            if (ex.Status != WebExceptionStatus.ProtocolError)
            {
                throw new SimpleException(ex.Message);
            }

            using (var ftpResponse = (FtpWebResponse)ex.Response)
            {
                if (ftpResponse.StatusCode != ommitedFtpStatusCode)
                {
                    throw new SimpleException(ftpResponse.StatusDescription);
                }
            }
        }

        /// <summary>
        /// Always throws, and keeps the original exception as the inner exception.
        /// </summary>
        public static void ThrowFtpException(WebException ex)
        {
            if (ex.Status != WebExceptionStatus.ProtocolError)
            {
                throw new SimpleException(ex.Message, ex);
            }

            using (var ftpResponse = ex.Response as FtpWebResponse)
            {
                throw new SimpleException(ftpResponse.StatusDescription, ex);
            }
        }
    }
}
