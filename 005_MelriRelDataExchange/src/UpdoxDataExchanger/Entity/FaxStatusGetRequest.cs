/*
 * Asks for the status of one fax, identified by a long faxId as FaxOemSendResponse returns.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class FaxStatusGetRequest : UpdoxRequest
    {
        public long faxId { get; set; }
    }
}
