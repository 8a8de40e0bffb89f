using System.Collections.Generic;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    // A message fetched from Updox, shown in the message lists like a stored message: its type is Updox's ("fax", "message"),
    // its body and attachments are carried with it.
    public class UpdoxSimpleMessage : SimpleMessage
    {
        public new string MessageType { get; set; }
        public bool IsFax { get; set; }
        public string Content { get; set; }
        public long UpdoxMessageID { get; set; }
        public List<UpdoxMessageAttachment> UpdoxMessageAttachments { get; set; }
    }
}
