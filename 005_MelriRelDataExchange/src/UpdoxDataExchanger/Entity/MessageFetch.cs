/*
 * One fetch group: a message count, the list of long message IDs, and a userId string.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageFetch
    {
        public int messageCount { get; set; }
        public List<long> messageList { get; set; }
        public string userId { get; set; }
    }
}
