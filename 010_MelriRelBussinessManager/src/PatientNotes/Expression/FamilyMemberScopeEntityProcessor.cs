/*
 * Resolves fields in the FamilyHistory group to the patient's family member at the row given when
 * the processor is built; the rule context passed in is ignored.
 */
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using FieldIDs = MelriRel.DataAccess.FieldIDs;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class FamilyMemberScopeEntityProcessor : ScopeEntityProcessor
    {
        public FamilyMemberScopeEntityProcessor(UpdateGuideDocumentVisitor visitor, int rowID) 
            : base(visitor, FieldIDs.FieldGroupID.FamilyHistory, rowID)
        {
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            // _patient and _rowID come from the base processor.
            return PatientFamilyMemberMgr.GetFamilyMember(_patient, _rowID);
        }
    }
}
