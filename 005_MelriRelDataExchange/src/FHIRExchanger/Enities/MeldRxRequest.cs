/*
 * Base types for MeldRx request and response bodies; each subclass inherits the partner,
 * organization and TIN constants on MeldRxBase.
 */
namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class MeldRxBase
    {
        public const string PartnerName = "Sample Partner Group";
        public const string Organization = "Sample Partner Group";
        public const string OrganizationTIN = "000000000";
    }
    public class MeldRxRequest: MeldRxBase
    {
      
    }

    public class MeldRxResponse : MeldRxBase
    {

    }
}
