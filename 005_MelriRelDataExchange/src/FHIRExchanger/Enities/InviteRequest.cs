/*
 * JSON body posted by MeldRxAction.InvitePatient to carry the patient code.
 */
using Newtonsoft.Json;

namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class InviteRequest    
    {
        [JsonProperty("accessiblePatientIdentifierSearchStr")]
        public string accessiblePatientIdentifierSearchStr { get; set; }
    }
}
