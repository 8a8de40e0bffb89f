/*
 * Message fetch filters with dateSince as a DateTime; MessageFetchForAccountRequest holds the same
 * filters with the date as a string.
 */
using System;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxMessageFetch
    {
        public DateTime dateSince { get; set; }
        public long messageIdSince { get; set; }
        public bool countUnreadOnly { get; set; }
        public string location { get; set; }
        public bool showSharedItems { get; set; }
    }
}
