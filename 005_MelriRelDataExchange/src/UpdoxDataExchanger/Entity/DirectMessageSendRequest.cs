/*
 * Outgoing message request with an array of recipients, a subject, text and HTML bodies, and
 * attachments built as UpdoxAttachmentFile.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class DirectMessageSendRequest : UpdoxRequest
    {
        public string[] to { get; set; }
        public string subject { get; set; }
        public string textMessage { get; set; }
        public string htmlMessage { get; set; }
        public UpdoxAttachmentFile[] attachments { get; set; }
    }
}
