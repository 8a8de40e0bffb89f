/*
 * Scope processor for the embedded-system field group, built with row 0; GetEntity always returns
 * null, so no entity is resolved for fields in this scope.
 */
using MelriRel.DataAccess.FieldIDs;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class EmbededSystemScopeEntityProcessor : ScopeEntityProcessor
    {
        public EmbededSystemScopeEntityProcessor(UpdateGuideDocumentVisitor visitor)
            : base(visitor, FieldGroupID.EmbededSystem, 0)
        {
        }

        #region Overrides of ScopeEntityProcessor

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            // not used for this scope.
            return null;
        }

        #endregion
    }
}
