namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    /// <summary>
    /// used to register web hook
    /// </summary>
    public class WebhookSaveRequest : UpdoxRequest
    {
        //id of the event for the registered webhook
        public string eventId { get; set; }
        
        //url for web hook
        public string url { get; set; }
        
        //whether active or not
        public bool active { get; set; }
    }
}
