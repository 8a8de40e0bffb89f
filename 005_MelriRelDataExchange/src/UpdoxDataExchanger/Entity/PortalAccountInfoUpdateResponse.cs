/*
 * Adds nothing to UpdoxResponse; the outcome is read from the inherited status fields.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalAccountInfoUpdateResponse : UpdoxResponse
    {
    }
}
