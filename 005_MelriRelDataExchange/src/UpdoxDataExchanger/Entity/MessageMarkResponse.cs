/*
 * Echoes back the messageId and its read state after a mark request.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageMarkResponse : UpdoxResponse
    {
        public long messageId { get; set; }
        public bool read { get; set; }
    }
}
