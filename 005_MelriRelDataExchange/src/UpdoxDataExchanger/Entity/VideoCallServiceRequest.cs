/*
 * Paged call-listing request with dateSince, page size and page index as strings and an
 * includesConsumed flag; its validation adds nothing to the base accountID and type check.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class VideoCallServiceRequest : VideoCallServiceRequestBase
    {
        public string dateSince { get; set; }
        public string pageSize { get; set; }
        public string pageIndex { get; set; }

        public bool includesConsumed { get; set; }
        
        public override bool IsValid()
        {
            if (!base.IsValid())
            {
                return false;
            }

            return true;
        }
    }
}
