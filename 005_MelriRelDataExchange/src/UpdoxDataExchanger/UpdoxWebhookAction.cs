/*
 * Registers webhooks with the remote service, reads its list of failed webhook deliveries page by
 * page, and retries single failures. Reading failures is event driven. FailuresGot fires once per
 * page with that page's IDs, and FailuresCompleted fires once after the last page.
 */
using System;
using System.Collections.Generic;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using WinApp;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    /// <summary>
    /// The action class for Updox Webhook actions.
    /// </summary>
    public class UpdoxWebhookAction : UpdoxActionFromSystem
    {
        public event EventHandler<EventArgs> FailuresCompleted;
        public event EventHandler<FailuresGotEventArgs> FailuresGot;

        public UpdoxWebhookAction(IDataContextWrapper dc)
            : base(dc)
        {
        }

        public void WebHookSave(WebhookSaveRequest closedRequest, WebhookSaveRequest summaryRequest)
        {
            Guard.ArgumentNotNull(closedRequest, "closedRequest");
            Guard.ArgumentNotNull(summaryRequest, "summaryRequest");

            // The caller's eventId is overwritten, so each request is registered for a fixed
            // event. The closed-call webhook is saved before the summary one.
            closedRequest.eventId = "video_call_closed";
            ConnectToUpdox<WebhookSaveResponse>("WebHookSave", closedRequest, null, true);

            summaryRequest.eventId = "video_call_summary_submitted";
            ConnectToUpdox<WebhookSaveResponse>("WebHookSave", summaryRequest, null, true);
        }

        public void WebHookFailuresGet()
        {
            int start = 0;
            do
            {
                // Each page asks for up to 500 failures in a window from one year ago to today,
                // using date-only strings.
                var request = new WebhookFailuresGetRequest
                {
                    start = start,
                    count = 500,

                    fromDate = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"),
                    toDate = DateTime.Now.ToString("yyyy-MM-dd")
                };

                var result = ConnectToUpdox<WebhookFailuresGetResponse>("WebHookFailuresGet", request, null, false);

                // A null response still raises FailuresGot with an empty list, and it then ends
                // the loop because moreResultsAvailable is not true.
                FailuresGot?.Invoke(this, new FailuresGotEventArgs(result?.failures ?? new List<long>()));

                if (result?.moreResultsAvailable != true)
                    break;

                start++;

            } while (true);

            FailuresCompleted?.Invoke(this, EventArgs.Empty);
        }

        public string WebHookRetry(long failureID)
        {
            var request = new WebHookRetryRequest
                          {
                              failures = new List<long> { failureID }
                          };

            var result = ConnectToUpdox<WebHookRetryResponse>("WebHookRetry", request, null, false);
            // The validity map is keyed by the failure ID as a string. Only a value whose text is
            // "false" produces the error message. A null response or a missing key returns an
            // empty string.
            if (result?.validity != null && result.validity.ContainsKey(failureID.ToString()))
            {
                if (result.validity[failureID.ToString()]?.ToString() == "false")
                    return "Retrying executing webhook is failing.";
            }

            return string.Empty;
        }
    }
}
