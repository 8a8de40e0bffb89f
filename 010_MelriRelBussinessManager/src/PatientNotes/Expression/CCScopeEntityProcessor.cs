/*
 * Resolves chief-complaint fields during guide-document updates. It fetches the patient's chief
 * complaint for the configured row. When the nearest enclosing CC scope in the parse tree is an
 * IInsertCCScopeRuleContext, it also stores that complaint on the scope context.
 */
using Antlr4.Runtime;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.PatientNotes;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class CCScopeEntityProcessor : ScopeEntityProcessor
    {

        public CCScopeEntityProcessor(UpdateGuideDocumentVisitor visitor, int rowID) : base(
            visitor: visitor,
            groupID: FieldGroupID.CC,
            rowID: rowID)
        {
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            PatientChiefComplaint cc = PatientChiefComplaintMgr.GetEntity(_patient, _rowID);

            // The scope lookup does not depend on whether a complaint was found, so a null
            // complaint is still stored on an insert scope.
            ParserRuleContext parentContext = ruleContext.GetParentScopeContext(FieldGroupID.CC);

            if (parentContext is IInsertCCScopeRuleContext)
            {
                (parentContext as IInsertCCScopeRuleContext).ChiefComplaint = cc;
            }

            return cc;
        }
    }
}
