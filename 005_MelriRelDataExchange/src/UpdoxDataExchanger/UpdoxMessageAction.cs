// Updox direct messages of the practice: send, validate a direct address, fetch new messages, mark one read.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataControls.GeneralModuleHelpers;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    /// <summary>
    /// Each method names one Updox operation and its request; the inherited ConnectToUpdox sends it
    /// and returns the typed response.
    /// </summary>
    public class UpdoxMessageAction : UpdoxActionFromSystem
    {
        public UpdoxMessageAction(IDataContextWrapper dc)
            : base(dc)
        {
        }

        public DirectMessageSendResponse DirectMessageSend(DirectMessageSendRequest request)
        {
            return ConnectToUpdox<DirectMessageSendResponse>("DirectMessageSend", request);
        }

        public bool IsDirectAddressValidate(string directEmail)
        {
            // A blank address is rejected without calling Updox.
            if (string.IsNullOrWhiteSpace(directEmail)) return false;
            var response = ConnectToUpdox<DirectAddressValidateResponse>("DirectAddressValidate", new DirectAddressValidateRequest { recipient = directEmail });
            // Valid only when a response came back, the call succeeded and Updox judged the
            // address a direct address; a null response counts as invalid.
            return response != null && response.successful && response.validDirectAddress;
        }

        // The account's messages since the date (all when null), each retrieved in full.
        public List<UpdoxSimpleMessage> MessageFetch(DateTime? dateSince)
        {
            // Sent as yyyy-MM-dd HH:mm:ss text on a 24-hour clock; a null date leaves dateSince
            // null.
            var request = new MessageFetchForAccountRequest { dateSince = dateSince?.ToString("yyyy-MM-dd HH:mm:ss") };
            var response = ConnectToUpdox<MessageFetchForAccountResponse>("MessageFetchForAccount", request);
            var result = new List<UpdoxSimpleMessage>();
            // A failed or empty fetch returns an empty list, not null.
            if (response?.successful != true || response.fetchList == null) return result;
            // IDs are flattened from every fetch entry and de-duplicated, so a message in two
            // lists is retrieved once; entries without a list are skipped.
            foreach (var messageID in response.fetchList.Where(x => x?.messageList != null).SelectMany(x => x.messageList).Distinct())
            {
                var message = ConnectToUpdox<MessageRetrieveResponse>("MessageRetrieve", new MessageRetrieveRequest { messageId = messageID });
                // A message whose retrieval fails is left out silently; the others still come
                // back.
                if (message?.successful == true) result.Add(message.CreateUpdoxSimpleMessage(messageID));
            }
            return result;
        }

        public MessageMarkResponse MessageMark(long messageID, bool read)
        {
            return ConnectToUpdox<MessageMarkResponse>("MessageMark", new MessageMarkRequest { messageId = messageID, read = read });
        }
    }
}
