/*
 * Resolves the patient problem for the problem scope by passing the patient, the row ID and the
 * optional problem type to PatientProblemMgr.GetEntity; both values are fixed at construction, and
 * the rule context is not used.
 */
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    using Dictionaries;
    using DataAccess.Enums;
    using DataAccess.FieldIDs;
    using WinApp.Objects;

    public class ProblemScopeEntityProcessor : ScopeEntityProcessor
    {
        private readonly ProblemTypes? _problemType;
        
        public ProblemScopeEntityProcessor(UpdateGuideDocumentVisitor visitor, int rowID, ProblemTypes? problemType)
            : base(visitor, FieldGroupID.Problem, rowID)
        {
            _problemType = problemType;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            return PatientProblemMgr.GetEntity(_patient, _rowID, _problemType);
        }
    }
}
