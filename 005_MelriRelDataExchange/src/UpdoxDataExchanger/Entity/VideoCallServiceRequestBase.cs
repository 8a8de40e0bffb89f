/*
 * Shared fields and validation for video-call service requests, which carry account and user IDs
 * rather than UpdoxRequest's auth; type starts as "closed".
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class VideoCallServiceRequestBase
    {
        public const string DATE_FORMAT_TIMEZONE = "yyyy-MM-dd HH:mm:ss.fffzzz";
        public string accountID { get; set; }
        public string userID { get; set; }

        public string type { get; set; } = "closed";

        public virtual bool IsValid()
        {
            // Valid only with a non-blank accountID and a type of exactly "closed" or
            // "summarysubmitted"; userID is not checked.
            return !string.IsNullOrWhiteSpace(accountID) && (type == "closed" || type == "summarysubmitted");
        }
    }
}
