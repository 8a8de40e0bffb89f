/*
 * Fetch result listing MessageFetch groups plus an overall countTotal; fetchList is null until
 * assigned.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class MessageFetchForAccountResponse : UpdoxResponse
    {
        public List<MessageFetch> fetchList { get; set; }
        public int countTotal { get; set; }
    }
}
