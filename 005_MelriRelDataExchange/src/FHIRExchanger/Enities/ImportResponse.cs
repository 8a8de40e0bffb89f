/*
 * Maps the JSON job record returned by MeldRxAction.Import after a C-CDA file is posted.
 * Newtonsoft.Json property names bind each field.
 */
using Newtonsoft.Json;
using System;

namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class ImportResponse : MeldRxRequest
    {
        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// Kept as a string here, although Import sends patientOnly as a boolean form value.
        /// </summary>
        [JsonProperty("isPatientOnly")]
        public string IsPatientOnly { get; set; }

        [JsonProperty("importFileType")]
        public string ImportFileType { get; set; }

        [JsonProperty("importParserType")]
        public string ImportParserType { get; set; }

        [JsonProperty("generateUniqueIds")]
        public bool GenerateUniqueIds { get; set; }

        /// <summary>
        /// Nullable, so absent or null JSON dates stay null instead of becoming DateTime.MinValue.
        /// </summary>
        [JsonProperty("createdOn")]
        public DateTime? CreatedOn { get; set; }

        [JsonProperty("modifiedOn")]
        public DateTime? ModifiedOn { get; set; }

        [JsonProperty("completedOn")]
        public DateTime? CompletedOn { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("fhirServerId")]
        public string FhirServerId { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        /// <summary>
        /// The lower-case property names bind through JsonProperty, the same as the others.
        /// </summary>
        [JsonProperty("message")]
        public string message { get; set; }

        /// <summary>
        /// An absent value deserializes to 0.
        /// </summary>
        [JsonProperty("percentageComplete")]
        public int percentageComplete { get; set; }

        [JsonProperty("title")]
        public string title { get; set; }

        [JsonProperty("description")]
        public string description { get; set; }
    }
}
