/*
 * One entry of PortalAccountInfoUpdateRequest.insuranceList; every field, including the holder's
 * date of birth and the copay amount, is a string.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PatientInsuranceLimited
    {
        public string type { get; set; }
        public string companyName { get; set; }
        public string companyPhoneNumber { get; set; }
        public string policyHolderName { get; set; }
        public string policyHolderDob { get; set; }
        public string policyHolderRelation { get; set; }
        public string policyGroupId { get; set; }
        public string policyId { get; set; }
        public string policyCopayAmount { get; set; }    
    }
}
