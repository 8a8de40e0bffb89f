/*
 * Asks about one video call by its callId string.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxVideoCallRequest : UpdoxRequest
    {
        public string callId { get; set; }
    }
}
