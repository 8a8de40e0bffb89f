/*
 * Asks for an account's messages filtered by a date given as a string, a starting message ID,
 * unread-only counting, location, shared items and message types; UpdoxMessageFetch holds the same
 * filters with a DateTime date.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageFetchForAccountRequest : UpdoxRequest
    {
        public string dateSince { get; set; }
        public long messageIdSince { get; set; }
        public bool countUnreadOnly { get; set; }
        public string location { get; set; }
        public bool showSharedItems { get; set; }
        public List<string> messageTypes { get; set; }
    }
}
