/*
 * Picks the patient medication for a field in the medication scope: non-deleted medications, only
 * those of the given type when one is set, ordered newest first by CreatedDate, with the row ID as
 * a zero-based offset. Row ID 1 gives the second newest; an offset past the end gives null.
 */
using System.Linq;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using WinApp.Objects;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class PatientMedicationScopeEntityProcessor : ScopeEntityProcessor
    {
        private readonly PatientMedicationTypes? _type;

        public PatientMedicationScopeEntityProcessor(UpdateGuideDocumentVisitor visitor, int rowID, PatientMedicationTypes? type)
            : base(visitor, FieldGroupID.PatientMedication, rowID)
        {
            _type = type;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            if (_type.HasValue)
                return _patient.PatientMedications.Where(x => x.TypeID == (int)_type.Value && !x.IsDeleted).OrderByDescending(v => v.CreatedDate).Skip(_rowID).FirstOrDefault();

            return _patient.PatientMedications.Where(x => !x.IsDeleted).OrderByDescending(v => v.CreatedDate).Skip(_rowID).FirstOrDefault();
        }
    }
}
