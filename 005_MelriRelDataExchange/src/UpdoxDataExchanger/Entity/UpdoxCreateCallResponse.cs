/*
 * Create-call reply with the callId, a host URL and a list of invite results.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxCreateCallResponse : UpdoxResponse
    {
        public string callId { get; set; }

        public string hostUrl { get; set; }

        public List<CreateVideoCallResponseParticipantInvite> invites { get; set; }
    }

    /// <summary>
    /// Invite outcome keyed by participantId, with its delivery method, a success flag and the
    /// invite URL.
    /// </summary>
    public class CreateVideoCallResponseParticipantInvite
    {
        public string participantId { get; set; }

        public string deliveryMethod { get; set; }

        public bool successful { get; set; }

        public string inviteUrl { get; set; }
    }
}
