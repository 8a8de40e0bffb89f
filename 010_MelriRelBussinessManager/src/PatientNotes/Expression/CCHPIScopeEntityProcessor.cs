/*
 * Resolves the chief-complaint HPI that a field expression in the CCHPI scope refers to. When an
 * enclosing insert-CC rule context already carries a chief complaint, that complaint is used and
 * the row ID, or the HPI index when one is set, picks among its HPIs. Otherwise the complaint is
 * first looked up for the patient by row ID.
 */
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    using Dictionaries;
    using DataAccess.FieldIDs;
    using WinApp.Objects;

    public class CCHPIScopeEntityProcessor : ScopeEntityProcessor
    {
        private readonly int? _hpiIndex;

        public CCHPIScopeEntityProcessor(UpdateGuideDocumentVisitor visitor, int rowID, int? hpiIndex)
            : base(visitor, FieldGroupID.CCHPI, rowID)
        {
            _hpiIndex = hpiIndex;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            var iccHpiContext = ruleContext.GetParentContext<IInsertCCScopeRuleContext>();
            if (iccHpiContext?.ChiefComplaint != null)
            {
                return GetPatientCCHPI(_patient, iccHpiContext.ChiefComplaint, 0,
                     !_hpiIndex.HasValue ? _rowID : FixedFetchValueFieldInfo.FormatRowID(_hpiIndex));
            }

            return GetPatientCCHPI(_patient, null, _rowID,
                 FixedFetchValueFieldInfo.FormatRowID(_hpiIndex));
        }
        /// <summary>
        /// HPIs are ordered newest first by CreatedDate, so index 0 is the latest and 2 the third
        /// latest; an index past the end or a complaint not found gives null.
        /// </summary>
        private static PatientChiefComplaintHPI GetPatientCCHPI(Patient patient, PatientChiefComplaint cc, int rowID, int hpiIndex)
        {
            cc = cc ?? PatientChiefComplaintMgr.GetEntity(patient, rowID);
            if (cc == null)
                return null;

            return cc.PatientChiefComplaintHPIs.OrderByDescending(x => x.CreatedDate).Skip(hpiIndex).FirstOrDefault();
        }
        
    }
}
