/*
 * Locally built direct message with recipients, subject, text and HTML bodies,
 * UpdoxMessageAttachment entries and a PortalAccountSaveRequest of patient demographics; unlike
 * DirectMessageSendRequest it uses lists rather than arrays.
 */
using System.Collections.Generic;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxDirectMessage
    {
        public List<string> to { get; set; }
        public string subject { get; set; }
        public string textMessage { get; set; }
        public string htmlMessage { get; set; }
        public List<UpdoxMessageAttachment> attachments { get; set; }
        public PortalAccountSaveRequest patientDemographics { get; set; }
    }
}
