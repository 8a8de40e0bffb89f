/*
 * Describes the JSON replies of the remote API. RootResponseBase holds the success flag, response
 * code, error fields and a typed responseMsg; the get-patient reply adds the account number and
 * transaction ID and nests the patient under responseMsg.patient.
 */
using Newtonsoft.Json;

namespace MelriRel.BussinessManager.CyreVel.Entities
{
    public class RootResponseBase<TMsg> where TMsg : class
    {
        [JsonProperty("success")] public bool Success {get;set;}
        [JsonProperty("responseCode")] public string ResponseCode {get;set;}
        [JsonProperty("error")] public string Error {get;set;}
        [JsonProperty("error_description")] public string ErrorDescription {get;set;}
        [JsonProperty("responseMsg")] public TMsg ResponseMsg {get;set;}
    }
    public class GetPatientRootResponse : RootResponseBase<GetPatientResponseMsg>
    {
        [JsonProperty("accountNum")] public string AccountNum {get;set;}
        [JsonProperty("transactionId")] public string TransactionId {get;set;}
        
        
    }

    public class GetPatientResponseMsg
    {
        [JsonProperty("patient")] public SlimPatientResponse Patient {get;set;}
        
        [JsonProperty("error")] public string Error {get;set;}
    }

    public class SlimPatientResponse
    {
        [JsonProperty("PCREF")] public string PCREF {get;set;}
        /// <summary>
        /// The JSON "patientId" field lands in PsInternalPatientId, not in a property named
        /// PatientId.
        /// </summary>
        [JsonProperty("patientId")] public string PsInternalPatientId {get;set;}
        [JsonProperty("MRN")] public string MRN { get; set; }
    }
}
