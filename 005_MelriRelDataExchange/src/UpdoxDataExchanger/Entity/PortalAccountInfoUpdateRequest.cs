/*
 * Flat request that pushes a patient's portal account details in one call: identity and contact
 * fields, address, preferences, a nested pharmacy, emergency contact, insurance and care plan
 * entries, the next appointment, and balances. Every scalar except reminderMethodId is a string,
 * so dates, balances and IDs must be supplied as text. Its response type adds nothing to the base
 * status fields.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalAccountInfoUpdateRequest : UpdoxRequest
    {
        public string patientId { get; set; }
        public string patientFirstName { get; set; }
        public string patientMiddleName { get; set; }
        public string patientLastName { get; set; }
        public string suffix { get; set; }
        public string patientEmail { get; set; }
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
        public string workNbr { get; set; }
        public string workNbrExt { get; set; }
        /// <summary>
        /// The only integer field; it is 0 when not set.
        /// </summary>
        public int reminderMethodId { get; set; }
        public string maritalStatus { get; set; }
        public string prefProviderName { get; set; }
        public string language { get; set; }
        public string location { get; set; }
        public PatientPharmacyLimited pharmacy { get; set; }
        public EmergencyContactLimited emergencyContact { get; set; }
        /// <summary>
        /// Arrays rather than lists, and null until assigned.
        /// </summary>
        public PatientInsuranceLimited[] insuranceList { get; set; }
        public CarePlanLimited[] carePlans { get; set; }
        public AppointmentLimited nextAppointment { get; set; }
        /// <summary>
        /// Balances and their date are plain strings with no numeric checking here.
        /// </summary>
        public string patientAcctBal { get; set; }
        public string insuranceAcctBal { get; set; }
        public string accountBalDate { get; set; }
    }
}
