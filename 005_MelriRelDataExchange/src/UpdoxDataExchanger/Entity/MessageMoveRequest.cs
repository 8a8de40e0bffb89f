/*
 * Moves one message, identified by messageId, to the given location string.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageMoveRequest : UpdoxRequest
    {
        public long messageId { get; set; }
        public string location { get; set; }
    }
}
