/*
 * Creates note-editor helpers: quick-word hyperlinks, image editor controllers and history
 * commands. One hyperlink overload starts from a QuickWordType, and the other starts from a type
 * string plus an existing Hyperlink in the document.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;


using MelriRel.DataAccess;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using MelriRel.BussinessManager.PatientNotes.DocumentModel;
using MelriRel.DataAccess.Enums;

using WinApp.Editors.Controls;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface INoteFactory
    {
        QuickWordHyperlinkBase CreateQuickWordHyperlink(QuickWordType type, RichEditControl richEdit);

        QuickWordHyperlinkBase CreateQuickWordHyperlink(string type, RichEditControl richEdit, Hyperlink hyperlink);

        IImageEditorController CreateImageEditorController(BaseRichEditControl richEdit);

        INoteHistoryCommand CreateHistoryCommand(NoteRichEditCommandID commandID);
    }
}
