/*
 * Sends a portal message to one recipient, identifying the patient by ID, chart number and
 * demographics, with a createPatientWhenNecessary flag, a notify timeout and a notification flag.
 * Attachments use UpdoxAttachmentFile as in DirectMessageSendRequest. PortalSendRecordRequest
 * repeats these patient fields but carries one file instead of an attachment array.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalSendMessageRequest : UpdoxRequest
    {
        public string recipient { get; set; }
        public string patientId { get; set; }
        public string patientFirstName { get; set; }
        public string patientMiddleName { get; set; }
        public string patientLastName { get; set; }
        public string patientEmail { get; set; }
        public string patientDob { get; set; }
        public string patientGender { get; set; }
        public string patientChartNumber { get; set; }
        public bool createPatientWhenNecessary { get; set; }
        public string subject { get; set; }
        public string message { get; set; }
        public int notifyTimeout { get; set; }
        public bool sendPortalNotification { get; set; }
        public UpdoxAttachmentFile[] attachments { get; set; }
    }
}
