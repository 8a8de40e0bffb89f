/*
 * History command that writes a patient's data as a grid into the given rich edit control,
 * selecting the patient by integer ID.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp.Editors.Controls;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface INoteHistoryCommand
    {
        void InsertDataGridToNote(RichEditControl richEdit, int patientID);
    }
}
