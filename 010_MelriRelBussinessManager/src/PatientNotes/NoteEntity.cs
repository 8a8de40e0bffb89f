/*
 * Wraps a patient-record entity so that values from a note field can be written into it, and picks
 * or reuses that wrapper based on the field's group. GetEntity maps a FieldID to a wrapper: it
 * reuses the caller's current wrapper when that wrapper already holds the matching entity type,
 * and otherwise creates a new entity through CreateInstance. CreateInstance chooses a nested
 * subclass for the few entity types that must be linked to a parent entity from the surrounding
 * context. Callers are expected to call BeforeWritingProperty before writing a field value and
 * OnPropertyWrittenFailure when the write fails. Two wrappers are equal when they are the same
 * subclass and hold the same entity instance.
 */
using System;
using System.Linq;
using WinApp.Objects;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.BussinessManager.PatientNotes.Expression;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes
{
    /// <summary>
    /// Shows the wrapped entity in the debugger instead of the type name.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Entity={Entity}")]
    public class NoteEntity
    {
        /// <summary>
        /// Starts true and can only be cleared, never set back; see EntityWritten.
        /// </summary>
        bool _entityWritten = true;

        /// <summary>
        /// Set once in the constructor; may be null if CreateInstance was given null.
        /// </summary>
        readonly IIDEntity _entity;

        /// <summary>
        /// Collects write results: the setter ANDs the new value into the flag. For example,
        /// assigning true, then false, then true leaves it false.
        /// </summary>
        public bool EntityWritten
        {
            get => _entityWritten;
            set => _entityWritten &= value;
        }

        /// <summary>
        /// Resolves the wrapper a field's value should go into. Each group is checked in order and
        /// the first match returns. Any group not listed, including one whose ID differs from every
        /// entry, gives null.
        /// </summary>
        public static NoteEntity GetEntity(FieldID                       fieldID
                                         , NoteEntity                    sourceEntity
                                         , Patient                       patient)
        {
            // Without a field there is nothing to resolve, so the caller gets null rather than an
            // exception.
            if (fieldID == null)
                return null;

            // Practice and Demographic are matched by group ID, while the other groups use the ==
            // operator on the group itself. Practice fields pass the current source wrapper
            // through unchanged, which may be null.
            if (fieldID.Group.ID == FieldGroupID.Practice.ID)
                return sourceEntity;

            // Demographic fields always get a fresh wrapper around the given patient, and the
            // source wrapper is ignored.
            if (fieldID.Group.ID == FieldGroupID.Demographic.ID)
                return CreateInstance(patient);

            // This pattern repeats for each group below. It keeps writing into the source wrapper
            // when that wrapper already holds this exact entity type, so consecutive fields fill
            // one record. Otherwise it starts a new, empty entity of that type.
            if (fieldID.Group == FieldGroupID.Vital)
                return GetSourceEntity(sourceEntity, typeof(PatientVital)) ?? CreateInstance(new PatientVital());

            if (fieldID.Group == FieldGroupID.PatientImmunization)
                return GetSourceEntity(sourceEntity, typeof(PatientImmunization)) ?? CreateInstance(new PatientImmunization());

            if (fieldID.Group == FieldGroupID.PatientMedication)
            {
                var medNoteEntity = GetSourceEntity(sourceEntity, typeof(PatientMedication));
                // A newly created medication starts with TypeID set to 1. A reused medication
                // keeps whatever TypeID it already has.
                return medNoteEntity ?? CreateInstance(new PatientMedication { TypeID = 1 });
            }

            if (fieldID.Group == FieldGroupID.Problem)
                return GetSourceEntity(sourceEntity, typeof(PatientProblem)) ?? CreateInstance(new PatientProblem());

            if (fieldID.Group == FieldGroupID.LabResult)
                return GetSourceEntity(sourceEntity, typeof(PatientLabResult)) ?? CreateInstance(new PatientLabResult());

            if (fieldID.Group == FieldGroupID.SocialHistory)
                return GetSourceEntity(sourceEntity, typeof(PatientSocialHistory)) ?? CreateInstance(new PatientSocialHistory());

            if (fieldID.Group == FieldGroupID.Order)
                return GetSourceEntity(sourceEntity, typeof(PatientOrder)) ?? CreateInstance(new PatientOrder());

            if (fieldID.Group == FieldGroupID.TextLab)
                return GetSourceEntity(sourceEntity, typeof(PatientTextLabResult)) ?? CreateInstance(new PatientTextLabResult());

            if (fieldID.Group == FieldGroupID.PatientAllergy)
                return GetSourceEntity(sourceEntity, typeof(PatientAllergy)) ?? CreateInstance(new PatientAllergy());

            if (fieldID.Group == FieldGroupID.CC)
                return GetSourceEntity(sourceEntity, typeof(PatientChiefComplaint)) ?? CreateInstance(new PatientChiefComplaint());

            if (fieldID.Group == FieldGroupID.ChiefComplainReview)
                return GetSourceEntity(sourceEntity, typeof(PatientChiefComplaintReview)) ?? CreateInstance(new PatientChiefComplaintReview());

            if (fieldID.Group == FieldGroupID.CCHPI)
                return GetSourceEntity(sourceEntity, typeof(PatientChiefComplaintHPI)) ?? CreateInstance(new PatientChiefComplaintHPI());

            if (fieldID.Group == FieldGroupID.Smoking)
                return GetSourceEntity(sourceEntity, typeof(PatientSmoking)) ?? CreateInstance(new PatientSmoking());

            if (fieldID.Group == FieldGroupID.AlcoholUse)
                return GetSourceEntity(sourceEntity, typeof(PatientDrinking)) ?? CreateInstance(new PatientDrinking());

            if (fieldID.Group == FieldGroupID.DrugUse)
                return GetSourceEntity(sourceEntity, typeof(PatientDrugUse)) ?? CreateInstance(new PatientDrugUse());

            if (fieldID.Group == FieldGroupID.Diet)
                return GetSourceEntity(sourceEntity, typeof(PatientDiet)) ?? CreateInstance(new PatientDiet());

            if (fieldID.Group == FieldGroupID.Exercise)
                return GetSourceEntity(sourceEntity, typeof(PatientExercise)) ?? CreateInstance(new PatientExercise());

            if (fieldID.Group == FieldGroupID.PastIllness)
                return GetSourceEntity(sourceEntity, typeof(PatientPastIllness)) ?? CreateInstance(new PatientPastIllness());

            if (fieldID.Group == FieldGroupID.PastSurgery)
                return GetSourceEntity(sourceEntity, typeof(PatientPastSurgery)) ?? CreateInstance(new PatientPastSurgery());

            if (fieldID.Group == FieldGroupID.FamilyHistory)
                return GetSourceEntity(sourceEntity, typeof(PatientFamilyMember)) ?? CreateInstance(new PatientFamilyMember());

            if (fieldID.Group == FieldGroupID.FamilyHistoryCondition)
                return GetSourceEntity(sourceEntity, typeof(PatientFamilyMemberCondition)) ?? CreateInstance(new PatientFamilyMemberCondition());

            if (fieldID.Group == FieldGroupID.CarePlan)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlan)) ?? CreateInstance(new PatientCarePlan());

            if (fieldID.Group == FieldGroupID.CarePlanGoal)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlanGoal)) ?? CreateInstance(new PatientCarePlanGoal());

            if (fieldID.Group == FieldGroupID.CarePlanHealthConcern)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlanHealthConcern)) ?? CreateInstance(new PatientCarePlanHealthConcern());

            if (fieldID.Group == FieldGroupID.CarePlanTreatment)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlanTreatment)) ?? CreateInstance(new PatientCarePlanTreatment());

            if (fieldID.Group == FieldGroupID.CarePlanInstruction)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlanInstruction)) ?? CreateInstance(new PatientCarePlanInstruction());

            if (fieldID.Group == FieldGroupID.CarePlanProvider)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlanProvider)) ?? CreateInstance(new PatientCarePlanProvider());

            if (fieldID.Group == FieldGroupID.CarePlanReferral)
                return GetSourceEntity(sourceEntity, typeof(PatientCarePlanReferral)) ?? CreateInstance(new PatientCarePlanReferral());

            if (fieldID.Group == FieldGroupID.ClinicalAssessment)
                return GetSourceEntity(sourceEntity, typeof(PatientClinicalAssessment)) ?? CreateInstance(new PatientClinicalAssessment());

            if (fieldID.Group == FieldGroupID.ClinicalEncounter)
                return GetSourceEntity(sourceEntity, typeof(PatientClinicalEncounter)) ?? CreateInstance(new PatientClinicalEncounter());

            if (fieldID.Group == FieldGroupID.Amendment)
                return GetSourceEntity(sourceEntity, typeof(PatientAmendment)) ?? CreateInstance(new PatientAmendment());

            if (fieldID.Group == FieldGroupID.TeleHealth)
                return GetSourceEntity(sourceEntity, typeof(PatientTeleHealth)) ?? CreateInstance(new PatientTeleHealth());

            return null;
        }

        /// <summary>
        /// Only entry point for new wrappers, because the constructor is private. The `is` checks
        /// also match subclasses of these entity types. A null entity matches none of them and
        /// falls through to a plain NoteEntity that wraps null.
        /// </summary>
        public static NoteEntity CreateInstance(IIDEntity entity)
        {
            if (entity is PatientChiefComplaintHPI)
                return new PatientCCHPINoteEntity(entity);

            if (entity is PatientCarePlanGoal)
                return new PatientCarePlanGoalNoteEntity(entity);

            if (entity is PatientCarePlanTreatment)
                return new PatientCarePlanTreatmentNoteEntity(entity);

            if (entity is PatientCarePlanHealthConcern)
                return new PatientCarePlanHealthConcernNoteEntity(entity);

            if (entity is PatientFamilyMemberCondition)
                return new PatientFamilyMemberConditionNoteEntity(entity);

            if (entity is PatientChiefComplaintReview)
                return new PatientChiefComplaintReviewNoteEntity(entity);

            // Entity types that need no parent linking or failure handling use the base class,
            // whose hooks do nothing.
            return new NoteEntity(entity);
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass instance does not match its base type. A
        /// null source or a null wrapped entity yields null, which tells GetEntity to create a new
        /// entity.
        /// </summary>
        static NoteEntity GetSourceEntity(NoteEntity sourceEntity, Type type)
        {
            return sourceEntity?.Entity?.GetType() == type ? sourceEntity : null;
        }

        /// <summary>
        /// Private, so only CreateInstance and the nested subclasses can build instances.
        /// </summary>
        NoteEntity(IIDEntity entity)
        {
            _entity = entity;
        }

        public IIDEntity Entity => _entity;

        /// <summary>
        /// Hook called before a field value is assigned. parentCtxEntity is the entity of the
        /// enclosing context, which subclasses use to set a missing parent link.
        /// </summary>
        public virtual void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
        {
        }

        /// <summary>
        /// Uses reference identity of the wrapped entity: two wrappers around different but
        /// field-equal entities are not equal.
        /// </summary>
        bool Equals(NoteEntity other) => _entity == other._entity;

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the same wrapper class as well as the same entity. CreateInstance picks the
            // class from the entity's type, so wrappers made for one entity always agree.
            if (obj.GetType() != GetType())
                return false;

            return Equals((NoteEntity) obj);
        }

        /// <summary>
        /// Hash follows the wrapped entity, with 0 for a null entity, so wrappers that compare
        /// equal also hash alike.
        /// </summary>
        public override int GetHashCode() => _entity?.GetHashCode() ?? 0;

        /// <summary>
        /// Hook for undoing partial state after a failed property write; the base version leaves
        /// the entity unchanged.
        /// </summary>
        public virtual void OnPropertyWrittenFailure()
        {
        }

        /// <summary>
        /// Links a care plan goal to its enclosing care plan.
        /// </summary>
        sealed class PatientCarePlanGoalNoteEntity : NoteEntity
        {
            public PatientCarePlanGoalNoteEntity(IIDEntity entity)
                : base(entity)
            {
            }

            public override void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
            {
                var carePlanGoal = _entity as PatientCarePlanGoal;
                if (carePlanGoal == null)
                    return;

                var carePlan = parentCtxEntity as PatientCarePlan;
                // Only fills an empty link, so a goal already tied to a plan is never moved to
                // another one. If the context entity is not a care plan, nothing changes.
                if (carePlan != null && carePlanGoal.PatientCarePlan == null)
                    carePlanGoal.PatientCarePlan = carePlan;
            }
        }

        /// <summary>
        /// Links a care plan health concern to its enclosing care plan, following the same rule as
        /// goals.
        /// </summary>
        sealed class PatientCarePlanHealthConcernNoteEntity : NoteEntity
        {
            public PatientCarePlanHealthConcernNoteEntity(IIDEntity entity)
                : base(entity)
            {
            }

            public override void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
            {
                var carePlanHealthConcern = _entity as PatientCarePlanHealthConcern;
                if (carePlanHealthConcern == null)
                    return;

                var carePlan = parentCtxEntity as PatientCarePlan;
                // An existing link is kept, and a context entity of another type is ignored.
                if (carePlan != null && carePlanHealthConcern.PatientCarePlan == null)
                    carePlanHealthConcern.PatientCarePlan = carePlan;
            }
        }

        /// <summary>
        /// Links a care plan treatment to its enclosing care plan, following the same rule as
        /// goals.
        /// </summary>
        sealed class PatientCarePlanTreatmentNoteEntity : NoteEntity
        {
            public PatientCarePlanTreatmentNoteEntity(IIDEntity entity)
                : base(entity)
            {
            }

            public override void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
            {
                var carePlanTreatment = _entity as PatientCarePlanTreatment;
                if (carePlanTreatment == null)
                    return;

                var carePlan = parentCtxEntity as PatientCarePlan;
                // An existing link is kept, and a context entity of another type is ignored.
                if (carePlan != null && carePlanTreatment.PatientCarePlan == null)
                    carePlanTreatment.PatientCarePlan = carePlan;
            }
        }

        /// <summary>
        /// Does no linking before a write, but clears HPI when a write fails.
        /// </summary>
        class PatientCCHPINoteEntity : NoteEntity
        {
            public PatientCCHPINoteEntity(IIDEntity entity)
                : base(entity)
            {
            }

            /// <summary>
            /// Overrides the hook with an empty body, so no parent link is set for this type.
            /// </summary>
            public override void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
            {
            }

            /// <summary>
            /// Clears HPI so a failed write leaves no partly assigned HPI value on the entity.
            /// </summary>
            public override void OnPropertyWrittenFailure()
            {
                if (_entity == null)
                    return;

                var patientCCHPI = _entity as PatientChiefComplaintHPI;
                if (patientCCHPI == null)
                    return;

                patientCCHPI.HPI = null;
            }
        }

        /// <summary>
        /// Links a family member condition to the family member found in the enclosing context.
        /// </summary>
        sealed class PatientFamilyMemberConditionNoteEntity : NoteEntity
        {
            public PatientFamilyMemberConditionNoteEntity(IIDEntity entity)
                : base(entity)
            {
            }

            public override void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
            {
                var familyMemberCondition = _entity as PatientFamilyMemberCondition;
                if (familyMemberCondition == null)
                    return;

                var familyMember = parentCtxEntity as PatientFamilyMember;
                // Only sets the family member when it is still null; a context entity that is not
                // a family member leaves the condition unchanged.
                if (familyMember != null && familyMemberCondition.PatientFamilyMember == null)
                    familyMemberCondition.PatientFamilyMember = familyMember;
            }
        }

        /// <summary>
        /// Links a chief complaint review to its chief complaint and copies the ROS type from an
        /// enclosing scope-rule context.
        /// </summary>
        sealed class PatientChiefComplaintReviewNoteEntity : NoteEntity
        {
            public PatientChiefComplaintReviewNoteEntity(IIDEntity entity)
                : base(entity)
            {
            }

            public override void BeforeWritingProperty(AssignValueField assignValueField, IIDEntity parentCtxEntity)
            {
                if (!(_entity is PatientChiefComplaintReview patChiefCompReview))
                    return;

                // As with the other subclasses, the parent link is set only if it is still empty.
                if (parentCtxEntity is PatientChiefComplaint patientChiefComplaint && patChiefCompReview.PatientChiefComplaint == null)
                    patChiefCompReview.PatientChiefComplaint = patientChiefComplaint;

                // Searches the field's context chain for an enclosing ICCROSScopeRuleContext.
                ICCROSScopeRuleContext parentCtx = assignValueField.Context.GetParentContext<ICCROSScopeRuleContext>();

                // Unlike the parent link, TabTypeID is overwritten before every write whenever
                // such a context is found, so it follows the latest enclosing ROS type. With no
                // such context it keeps its current value.
                if (parentCtx != null)
                    patChiefCompReview.TabTypeID = (int)parentCtx.ROSType;
            }
        }
    }
}
