/*
 * Base for requests to the remote service, with a fallback from the current URL to the cached one.
 * Send reads the exchange settings and returns ANSNotDefined when exchange is not allowed.
 * Otherwise it tries the current URL and retries with the cached URL on any non-success status. If
 * the retry also fails, a CachedUrlResponseStatusNotSuccessEvent is published and the failed
 * result is returned. Subclasses build the URL and perform the transport.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using System.IO;
    using System.Net;
    using System.Net.Security;

    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Accessor.Dictionaries;
    using MelriRel.DataAccess.DrFirstTool;
    using MelriRel.DataAccess.Entities;

    using WinApp.UICommon;

    public abstract class Requester
    {
        /// <summary>
        /// The constructor sets this to 21 seconds; subclasses can read or change it.
        /// </summary>
        protected decimal _failedSendIntervalSecond;

        /// <summary>
        /// The static constructor runs once before the first Requester is used. It sets the
        /// process-wide ServicePointManager callback, so HTTPS connections in the process accept a
        /// certificate only when there are no SSL policy errors.
        /// </summary>
        static Requester()
        {
            ServicePointManager.ServerCertificateValidationCallback =
                (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
        }

        protected Requester()
        {
            this._failedSendIntervalSecond = 21;
        }

        public virtual ANSConnectionResult Send(string connectionString)
        {
            var memoryData = DrFirstMemoryData.GetData(L.Get<IDataContextWrapperFactory>().Create(connectionString));

            if (!memoryData.CanDataBeExchanged)
            {
                return ANSConnectionResult.ANSNotDefined;
            }

            // The last argument tells SendRequestCore whether the cached URL is in use.
            var sendResult = this.SendRequestCore(
                connectionString, this.GetCurrentUrl(memoryData.ANSUrl), false);
            if (sendResult.Status == ANSConnectionStatus.Success)
            {
                return sendResult;
            }

            return this.SendRequestByCachedUrl(memoryData.ANSUrl, connectionString);
        }

        private ANSConnectionResult SendRequestByCachedUrl(ANSUrl ansUrl, string connectionString)
        {
            var cachedSendResult = this.SendRequestCore(connectionString, this.GetCachedUrl(ansUrl), true);
            if (cachedSendResult.Status == ANSConnectionStatus.Success)
            {
                return cachedSendResult;
            }

            // The event is raised only after both the current and cached URLs have failed.
            DrFirstEventBus.Instance.Publish(new CachedUrlResponseStatusNotSuccessEvent());

            return cachedSendResult;
        }

        /// <summary>
        /// getCached chooses between the cached address (true) and the current address (false).
        /// </summary>
        protected abstract string GetRequestUrl(ANSUrl ansUrl, bool getCached);

        private string GetCachedUrl(ANSUrl ansUrl)
        {
            return this.GetRequestUrl(ansUrl, true);
        }

        private string GetCurrentUrl(ANSUrl ansUrl)
        {
            return this.GetRequestUrl(ansUrl, false);
        }

        protected abstract ANSConnectionResult SendRequestCore(
            string connectionString, string url, bool getCached);
    }
}
