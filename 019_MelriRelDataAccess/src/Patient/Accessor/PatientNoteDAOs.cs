// Reads of a patient's notes and letters and of the saved versions of a note, and the audit of a note save.
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientNoteDAO
    {
        public static PatientNote GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientNote>(dc, id);
        }

        public static IList<PatientNote> GetList(IGetSequenceNumber dc, int patientID, bool isNote)
        {
            return dc.GetEntities<PatientNote>().Where(x => x.PatientID == patientID && x.IsNote == isNote && !x.IsDeleted)
                .OrderByDescending(x => x.CreatedDate).ToList();
        }

        // The audit of a note save: an insert for a new note, else an update (or a delete when the note is being deleted).
        public static MainAuditedTable CreateMainAuditedTable(PatientNote patientNote, bool isDeleting)
        {
            AuditAction action = patientNote.ID <= 0 ? AuditAction.Insert : (isDeleting ? AuditAction.Delete : AuditAction.Update);
            return MainAuditedTable.CreateInstance(patientNote, action);
        }
    }

    public partial class PatientNoteAuditDAO
    {
        public static IList<PatientNoteAudit> GetList(IGetSequenceNumber dc, int patientNoteID)
        {
            return dc.GetEntities<PatientNoteAudit>().Where(x => x.PatientNoteID == patientNoteID).OrderByDescending(x => x.CreatedDate).ToList();
        }
    }
}
