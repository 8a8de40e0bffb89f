/*
 * Sends one file to a patient through the portal, with the same patient identity fields as
 * PortalSendMessageRequest plus flags to create the patient or portal and to send a message or
 * notification. The file travels as a single string alongside its name and MIME type, rather than
 * as an UpdoxAttachmentFile array.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalSendRecordRequest : UpdoxRequest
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
        public string fileName { get; set; }
        public string file { get; set; }
        public string fileMimeType { get; set; }
        public bool createPortalWhenNecessary { get; set; }
        public bool sendPortalMessage { get; set; }
        public bool sendPortalNotification { get; set; }
    }
}
