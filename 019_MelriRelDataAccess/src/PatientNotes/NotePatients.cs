// The patient a note or letter is written for: a data context with its patient, or no patient at all.
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.BizEntities
{
    // A letter written for no patient: fields read from it stay empty and nothing is saved for it.
    public class NullNoteLetterPatient : Patient
    {
    }
}

namespace MelriRel.DataAccess.PatientNotes
{
    public class DcPatient
    {
        public DcPatient(IDataContextWrapper dc, Patient patient)
        {
            Dc = dc;
            Patient = patient;
        }

        public IDataContextWrapper Dc { get; }

        public Patient Patient { get; }
    }
}

namespace MelriRel.DataAccess.PatientNotes.DocumentModel
{
    public static class NoteMacroHelper
    {
        // An assignment to a keyboard quick word ({Keyboard...: value}) names no field: the user types its value.
        public static bool IsKeyboardAssignmentField(string fieldName)
        {
            return fieldName != null && fieldName.Trim().StartsWith("Keyboard", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
