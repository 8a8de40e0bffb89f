/*
 * Request to create a video call, listing participants and call settings; both stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxCreateCallRequest : UpdoxRequest
    {
        public List<CreateVideoCallParticipant> participants { get; set; }

        public CreateVideoCallSettings settings { get; set; }
    }

    /// <summary>
    /// Two flags for the call: whether notes and screenshots are allowed.
    /// </summary>
    public class CreateVideoCallSettings
    {
        public bool allowNotes { get; set; }

        public bool allowScreenshots { get; set; }
    }

    /// <summary>
    /// One invitee: an id, a category, and how and where the invite is sent through deliveryMethod
    /// and deliveryValue.
    /// </summary>
    public class CreateVideoCallParticipant
    {
        public string id { get; set; }

        public string category { get; set; }

        public string deliveryMethod { get; set; }

        public string deliveryValue { get; set; }
    }
}
