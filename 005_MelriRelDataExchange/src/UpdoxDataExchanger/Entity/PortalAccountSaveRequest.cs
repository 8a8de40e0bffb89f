// A patient's Updox portal account as it is created or saved: the demographic fields of the account.
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    /// <summary>
    /// Request for saving a patient's Updox portal account, adding the patient's fields to those of
    /// UpdoxRequest. Every value is a string, so dates and numbers must be formatted before they
    /// are set; FormatChineseDate, for one, turns a date into yyyy-MM-dd.
    /// </summary>
    public class PortalAccountSaveRequest : UpdoxRequest
    {
        public string patientId { get; set; }
        public string patientFirstName { get; set; }
        public string patientMiddleName { get; set; }
        public string patientLastName { get; set; }
        public string patientEmail { get; set; }
        /// <summary>
        /// Date of birth as text; no format is enforced here.
        /// </summary>
        public string patientDob { get; set; }
        public string patientGender { get; set; }
        public string password { get; set; }
        public string patientChartNumber { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string homeNbr { get; set; }
        public string cellNbr { get; set; }
        public string faxNbr { get; set; }
        public string maritalStatus { get; set; }
        public string prefProviderName { get; set; }
        public string location { get; set; }
    }
}
