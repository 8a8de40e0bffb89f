/*
 * Echoes the moved messageId and the newLocation string it now has.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageMoveResponse : UpdoxResponse
    {
        public long messageId { get; set; }
        public string newLocation { get; set; }
    }
}
