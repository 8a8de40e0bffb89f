/*
 * Maps the JSON returned when MeldRxAction.InvitePatient creates an invite: its ID, code and URL.
 */
using Newtonsoft.Json;

namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class InviteResponse
    {
        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
