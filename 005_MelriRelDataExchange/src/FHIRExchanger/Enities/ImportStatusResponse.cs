/*
 * Maps the JSON returned by MeldRxAction.GetImportStatus for a background import job. It has the
 * same job fields as ImportResponse, plus per-file Results and job-level ErrorMessages.
 */
using System;

using System.Collections.Generic;

using MelriRel.DataExchange.FHIRExchanger.Enities;

using Newtonsoft.Json;

namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class ImportStatusResponse : MeldRxResponse
    {
        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("isPatientOnly")]
        public string IsPatientOnly { get; set; }

        [JsonProperty("importFileType")]
        public string ImportFileType { get; set; }

        [JsonProperty("importParserType")]
        public string ImportParserType { get; set; }

        [JsonProperty("generateUniqueIds")]
        public bool GenerateUniqueIds { get; set; }

        /// <summary>
        /// Nullable dates stay null when the JSON value is null or absent, for example CompletedOn
        /// before the job finishes.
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

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// An absent percentage deserializes to 0.
        /// </summary>
        [JsonProperty("percentageComplete")]
        public int PercentageComplete { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// One ResultResponse per imported file; the list is null if the JSON omits "results".
        /// </summary>
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }

        /// <summary>
        /// Job-level messages, separate from the per-file ErrorMessages on each result.
        /// </summary>
        [JsonProperty("errorMessages")]
        public List<string> ErrorMessages { get; set; }
    }
}
