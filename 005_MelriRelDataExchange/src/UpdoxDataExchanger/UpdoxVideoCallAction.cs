// Updox video calls: a call's details and the attachments of its summary.
using MelriRel.DataAccess;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    /// <summary>
    /// Video call lookups through the inherited ConnectToUpdox; each method sends the call ID, plus
    /// the attachment ID for a summary attachment, and returns the typed response as it is.
    /// </summary>
    public class UpdoxVideoCallAction : UpdoxActionFromSystem
    {
        public UpdoxVideoCallAction(IDataContextWrapper dc)
            : base(dc)
        {
        }

        public UpdoxVideoCallResponse RetrieveCallDetails(string callID)
        {
            return ConnectToUpdox<UpdoxVideoCallResponse>("RetrieveCallDetails", new UpdoxVideoCallRequest { callId = callID });
        }

        public RetrieveCallSummaryAttachmentResponse RetrieveCallSummaryAttachment(string callID, string attachmentID)
        {
            // The attachment is identified by both the call ID and the attachment ID.
            return ConnectToUpdox<RetrieveCallSummaryAttachmentResponse>("RetrieveCallSummaryAttachment", new RetrieveCallSummaryAttachmentRequest { callId = callID, attachmentId = attachmentID });
        }
    }
}
