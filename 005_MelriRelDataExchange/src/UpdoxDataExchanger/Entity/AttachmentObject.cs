// A file attached to an Updox message: its name, MIME type and base64 content.
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class AttachmentObject
    {
        public string fileName { get; set; }
        public string mimeType { get; set; }
        public string content { get; set; }
    }
}
