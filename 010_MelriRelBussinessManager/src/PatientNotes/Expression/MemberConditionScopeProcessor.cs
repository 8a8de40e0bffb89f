/*
 * Resolves fields in the FamilyHistoryCondition group: it finds the family member at _memberIndex,
 * then picks the condition at position _rowID among that member's non-deleted conditions, newest
 * modification first. It returns null when the member or the condition is missing.
 */
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using FieldIDs = MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class MemberConditionScopeProcessor : ScopeEntityProcessor
    {
        /// <summary>
        /// Selects the family member, while the base _rowID selects the condition within that
        /// member.
        /// </summary>
        private readonly int _memberIndex;

        public MemberConditionScopeProcessor(UpdateGuideDocumentVisitor visitor, int rowID, int memerIndex)
            : base(visitor, FieldIDs.FieldGroupID.FamilyHistoryCondition, rowID)
        {
            _memberIndex = memerIndex;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            var familyMember = PatientFamilyMemberMgr.GetFamilyMember(_patient, _memberIndex);
            if (familyMember == null)
            {
                return null;
            }

            // Example: three non-deleted conditions modified on days 1, 3 and 2 sort as 3, 2, 1. A
            // _rowID of 1 returns the day-2 condition, and a _rowID of 3 or more returns null.
            return familyMember.PatientFamilyMemberConditions
                .Where(x => !x.IsDeleted)
                .OrderByDescending(x => x.ModifiedDate)
                .Skip(_rowID)
                .FirstOrDefault();
        }
    }
}
