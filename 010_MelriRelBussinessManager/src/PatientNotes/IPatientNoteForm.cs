/*
 * Note form that also exposes the PatientNote it edits.
 */
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Forms;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface IPatientNoteForm : INoteForm, IShortcutSaveAndCloseForm
    {
        PatientNote PatientNote { get; }
    }
}
