/*
 * Call-listing response that starts with an OK code and an empty calls list.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class VideoCallServiceResponse : VideoCallServiceResponseBase
    {
        public IList<VideoCallServiceViewModel> calls { get; set; } = new List<VideoCallServiceViewModel>();

        public VideoCallServiceResponse()
        {
            responseCode = RESPONSECODE_OK;
        }
    }

    /// <summary>
    /// One listed call: its ID, active participant count, account and user IDs, and a timestamp
    /// string.
    /// </summary>
    public class VideoCallServiceViewModel
    {
        public string callId { get; set; }
        public int activeParticipants { get; set; }
        public string accountId { get; set; }
        public string userId { get; set; }
        public string timestamp { get; set; }
    }
}
