using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    //the webhook failure api defines the return entity as the following
    public class WebHookRetryResponse : UpdoxResponse
    {
        /// <summary>
        /// Keys and value types come straight from the JSON response, so callers must check both
        /// before casting.
        /// </summary>
        public Dictionary<string, object> validity { get; set; }    //whether success or failure number
    }
}
