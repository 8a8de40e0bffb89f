/*
 * Extends the base video-call request with a list of call IDs and tightens validation so that at
 * least one ID is required.
 */
using System.Collections.Generic;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class ConsumeVideoCallServiceRequest : VideoCallServiceRequestBase
    {
        public IList<string> callIds { get; set; } = new List<string>();

        public override bool IsValid()
        {
            if (!base.IsValid())
            {
                return false;
            }

            // A null or empty list fails even when accountID and type pass the base check; the
            // initializer's empty list can be replaced with null through the setter.
            return callIds != null && callIds.Count > 0;
        }
    }
}
