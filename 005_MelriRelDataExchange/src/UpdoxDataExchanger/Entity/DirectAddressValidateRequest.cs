/*
 * Request carrying one recipient to check plus an includeLoA flag, with auth inherited from
 * UpdoxRequest.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class DirectAddressValidateRequest : UpdoxRequest
    {
        public string recipient { get; set; }
        public bool includeLoA { get; set; }
    }
}
