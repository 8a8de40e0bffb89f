/*
 * Polls a separate webhook relay service for video calls and pulls their data into local records.
 * Two passes run in order. Closed calls lead to fetching call details and saving a tele-health
 * record, and then summary-submitted calls lead to fetching summary attachments. Each pass asks
 * only for calls since its own stored sync date and advances that date once calls come back. Every
 * request is logged with its password masked.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Tools;
using MelriRel.DataAccess.Entities;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using WinApp;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.Web;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    /// <summary>
    /// This action is used by service to retrieve Updox VideoCall.
    /// </summary>
    public class UpdoxVideoCallServiceAction : UpdoxActionFromSystem
    {
        /// <summary>
        /// Carries the account and user IDs that ConnectToWebhookService stamps onto each request.
        /// </summary>
        class AccountInfo
        {
            public string AccountID { get; set; }

            public string UserID { get; set; }
        }

        public UpdoxVideoCallServiceAction(IDataContextWrapper dc)
            : base(dc)
        {
        }

        public void RetrieveVideoCalls()
        {
            var updoxSetting = UpdoxSettingDAO.GetDefault(_dc);
            var syncRecord = UpdoxSyncRecordMgr.GetSinge(_dc);
            var details_syncDate = syncRecord?.VideoCallDetailSyncDate ?? new DateTime(2001, 1, 1);
            var attachments_syncDate = syncRecord?.VideoCallAttachmentSyncDate ?? new DateTime(2001, 1, 1);

            // The null-conditional chain yields false when there is no setting. Both passes
            // therefore run only when a setting exists with a non-blank URL that is a valid HTTP
            // URI.
            if (!updoxSetting?.VideoCallServiceUrl.IsBlank() ?? false)
            {
                if (updoxSetting?.VideoCallServiceUrl.IsValidHttpUri() ?? false)
                {
                    RetrieveVideoCallsCore(updoxSetting?.VideoCallServiceUrl, UpdoxConstants.CLOSED, details_syncDate, syncDate => UpdoxSyncRecordMgr.UpdateVideoCallDetailSyncDate(_dc, syncDate), callID => RetrieveVideoCallDetails(callID));

                    RetrieveVideoCallsCore(updoxSetting?.VideoCallServiceUrl, UpdoxConstants.SUMMARYSUBMITTED, attachments_syncDate, syncDate => UpdoxSyncRecordMgr.UpdateVideoCallAttachmentSyncDate(_dc, syncDate), callID => RetrieveVideoCallSummaryAttachment(callID));
                }
            }
        }

        void RetrieveVideoCallsCore(string serviceUrl, string type, DateTime lastSyncDate, Action<DateTime> updateLastSyncDate, Func<string, bool> consumeCallID)
        {
            // A pageSize of int.MaxValue asks for every matching call in one page, and
            // includesConsumed also returns calls already handled.
            var request = new VideoCallServiceRequest
            { 
                type = type, 
                pageSize = int.MaxValue.ToString(), 
                includesConsumed = true, 
                dateSince = lastSyncDate.ToString("yyyy-MM-dd HH:mm:ss.fffzzz")
            };
            
            var result = ConnectToWebhookService(serviceUrl, "GetVideoCalls", request, GetAccountInfo(this));

            if (result?.calls != null && result.calls.Count > 0)
            {
                // The time is taken before the calls are processed and is stored as the new sync
                // date. The bool each consumer returns is not checked, so the date moves forward
                // even if some calls failed. The date stays as it was when no calls come back.
                var now = DateTime.Now;
                foreach (var callID in result.calls.Select(x => x.callId).Where(x => x != null))
                    consumeCallID?.Invoke(callID);

                updateLastSyncDate?.Invoke(now);
            }
        }

        /// <summary>
        /// Uses its own data context. A successful response returns true even when nothing is saved
        /// because no record or no patient ID was produced.
        /// </summary>
        static bool RetrieveVideoCallDetails(string callID)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);
            var result = new UpdoxVideoCallAction(dc).RetrieveCallDetails(callID);
            if (result?.successful == true)
            {
                PatientTeleHealth teleHealth;
                int patientID;

                teleHealth = result.CreatePatientTeleHealth(dc, callID, out patientID);
                if (teleHealth != null && patientID > 0)
                    PatientTeleHealthMgr.Instance.SaveOrUpdate(dc, teleHealth, patientID);

                return true;
            }

            return false;
        }

        static bool RetrieveVideoCallSummaryAttachment(string callID)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);
            // Fetches only the attachment IDs already stored for the call, and only those that
            // have an existing attachment record; blank IDs are skipped.
            var attachmentIDs = PatientTeleHealthMgr.GetUpdoxAttachmentIDs(dc, callID);

            var success = true;
            var action = new UpdoxVideoCallAction(dc);
            foreach (var attachmentID in attachmentIDs.Where(x => !x.IsBlank()))
            {
                var teleHealthAttachment = PatientTeleHealthMgr.GetTeleHealthAttachment(dc, attachmentID);
                if (teleHealthAttachment != null)
                {
                    var result = action.RetrieveCallSummaryAttachment(callID, attachmentID);
                    if (result?.successful == true)
                    {
                        result.Assign(teleHealthAttachment);
                        // Changes are submitted for each attachment, so earlier ones stay saved if
                        // a later one fails. The method returns false if any fetch failed, and
                        // true when there was nothing to fetch.
                        dc.SubmitChanges();
                    }
                    else
                    {
                        success = false;
                    }
                }
            }

            return success;
        }

        void UpdateWebhookVideoCallsConsumed(string serviceUrl, string type, string callID)
        {
        }

        static VideoCallServiceResponse ConnectToWebhookService(string serviceUrl, string method, VideoCallServiceRequestBase request, AccountInfo account)
        {
            request.accountID = account.AccountID;
            request.userID = account.UserID;

            // Spaces, slashes and backslashes are trimmed from both ends of the URL before
            // "/api/VideoCall/" and the method name are appended. A configured URL with a trailing
            // slash therefore does not produce a double slash.
            var url = serviceUrl.Trim(' ', '/', '\\') + "/api/VideoCall/" + method;
            var json = new JavaScriptSerializer().Serialize(request);
            var responseString = L.Get<IHttpHelper>().GetResponse(url, json);

            VideoCallServiceResponse result = Deserialize<VideoCallServiceResponse>(responseString);

            var dc = L.Get<IDataContextWrapperFactory>().Create(true);
            // The log entry is written through a new data context, with the password masked in the
            // request JSON.
            UpdoxRequestLogDAO.Add(dc, url, MaskRequestJsonPassword(json), responseString, true);

            return result;
        }

        AccountInfo GetAccountInfo(UpdoxActionFromSystem action)
        {
            var account = new AccountInfo
            {
                AccountID = action.AccountID,
                UserID = action.UserID
            };
            return account;
        }

    }
}
