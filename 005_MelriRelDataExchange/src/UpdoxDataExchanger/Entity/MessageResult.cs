/*
 * Per-recipient outcome of a direct message send: recipient, resolved name and address, assigned
 * messageId, a success flag and a reason string.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageResult
    {
        public string recipient { get; set; }
        public string name { get; set; }
        public string directAddress { get; set; }
        public long messageId { get; set; }
        public bool success { get; set; }
        public string reason { get; set; }
    }
}
