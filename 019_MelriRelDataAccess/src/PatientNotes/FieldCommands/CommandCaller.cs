// Builds the field commands of the note fields: each reads or writes the property of its group's entity.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataAccess.FieldCommands
{
    /// <summary>
    /// Maps each field group to the entity type its fields are read from and written to, and picks
    /// the command class for each note field from the type of the property that field names.
    /// </summary>
    public static class CommandCaller
    {
        // The entity each group's fields are read from and written to.
        private static readonly Dictionary<int, Type> EntityTypes = new Dictionary<int, Type>
        {
            { FieldGroupID.Demographic.ID, typeof(Patient) },
            { FieldGroupID.Vital.ID, typeof(PatientVital) },
            { FieldGroupID.PatientImmunization.ID, typeof(PatientImmunization) },
            { FieldGroupID.PatientMedication.ID, typeof(PatientMedication) },
            { FieldGroupID.Problem.ID, typeof(PatientProblem) },
            { FieldGroupID.LabResult.ID, typeof(PatientLabResult) },
            { FieldGroupID.SocialHistory.ID, typeof(PatientSocialHistory) },
            { FieldGroupID.Order.ID, typeof(PatientOrder) },
            { FieldGroupID.TextLab.ID, typeof(PatientTextLabResult) },
            { FieldGroupID.PatientAllergy.ID, typeof(PatientAllergy) },
            { FieldGroupID.CC.ID, typeof(PatientChiefComplaint) },
            { FieldGroupID.ChiefComplainReview.ID, typeof(PatientChiefComplaintReview) },
            { FieldGroupID.CCHPI.ID, typeof(PatientChiefComplaintHPI) },
            { FieldGroupID.Smoking.ID, typeof(PatientSmoking) },
            { FieldGroupID.AlcoholUse.ID, typeof(PatientDrinking) },
            { FieldGroupID.DrugUse.ID, typeof(PatientDrugUse) },
            { FieldGroupID.Diet.ID, typeof(PatientDiet) },
            { FieldGroupID.Exercise.ID, typeof(PatientExercise) },
            { FieldGroupID.PastIllness.ID, typeof(PatientPastIllness) },
            { FieldGroupID.PastSurgery.ID, typeof(PatientPastSurgery) },
            { FieldGroupID.FamilyHistory.ID, typeof(PatientFamilyMember) },
            { FieldGroupID.FamilyHistoryCondition.ID, typeof(PatientFamilyMemberCondition) },
            { FieldGroupID.CarePlan.ID, typeof(PatientCarePlan) },
            { FieldGroupID.CarePlanGoal.ID, typeof(PatientCarePlanGoal) },
            { FieldGroupID.CarePlanHealthConcern.ID, typeof(PatientCarePlanHealthConcern) },
            { FieldGroupID.CarePlanTreatment.ID, typeof(PatientCarePlanTreatment) },
            { FieldGroupID.CarePlanInstruction.ID, typeof(PatientCarePlanInstruction) },
            { FieldGroupID.CarePlanProvider.ID, typeof(PatientCarePlanProvider) },
            { FieldGroupID.CarePlanReferral.ID, typeof(PatientCarePlanReferral) },
            { FieldGroupID.ClinicalAssessment.ID, typeof(PatientClinicalAssessment) },
            { FieldGroupID.ClinicalEncounter.ID, typeof(PatientClinicalEncounter) },
            { FieldGroupID.Amendment.ID, typeof(PatientAmendment) },
            { FieldGroupID.TeleHealth.ID, typeof(PatientTeleHealth) },
            { WelnenixFieldGroupID.Schedule.ID, typeof(WinApp.GeneralModules.DataAccess.Entities.Schedule) },
        };

        /// <summary>
        /// Returns null for a null group or for a group with no entry in EntityTypes, such as
        /// EmbededSystem, so callers must allow a null type.
        /// </summary>
        public static Type GetEntityType(FieldGroupID group)
        {
            return group != null && EntityTypes.TryGetValue(group.ID, out var type) ? type : null;
        }

        /// <summary>
        /// Builds one command per note field, in the order FieldID.GetNoteFieldIDs yields them,
        /// each chosen by CreateFixedFieldCommand.
        /// </summary>
        public static IList<FixedFieldCommandBase> CreateFixedFieldCommands(RichEditControl richEdit, IDataContextWrapper dc)
        {
            return FieldID.GetNoteFieldIDs().Select(CreateFixedFieldCommand).ToList();
        }

        /// <summary>
        /// Checks the special cases in order (embedded system, Age, DateTime, Sex) and falls back
        /// to the base command when none applies.
        /// </summary>
        public static FixedFieldCommandBase CreateFixedFieldCommand(FieldID fieldID)
        {
            // Embedded-system fields are handled before the entity lookup, because their group has
            // no entry in EntityTypes.
            if (fieldID.Group.ID == FieldGroupID.EmbededSystem.ID)
                return new EmbeddedSystemFieldCommand(fieldID);
            var entityType = GetEntityType(fieldID.Group);
            // Drops every character that is not a letter or digit, so a field name such as "Date
            // of Birth" becomes "DateofBirth"; the case-insensitive lookup below would match that
            // to a property named DateOfBirth.
            var propertyName = new string(fieldID.FieldName.Where(char.IsLetterOrDigit).ToArray());
            // Null when the group has no entity type or the entity has no public instance property
            // of that name; IgnoreCase lets the field name differ in case from the property.
            var property = entityType?.GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            // Age is checked only when no property matched, so an entity with its own Age property
            // gets a command chosen by that property's type instead.
            if (property == null && propertyName.Equals("Age", StringComparison.OrdinalIgnoreCase))
                return new AgeFieldCommand(fieldID);
            // Unwraps Nullable<T>, so a DateTime? property also gets the DateTime command; stays
            // null when no property matched.
            var type = property == null ? null : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type == typeof(DateTime))
                return new DateTimeFieldCommand(fieldID);
            // Here type is non-null, so property is too; only a byte property whose own name is
            // exactly Sex gets this command, and other byte properties fall through.
            if (type == typeof(byte) && property.Name == "Sex")
                return new SexFieldCommand(fieldID);
            // Fallback for fields with no matching property and for every property type not
            // matched above.
            return new FixedFieldCommandBase(fieldID);
        }
    }
}
