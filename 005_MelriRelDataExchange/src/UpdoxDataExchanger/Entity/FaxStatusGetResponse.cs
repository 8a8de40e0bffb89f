/*
 * Fax status reply with a status string and message, a delivery timestamp kept as text rather than
 * DateTime, and a page count.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class FaxStatusGetResponse : UpdoxResponse
    {
        public string faxStatus { get; set; }
        public string faxStatusMessage { get; set; }
        public string deliveryTimestamp { get; set; }
        public long pageCount { get; set; }
    }
}
