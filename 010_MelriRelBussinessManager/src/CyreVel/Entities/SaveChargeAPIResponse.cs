/*
 * Reply to the save-charge call, in which responseMsg is a plain string rather than an object.
 */
using Newtonsoft.Json;

namespace MelriRel.BussinessManager.CyreVel.Entities
{
    public class SaveChargeAPIResponse : RootResponseBase<string>
    {
        [JsonProperty("accountNum")] public string AccountNum {get;set;}
        [JsonProperty("transactionId")] public string TransactionId {get;set;}
        
    }
}
