// A quick word of a note (<Tab>, Req text...): a hyperlink whose address carries its type.
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

namespace MelriRel.BussinessManager.PatientNotes.DocumentModel
{
    public abstract class QuickWordHyperlinkBase : HyperlinkBase
    {
        protected QuickWordHyperlinkBase(RichEditControl richEdit, Hyperlink hyperlink)
            : base(richEdit, hyperlink)
        {
        }

        public override string GetUriString()
        {
            return "?" + BuildTypeQueryString();
        }
    }
}
