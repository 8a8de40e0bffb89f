/*
 * Note editor form that exposes its patient, its rich edit control and whether it holds a patient
 * note.
 */
using DevExpress.XtraRichEdit;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Forms;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface INoteForm : IShortcutSaveAndCloseForm
    {
        Patient Patient { get; }

        bool IsPatientNote { get; }

        RichEditControl RichEdit { get; }
    }
}
