/*
 * Asks for one attachment of a video call, identified by callId and attachmentId strings.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class RetrieveCallSummaryAttachmentRequest : UpdoxRequest
    {
        public string callId { get; set; }
        public string attachmentId { get; set; }
    }
}
