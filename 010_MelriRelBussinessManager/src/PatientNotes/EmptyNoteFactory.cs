/*
 * Provides a do-nothing INoteFactory through one shared instance, and every creation method
 * returns null. Callers therefore have to handle a null result, as HistoryAllTodayRange does
 * before running a history command.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.PatientNotes.DocumentModel;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp.Editors.Controls;

namespace MelriRel.BussinessManager.PatientNotes
{
    public class EmptyNoteFactory : INoteFactory
    {
        public static EmptyNoteFactory Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain this factory.
        /// </summary>
        private EmptyNoteFactory()
        {
        }

        /// <summary>
        /// Created once during type initialization, and the same object is returned on every
        /// Instance read.
        /// </summary>
        private static readonly EmptyNoteFactory _instance = new EmptyNoteFactory();

        public QuickWordHyperlinkBase CreateQuickWordHyperlink(QuickWordType type, RichEditControl richEdit)
        {
            return null;
        }

        public QuickWordHyperlinkBase CreateQuickWordHyperlink(string type, RichEditControl richEdit, Hyperlink hyperlink)
        {
            return null;
        }

        public IImageEditorController CreateImageEditorController(BaseRichEditControl richEdit)
        {
            return null;
        }

        public INoteHistoryCommand CreateHistoryCommand(NoteRichEditCommandID commandID)
        {
            return null;
        }
    }
}
