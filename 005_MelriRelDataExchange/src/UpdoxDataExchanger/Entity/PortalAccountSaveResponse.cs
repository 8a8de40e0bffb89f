/*
 * Result of saving a portal account: the patientId, an action string, the portal address, and
 * login credentials with a verify code.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalAccountSaveResponse : UpdoxResponse
    {
        public string patientId { get; set; }
        public string action { get; set; }
        public string portalAddress { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string verifyCode { get; set; }
    }
}
