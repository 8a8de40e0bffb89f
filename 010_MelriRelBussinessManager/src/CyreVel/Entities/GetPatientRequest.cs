/*
 * Request body for api/patient/getPatient, serialized with null values left out.
 */
using Newtonsoft.Json;

namespace MelriRel.BussinessManager.CyreVel.Entities
{
    public class GetPatientRequest
    {
        [JsonProperty("patientId")] public string PatientId {get;set;}
        
    }
}
