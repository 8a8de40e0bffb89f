/*
 * Same shape as PortalSendMessageResponse: untyped results, the recipient and an actionId.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class PortalSendRecordResponse : UpdoxResponse
    {
        public object results { get; set; }
        public string recipient { get; set; }
        public long actionId { get; set; }
    }
}
