/*
 * One per-file entry in ImportStatusResponse.Results, giving the file, the patient and document
 * reference created, and whether that file succeeded.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class ResultResponse
    {
        [JsonProperty("importFileType")]
        public string ImportFileType { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("patientId")]
        public string PatientId { get; set; }

        [JsonProperty("documentReferenceId")]
        public string DocumentReferenceId { get; set; }

        /// <summary>
        /// Per-file outcome; a job can hold both successful and failed entries.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("errorMessages")]
        public List<string> ErrorMessages { get; set; }

        /// <summary>
        /// Typed as object, so any JSON shape here deserializes without error.
        /// </summary>
        [JsonProperty("downloadUrl")]
        public object DownloadUrl { get; set; }
    }
}
