/*
 * Reply to an address check: it echoes the recipient and reports the resolved name and address,
 * whether the address is valid, whether vetting is required, and a reason.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class DirectAddressValidateResponse : UpdoxResponse
    {
        public string recipient { get; set; }
        public string name { get; set; }
        public string directAddress { get; set; }
        public bool validDirectAddress { get; set; }
        public bool vettingRequired { get; set; }
        public string reason { get; set; }
    }
}
