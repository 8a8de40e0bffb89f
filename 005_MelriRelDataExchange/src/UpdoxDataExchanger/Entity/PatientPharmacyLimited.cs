/*
 * Plain property bag for a patient's pharmacy: name, phone and fax numbers, and a two-line address
 * with city, state and ZIP, all as strings.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PatientPharmacyLimited
    {
        public string pharmName { get; set; }
        public string pharmPhoneNbr { get; set; }
        public string pharmFaxNbr { get; set; }
        public string pharmAddress1 { get; set; }
        public string pharmAddress2 { get; set; }
        public string pharmCity { get; set; }
        public string pharmState { get; set; }
        public string pharmZip { get; set; }
    }
}
