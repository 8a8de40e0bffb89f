/*
 * Defines three scope processors for rows inside one care plan: treatments, health concerns and
 * goals. Each is built with a row index and a care-plan index. It first picks the patient's care
 * plan at the care-plan index, then sorts the chosen child collection with the most recently
 * modified item first, and returns the item at the row index. A missing care plan, or a row index
 * past the end, gives null.
 */
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class TreatmentScopeProcessor : ScopeEntityProcessor
    {
        /// <summary>
        /// Selects which care plan the row is read from; ScopeEntityProcessor.Create fills it from
        /// ResolveResult.MemberIndex.
        /// </summary>
        private readonly int _carePlanIndex;

        public TreatmentScopeProcessor(
            UpdateGuideDocumentVisitor visitor,
            int rowID,
            int carePlanIndex) : base(
                visitor: visitor,
                groupID: FieldGroupID.CarePlanTreatment,
                rowID: rowID)
        {
            this._carePlanIndex = carePlanIndex;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            // _carePlanIndex chooses the plan, while the inherited _rowID chooses the row inside
            // it.
            PatientCarePlan carePlan = PatientCarePlanMgr.GetPatientCarePlan(this._patient, this._carePlanIndex);

            if (carePlan == null)
            {
                return null;
            }

            // With treatments modified on days 1, 5 and 3, the sorted order is 5, 3, 1, so row 0
            // returns the day-5 treatment and row 3 returns null.
            return carePlan.PatientCarePlanTreatments.OrderByDescending(x => x.ModifiedDate).Skip(this._rowID)
                .FirstOrDefault();
        }
    }

    public class HealthConcernScopeProcessor : ScopeEntityProcessor
    {
        private readonly int _carePlanIndex;

        public HealthConcernScopeProcessor(
            UpdateGuideDocumentVisitor visitor,
            int rowID,
            int carePlanIndex) : base(
                visitor: visitor,
                groupID: FieldGroupID.CarePlanHealthConcern,
                rowID: rowID)
        {
            this._carePlanIndex = carePlanIndex;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            PatientCarePlan carePlan = PatientCarePlanMgr.GetPatientCarePlan(this._patient, this._carePlanIndex);

            if (carePlan == null)
            {
                return null;
            }

            // Uses the same newest-first indexing as treatments. OrderByDescending is stable, so
            // items with equal ModifiedDate keep the collection's existing order.
            return carePlan
                .PatientCarePlanHealthConcerns
                .OrderByDescending(x => x.ModifiedDate)
                .Skip(this._rowID).FirstOrDefault();
        }
    }

    public class GoalScopeProcessor : ScopeEntityProcessor
    {
        private readonly int _carePlanIndex;

        public GoalScopeProcessor(
            UpdateGuideDocumentVisitor visitor,
            int rowID,
            int carePlanIndex) : base(
                visitor: visitor,
                groupID: FieldGroupID.CarePlanGoal,
                rowID: rowID)
        {
            this._carePlanIndex = carePlanIndex;
        }

        public override IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            PatientCarePlan carePlan = PatientCarePlanMgr.GetPatientCarePlan(this._patient, this._carePlanIndex);

            if (carePlan == null)
            {
                return null;
            }

            // Skip treats a negative count as zero, so a negative row index returns the newest
            // goal.
            return carePlan
                .PatientCarePlanGoals
                .OrderByDescending(x => x.ModifiedDate)
                .Skip(this._rowID).FirstOrDefault();
        }
    }
}
