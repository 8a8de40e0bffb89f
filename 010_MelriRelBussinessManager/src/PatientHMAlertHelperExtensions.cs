/*
 * Adds extension methods that turn a medication, allergy, problem or demographic value into a
 * field-ID/value collection and pass it, with the matching HMItemTypes value, to the helper's
 * SetHMAlert. Because these are extension methods they can be called on a null helper, and each
 * one then returns without doing anything.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager
{
    public static class PatientHMAlertHelperExtensions
    {
        public static void ShowPatientMedicationAlert(this IPatientHMAlertHelper helper, IDataContextWrapper dc, string medicationCode, Patient patient, HMAlertData hmAlertData)
        {
            if (helper == null)
                return;

            SetHMAlert(helper, dc, PatientMedicationFieldID.Name.ID, medicationCode, patient, HMItemTypes.Epres, hmAlertData);
        }

        /// <summary>
        /// Unlike the medication method, the allergy and problem methods take the code before the
        /// data context, so argument order differs across this family.
        /// </summary>
        public static void SetPatientAllergyAlert(this IPatientHMAlertHelper helper, string allergyCode, IDataContextWrapper dc, Patient patient, HMAlertData hmAlertData)
        {
            if (helper == null)
                return;

            SetHMAlert(helper, dc, PatientAllergyFieldID.AllergyName.ID, allergyCode, patient, HMItemTypes.Allergy, hmAlertData);
        }

        public static void SetPatientProblemAlert(this IPatientHMAlertHelper helper, string diagnosisCode, IDataContextWrapper dc, Patient patient, HMAlertData hmAlertData)
        {
            if (helper == null)
                return;

            SetHMAlert(helper, dc, ProblemFieldID.DiagnosisCode.ID, diagnosisCode, patient, HMItemTypes.Problem, hmAlertData);
        }

        public static void SetPatientDemographicAlert(this IPatientHMAlertHelper helper, IDataContextWrapper dc, Patient patient, HMAlertData hmAlertData)
        {
            if (helper == null)
                return;

            // The birthday is stored under the AgeInYears field ID and the sex under the Sex field
            // ID, so one demographic alert carries two pairs.
            HMReferenceIDValueCollection data = new HMReferenceIDValueCollection();
            data.Add(PatientFieldID.AgeInYears.ID, patient.Birthday);
            data.Add(PatientFieldID.Sex.ID, patient.Sex);

            helper.SetHMAlert(dc, data, patient, HMItemTypes.Demographic, hmAlertData);
        }

        /// <summary>
        /// Wraps a single field ID and value in a collection. The null check repeats the callers'
        /// check so this method also holds up on its own.
        /// </summary>
        private static void SetHMAlert(this IPatientHMAlertHelper helper, IDataContextWrapper dc, int fieldID, object value, Patient patient, HMItemTypes itemType, HMAlertData hmAlertData)
        {
            if (helper == null)
                return;

            helper.SetHMAlert(dc, new HMReferenceIDValueCollection(fieldID, value), patient, itemType, hmAlertData);
        }

    }
}
