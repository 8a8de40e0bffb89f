/*
 * Fetches one message by messageId, with an includeLoA flag as DirectAddressValidateRequest also
 * has.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageRetrieveRequest : UpdoxRequest
    {
        public long messageId { get; set; }
        public bool includeLoA { get; set; }
    }
}
