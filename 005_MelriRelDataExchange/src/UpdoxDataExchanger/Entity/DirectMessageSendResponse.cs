/*
 * Send result split into per-recipient MessageResult entries and InvalidAddressResult entries for
 * rejected addresses.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class DirectMessageSendResponse : UpdoxResponse
    {
        public MessageResult[] messages { get; set; }
        public InvalidAddressResult[] invalidAddresses { get; set; }
    }
}
