/*
 * Plain property bag for an emergency contact's name, home, cell and work numbers with a work
 * extension, and email, nested in PortalAccountInfoUpdateRequest.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class EmergencyContactLimited
    {
        public string name { get; set; }
        public string homeNbr { get; set; }
        public string cellNbr { get; set; }
        public string workNbr { get; set; }
        public string workNbrExt { get; set; }
        public string email { get; set; }
    }
}
