using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    //the webhook failure api defines the return entity as the following
    public class WebhookFailuresGetResponse : UpdoxResponse
    {
        /// <summary>
        /// True when the server holds more failures than this page returned, so the caller should
        /// ask again with a larger start.
        /// </summary>
        public bool moreResultsAvailable { get; set; }
        public List<long> failures { get; set; }
    }
}
