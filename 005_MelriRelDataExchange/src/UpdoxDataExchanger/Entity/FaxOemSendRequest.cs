/*
 * Fax send request holding recipient and sender names and fax numbers, a subject, a file name with
 * its content as a single string, a callback URL and a busy-attempt count that stays 0 unless set.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class FaxOemSendRequest : UpdoxRequest
    {
        public string toName { get; set; }
        public string toSubject { get; set; }
        public string toFaxNumber { get; set; }
        public string fromName { get; set; }
        public string fromFaxNumber { get; set; }
        public string fileName { get; set; }
        public string faxContent { get; set; }
        public string callbackUrl { get; set; }
        public int busyAttempts { get; set; }
    }
}
