// Updox patient portal: sends a message to a patient's portal account.
using MelriRel.DataAccess;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public class UpdoxPortalAction : UpdoxActionFromSystem
    {
        public UpdoxPortalAction(IDataContextWrapper dc)
            : base(dc)
        {
        }

        public PortalSendMessageResponse PortalSendMessage(PortalSendMessageRequest request)
        {
            return ConnectToUpdox<PortalSendMessageResponse>("PortalSendMessage", request);
        }
    }
}
