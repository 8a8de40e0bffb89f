namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    //the returned webhook information
    public class WebhookInfo
    {
        /// <summary>
        /// the unique id of the registered web hook
        /// </summary>
        public string eventId { get; set; }
        public string url { get; set; }

        public bool active { get; set; }
        /// <summary>
        /// Dates stay as raw strings such as "yyyy-MM-dd HH:mm:ss" from the sample response; parse
        /// them before comparing.
        /// </summary>
        public string added_date { get; set; }
        public string modified_date { get; set; }
    }

    //what returned should look like {"status":"success","webhook":{"eventId":"...","url":"...","active":true,"added_date":"2016-04-04 20:58:22","modified_date":"2016-04-04 20:58:22"},"requestId":"...","executionTime":0.647011}
    public class WebhookSaveResponse : UpdoxResponse
    {
        /// <summary>
        /// the webhook returned after saving
        /// </summary>
        public WebhookInfo webhook { get; set; }
    }
}
