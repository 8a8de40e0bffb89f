/*
 * Marks one message read or unread through the read flag, also carrying an IP address, a timeout
 * and a free-form metadata string.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageMarkRequest : UpdoxRequest
    {
        public string ipAddress { get; set; }
        public int timeout { get; set; }
        public string metadata { get; set; }
        public long messageId { get; set; }
        public bool read { get; set; }
    }
}
