namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    //the webhook failure api defines the request entity as the following
    public class WebhookFailuresGetRequest : UpdoxRequest
    {
        /// <summary>
        /// start and count page through failures; use moreResultsAvailable in the response to
        /// decide whether to request the next page.
        /// </summary>
        public int start { get; set; }
        public int count { get; set; }
        public string fromDate { get; set; }
        public string toDate { get; set; }

    }
}
