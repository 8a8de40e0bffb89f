/*
 * Maps the top-level fields of the Patient query reply returned by MeldRxAction.GetPatients:
 * resource type, type and total.
 */
using Newtonsoft.Json;


namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class PatientsResponse : MeldRxResponse
    {
        [JsonProperty("resourceType")]
        public string ResourceType { get; set; }

        [JsonProperty("type")]
        public string type { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }


    }

}
