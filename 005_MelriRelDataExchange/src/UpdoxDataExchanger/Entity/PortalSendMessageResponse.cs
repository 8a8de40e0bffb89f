/*
 * Reply holding an untyped results object, the recipient and a numeric actionId; results keeps
 * whatever shape deserialization gives it.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalSendMessageResponse : UpdoxResponse
    {
        public object results { get; set; }
        public string recipient { get; set; }
        public long actionId { get; set; }
    }
}
