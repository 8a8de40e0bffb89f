/*
 * Response holding the numeric faxId, the same long key FaxStatusGetRequest carries.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class FaxOemSendResponse : UpdoxResponse
    {
        public long faxId { get; set; }
    }
}
