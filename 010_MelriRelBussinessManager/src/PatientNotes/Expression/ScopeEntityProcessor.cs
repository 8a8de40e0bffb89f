/*
 * Maps a resolved field reference to the database entity its value is read from, for one patient.
 * Create inspects the ResolveResult and picks a processor. A custom-field command gets a base
 * processor for the parent of its entity type's group. Groups that need extra indexes get a
 * specialised subclass, and every other group gets a base processor holding that group and the row
 * index. The base GetEntity then compares its group with a fixed set of FieldGroupIDs and asks the
 * matching manager for the patient's entity at the row index. It returns null for any group it
 * does not handle, and the subclasses in this document override GetEntity for their own groups.
 */
using System;
using System.Linq;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    using Configuration;
    using Dictionaries;
    using DataAccess.Entities;
    using DataAccess.FieldIDs;
    using WinApp.Objects;

    public class ScopeEntityProcessor
    {
        private readonly FieldGroupID _group;
        /// <summary>
        /// Copied from the visitor during construction, so the visitor must already have its
        /// Patient set.
        /// </summary>
        protected readonly Patient _patient;
        /// <summary>
        /// Row index passed to the managers in GetEntity and used by subclasses to pick a row.
        /// </summary>
        protected readonly int _rowID;
        protected readonly UpdateGuideDocumentVisitor _visitor;

        /// <summary>
        /// Protected, so code outside the class hierarchy gets instances through Create. A null
        /// visitor throws here because visitor.Patient is read.
        /// </summary>
        protected ScopeEntityProcessor(UpdateGuideDocumentVisitor visitor, FieldGroupID groupID, int rowID)
        {
            _visitor = visitor;
            _group = groupID;
            _patient = visitor.Patient;
            _rowID = rowID;
        }

        public static ScopeEntityProcessor Create(UpdateGuideDocumentVisitor visitor, ResolveResult resolveResult)
        {
            // Both arguments are checked before any member of resolveResult is read.
            if (visitor == null)
                throw new ArgumentNullException("visitor");

            if (resolveResult == null)
                throw new ArgumentNullException("resolveResult");

            // This is an exact type test, so a subclass of CustomFieldCommand falls through to the
            // group checks below. The processor returned here uses the parent of the entity type's
            // group and row 0, whatever resolveResult.RowID holds.
            if (resolveResult.Command?.GetType() == typeof(CustomFieldCommand))
                return
                                        new ScopeEntityProcessor(visitor, ((CustomFieldCommand)resolveResult.Command).EntityType.FieldID.Group.Parent, 0);

            // A missing command, field ID or group yields null instead of a processor, so callers
            // must handle a null result.
            var group = resolveResult.Command?.FieldID?.Group;
            if (group == null)
                return null;

            // Groups are matched by ID in this order and the first match wins. MemberIndex,
            // PatientMedicationType, ProblemType or HPIIndex is passed only to the processor that
            // takes it.
            if (group.ID == FieldGroupID.FamilyHistory.ID)
                return new FamilyMemberScopeEntityProcessor(visitor, resolveResult.RowID);

            if (group.ID == FieldGroupID.FamilyHistoryCondition.ID)
                return new MemberConditionScopeProcessor(visitor, resolveResult.RowID, resolveResult.MemberIndex);

            // For the three care-plan child groups, MemberIndex is passed as the care-plan index.
            if (group.ID == FieldGroupID.CarePlanGoal.ID)
                return new GoalScopeProcessor(visitor, resolveResult.RowID, resolveResult.MemberIndex);

            if (group.ID == FieldGroupID.CarePlanHealthConcern.ID)
                return new HealthConcernScopeProcessor(visitor, resolveResult.RowID, resolveResult.MemberIndex);

            if (group.ID == FieldGroupID.CarePlanTreatment.ID)
                return new TreatmentScopeProcessor(visitor, resolveResult.RowID, resolveResult.MemberIndex);

            if (group.ID == FieldGroupID.PatientMedication.ID)
                return new PatientMedicationScopeEntityProcessor(visitor, resolveResult.RowID, resolveResult.PatientMedicationType);

            if (group.ID == FieldGroupID.Problem.ID)
                return new ProblemScopeEntityProcessor(visitor, resolveResult.RowID, resolveResult.ProblemType);

         
            if (group.ID == FieldGroupID.CC.ID)
                return new CCScopeEntityProcessor(visitor, resolveResult.RowID);

            if (group.ID == FieldGroupID.CCHPI.ID)
                return new CCHPIScopeEntityProcessor(visitor, resolveResult.RowID, resolveResult.HPIIndex);

            // The embedded-system processor receives neither a row index nor any other index.
            if (group.ID == FieldGroupID.EmbededSystem.ID)
                return new EmbededSystemScopeEntityProcessor(visitor);

            // Any other group, such as Demographic or Practice, gets a base processor, and
            // GetEntity below resolves it.
            return new ScopeEntityProcessor(visitor, group, resolveResult.RowID);
        }

        /// <summary>
        /// Unlike Create, which compares group IDs, this method compares the FieldGroupID values
        /// themselves with ==.
        /// </summary>
        public virtual IIDEntity GetEntity(NoteExpressionParser.GetFieldValueContext ruleContext)
        {
            // Demographic fields read from the patient itself and practice fields from the single
            // practice record; neither uses _rowID.
            if (_group == FieldGroupID.Demographic)
            {
                return _patient;
            }
            
            if (_group == FieldGroupID.Practice)
            {
                return PracticeMgr.GetSingle(_visitor.Dc);
            }

            if (_group == FieldGroupID.CarePlan)
            {
                return PatientCarePlanMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.CarePlanInstruction)
            {
                return PatientCarePlanInstructionMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.CarePlanProvider)
            {
                return PatientCarePlanProviderMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.CarePlanReferral)
            {
                return PatientCarePlanReferralMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.ClinicalAssessment)
            {
                return PatientClinicalAssessmentMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.ClinicalEncounter)
            {
                return PatientClinicalEncounterMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.Vital)
            {
                return PatientVitalMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.PatientImmunization)
            {
                return PatientImmunizationMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.PatientAllergy)
            {
                return PatientAllergyMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.LabResult)
            {
                return PatientLabResultMgr.GetEntity(_patient, _rowID);
            }

            // Smoking, drug use, alcohol use, exercise and diet each have their own accessor on
            // PatientSocialHistoryMgr, all taking the patient and _rowID.
            if (_group == FieldGroupID.Smoking)
            {
                return PatientSocialHistoryMgr.GetSmoking(_patient, _rowID);
            }

            if (_group == FieldGroupID.DrugUse)
            {
                return PatientSocialHistoryMgr.GetDrugUse(_patient, _rowID);
            }

            if (_group == FieldGroupID.AlcoholUse)
            {
                return PatientSocialHistoryMgr.GetDrinking(_patient, _rowID);
            }

            if (_group == FieldGroupID.Exercise)
            {
                return PatientSocialHistoryMgr.GetExercise(_patient, _rowID);
            }

            if (_group == FieldGroupID.Diet)
            {
                return PatientSocialHistoryMgr.GetDiet(_patient, _rowID);
            }

            // Past illness and past surgery are both read through PatientPastMedicationHXMgr.
            if (_group == FieldGroupID.PastIllness)
            {
                return PatientPastMedicationHXMgr.GetPastIllness(_patient, _rowID);
            }

            if(_group == FieldGroupID.PastSurgery)
            {
                return PatientPastMedicationHXMgr.GetPastSurgery(_patient, _rowID);
            }

            if (_group == FieldGroupID.Order)
            {
                return PatientOrderMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.TextLab)
            {
                return PatientTextLabResultMgr.GetEntity(_patient, _rowID);
            }

            // Needs the review type from the nearest enclosing ROS scope in the parse tree.
            // Without that scope, or without a chief complaint at _rowID, the result is null.
            if (_group == FieldGroupID.ChiefComplainReview)
            {
                var rosContext = ruleContext.GetParentContext<ICCROSScopeRuleContext>();
                if (rosContext == null)
                    return null;

                var cc = PatientChiefComplaintMgr.GetEntity(_patient, _rowID);
                if (cc == null)
                    return null;

                // Among the complaint's reviews whose TabTypeID equals the scope's ROSType, the
                // most recently created one wins. With matching reviews created at 09:00 and
                // 14:00, the 14:00 review is returned, and no match gives null.
                return cc.PatientChiefComplaintReviews.Where(x => x.TabTypeID == (int)rosContext.ROSType).OrderByDescending(x => x.CreatedDate).FirstOrDefault();
            }

            if (_group == FieldGroupID.SocialHistory)
            {
                return PatientSocialHistoryMgr.GetSocialHistory(_patient, _rowID);
            }

            if (_group == FieldGroupID.Amendment)
            {
                return PatientAmendmentMgr.GetEntity(_patient, _rowID);
            }

            if (_group == FieldGroupID.TeleHealth)
            {
                return PatientTeleHealthMgr.GetEntity(_patient, _rowID);
            }

            // Ignores _rowID and looks up the patient's next schedule from the current local time,
            // so the result changes as time passes.
            if (_group == FieldGroupID.NextPendingSchedule)
            {
                return WinApp.GeneralModules.DataAccess.Accessor.ScheduleDAO.GetNextSchedule(_patient.ID, DateTime.Now);
            }

            // Any group not matched above yields null.
            return null;
        }
    }
}
