/*
 * Sends one kind of XML request to a DrFirst engine URL and processes the reply. Derived classes
 * supply the request XML, the reply handling, the direction and the command. SendRequestCore
 * drives the flow: stop if the URL is blank, build the XML inside a data context, post it, retry
 * network failures up to twice for non-cached requests, then record the success date or publish an
 * error event. A successful reply is handed to HandleResponseXml under a lock shared by every
 * derived class, and each exchange and failure is written to the request log.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using WinApp.UICommon;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using WinApp.Serializer;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.DrFirstTool;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    public abstract class EngineRequester : Requester
    {
        protected static readonly SerializerHelper SerializerHelper = new SerializerHelper();

        /// <summary>
        /// Set to true by the only constructor and never changed, so every non-success reply is
        /// passed to ExceptionHelper.HandleCatched.
        /// </summary>
        private readonly bool _handleCatchedError;
 
        /// <summary>
        /// The field is static in a non-generic class, so one lock serializes response handling
        /// across all requester types and instances.
        /// </summary>
        private static readonly object s_lockObject = new object();

        /// <summary>
        /// Called inside TryGenerateRequestXml. An exception here is published as an event, and the
        /// send ends as UnknownError.
        /// </summary>
        protected abstract string GenerateRequestXml(IDataContextWrapper dc);

        /// <summary>
        /// Runs under s_lockObject after the send's data context is disposed, which is why it gets
        /// the connection string to open its own. A null return adds nothing to the result.
        /// </summary>
        protected abstract IList<RcopiaEntityID> HandleResponseXml(string responseXml, string connectionString);

        /// <summary>
        /// Chooses both the engine URL and the ANS URL type whose last request date is updated on
        /// success.
        /// </summary>
        public abstract DrFirstDataDirection DataDirection { get; }

        protected abstract DrFirstRequestCommand RequestCommand { get; }

        protected EngineRequester()
        {
            _handleCatchedError = true;
        }

        protected sealed override string GetRequestUrl(ANSUrl ansUrl, bool getCached)
        {
            // A null ansUrl yields a null URL instead of an exception.
            return ansUrl?.GetEngineRequestUrl(DataDirection, getCached);
        }

        protected sealed override ANSConnectionResult SendRequestCore(string connectionString, string url, bool isCached)
        {
            ANSConnectionResult result = SendRequestWithRetryTwice(connectionString, url, isCached);

            if (result.Status == ANSConnectionStatus.Success)
            {
                lock (s_lockObject)
                {
                    IList<RcopiaEntityID> entityIDs = HandleResponseXml(result.ResponseXml, connectionString);

                    if (entityIDs != null)
                    {
                        ((List<RcopiaEntityID>)result.ResponseEntities)?.AddRange(entityIDs);
                    }
                }
            }

            return result;
        }

        private ANSConnectionResult SendRequestWithRetryTwice(string connectionString, string url, bool isCached)
        {
            if (StringHelper.IsBlank(url))
            {
                return ANSConnectionResult.ANSNotDefined;
            }

            // The context covers XML generation, all attempts and the logging, and is disposed
            // before SendRequestCore handles the response.
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                string requestXml;
                ANSConnectionResult result;

                // On failure the error event was already published inside TryGenerateRequestXml,
                // so returning here keeps the second error event below from firing.
                if (!TryGenerateRequestXml(dc, out requestXml, out result))
                {
                    return result;
                }

                try
                {
                    result = SendHttpRequest(dc, url, requestXml);
                }
                catch (WebException ex)
                {
                    // Only non-cached requests are retried. A cached request logs the failure and
                    // reports NetworkError at once.
                    if (!isCached)
                    {
                        result = RetryTwice(dc, url, requestXml, ex);
                    }
                    else
                    {
                        DrFirstRequestLogDAO.AddErrorLog(dc, RequestCommand, requestXml, ex, url);
                        result = ANSConnectionResult.NetworkError;
                    }
                }
                catch (Exception ex)
                {
                    DrFirstRequestLogDAO.AddErrorLog(dc, RequestCommand, requestXml, ex, url);
                    result = ANSConnectionResult.UnknownError;
                }

                // The last request date is updated only after a successful reply. Every other
                // outcome, including a retry that finally failed, publishes one error event.
                if (result.Status == ANSConnectionStatus.Success)
                {
                    ANSUrlType ansUrlType = ANSUrl.GetANSUrlType(isCached, DataDirection);
                    MelriRel.DataAccess.Accessor.DrFirstTool.ANSUrlDAO.UpdateLastRequestDateWhenSuccess(dc, ansUrlType);
                }
                else
                {
                    DrFirstEventBus.Instance.Publish(
                        new GeneratingRequestXmlOrResponseErrorEvent("An error happened, please see it in the Request Logs."));
                }

                return result;
            }
        }

        private bool TryGenerateRequestXml(IDataContextWrapper dc, out string requestXml, out ANSConnectionResult result)
        {
            requestXml = null;

            try
            {
                 requestXml = GenerateRequestXml(dc);
            }
            catch (Exception ex)
            {
                DrFirstEventBus.Instance.Publish(new GeneratingRequestXmlOrResponseErrorEvent(ex.Message));
                result = ANSConnectionResult.UnknownError;
                return false;
            }

            // Placeholder only: the caller overwrites this value with the result of the send.
            result = ANSConnectionResult.UnknownError;
            return true;
        }

        /// <summary>
        /// Allows up to two more attempts after the first failure, three in total. Each retry logs
        /// the exception that caused it before waiting. A WebException from the first retry leads
        /// to the second. Any exception from the second ends as NetworkError, while a non-network
        /// exception from the first ends as UnknownError.
        /// </summary>
        private ANSConnectionResult RetryTwice(IDataContextWrapper dc, string url, string requestXml, WebException e)
        {
            try
            {
                return SendRequestWhenNetWorkError(dc, url, requestXml, e);
            }
            catch (WebException webEx)
            {
                //After retry twice ,also have network error, stop.
                try
                {
                    return SendRequestWhenNetWorkError(dc, url, requestXml, webEx);
                }
                catch (Exception ex)
                {
                    DrFirstRequestLogDAO.AddErrorLog(dc, RequestCommand, requestXml, ex, url);
                    return ANSConnectionResult.NetworkError;
                }
            }
            catch (Exception ex)
            {
                DrFirstRequestLogDAO.AddErrorLog(dc, RequestCommand, requestXml, ex, url);
                return ANSConnectionResult.UnknownError;
            }
        }

        private ANSConnectionResult SendRequestWhenNetWorkError(IDataContextWrapper dc, string url, string requestXml, WebException ex)
        {
            DrFirstRequestLogDAO.AddErrorLog(dc, RequestCommand, requestXml, ex, url);
            // The interval is in seconds and is turned into milliseconds with decimal math, so 2.5
            // becomes 2500.
            Thread.Sleep((int)(1000M * _failedSendIntervalSecond));
            return SendHttpRequest(dc, url, requestXml);
        }

        /// <summary>
        /// Status, error code and error text come from the ANSConnectionResult built from the raw
        /// reply. The exchange is logged either way. A failed reply is reported but not thrown, so
        /// the caller still gets the result, while exceptions from GetResponse propagate to the
        /// retry handling.
        /// </summary>
        private ANSConnectionResult SendHttpRequest(IDataContextWrapper dc, string url, string requestXml)
        {
            string responseXml = L.Get<IDrFirstHttpHelper>().GetResponse(url, requestXml);
            ANSConnectionResult result = new ANSConnectionResult(responseXml);

            if (result.Status != ANSConnectionStatus.Success)
            {
                DrFirstRequestLogDAO.Add(dc, RequestCommand.ToString(), requestXml, responseXml, true);

                if (_handleCatchedError)
                {
                    ExceptionHelper.HandleCatched(
                        new Exception("Dr.First error: \r\ncode: " + result.ErrorCode + "\r\nText: " + result.ErrorText));
                }
            }
            else
            {
                DrFirstRequestLogDAO.Add(dc, RequestCommand.ToString(), requestXml, responseXml, true);
            }

            return result;
        }
    }
}
