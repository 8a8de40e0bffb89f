namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    /// <summary>
    /// we use this as POST datas and want to parse it using a Newtonsoft.Json.JsonConvert API
    /// the json is like this: {"status":"success","events":[{"id":"submission_accepted","description":"Submission of eFax received message was successful."},{"id":"new_message","description":"Fax received, yet to be submitted for delivery."}, {"id":"new_thread","description":"New thread created."}],"requestId":"..."}
    /// </summary>
    public class WebHookEvent
    {
        /// <summary>
        /// Lower-case property names match the JSON keys exactly, so Newtonsoft.Json binds each
        /// event object without attributes.
        /// </summary>
        public string id { get; set; }
        public string description { get; set; }
    }
}
