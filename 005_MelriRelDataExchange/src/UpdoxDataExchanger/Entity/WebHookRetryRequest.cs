using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    //the webhook failure api defines the request entity as the following
    public class WebHookRetryRequest : UpdoxRequest
    {
        //id of webhook failures we want to retry
        public List<long> failures { get; set; }    
    }
}
