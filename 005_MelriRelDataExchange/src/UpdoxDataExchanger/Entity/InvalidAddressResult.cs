/*
 * One rejected recipient in DirectMessageSendResponse, with its address and the reason given.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class InvalidAddressResult
    {
        public string recipient { get; set; }
        public string directAddress { get; set; }
        public string reason { get; set; }
    }
}
