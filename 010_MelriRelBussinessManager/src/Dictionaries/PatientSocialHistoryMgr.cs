/*
 * Manages a patient's social-history records. A generic save hands the entity to SaveOrUpdateCore
 * in the base class, and a lookup by patient goes through the data-access layer. Row getters read
 * the patient's smoking, social-history, diet, exercise, drinking and drug-use collections. Each
 * getter sorts newest first by CreatedDate and skips rowID entries, so row 0 is the most recent.
 * All of them except the social-history getter leave out soft-deleted rows.
 */
using System.Linq;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Interfaces;

using WinApp.Objects;
using WinApp.GeneralModules.Interfaces;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientSocialHistoryMgr : BasePatientMgr
    {
        public readonly static PatientSocialHistoryMgr Instance = new PatientSocialHistoryMgr();

        /// <summary>
        /// The constraints require the entity to carry an ID, a patient link and a mapping onto its
        /// own type, and to have a parameterless constructor.
        /// </summary>
        public TEntity SaveOrUpdate<TEntity>(IDataContextWrapper dc, int patientID, TEntity sourceEntity)
            where TEntity : class, IIDEntity, IPatient, IMapEntity<TEntity>, new()
        {
            return SaveOrUpdateCore(dc, patientID, sourceEntity);
        }

        public static PatientSocialHistory GetSingleByPatientID(IDataContextWrapper dc, int patientID)
        {
            return PatientSocialHistoryDAO.GetSingleByPatientID(dc, patientID);
        }

        /// <summary>
        /// rowID is a zero-based position among the non-deleted rows, newest first. With three
        /// rows, rowID 0 gives the newest, 2 gives the oldest, and 3 or more gives null.
        /// </summary>
        public static PatientSmoking GetSmoking(Patient patient, int rowID)
        {
            return patient.PatientSmokings
                .Where(p => !p.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        /// <summary>
        /// Looks the row up by primary key in the data context, not through the patient's
        /// collection, so deleted rows are found too; null when no row has that ID.
        /// </summary>
        public static PatientSmoking GetSmoking(IDataContextWrapper dc, int id)
        {
            return dc.PatientSmokings.FirstOrDefault(p => p.ID == id);
        }

        /// <summary>
        /// No IsDeleted filter here, so rowID also counts soft-deleted entries.
        /// </summary>
        public static PatientSocialHistory GetSocialHistory(Patient patient, int rowID)
        {
            return patient.PatientSocialHistories
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        /// <summary>
        /// Diet, exercise, drinking and drug use share the smoking logic but return the row as
        /// IIDEntity.
        /// </summary>
        public static IIDEntity GetDiet(Patient patient, int rowID)
        {
            return patient.PatientDiets
                .Where(p => !p.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        public static IIDEntity GetExercise(Patient patient, int rowID)
        {
            return patient.PatientExercises
                .Where(p => !p.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        public static IIDEntity GetDrinking(Patient patient, int rowID)
        {
            return patient.PatientDrinkings
                .Where(p => !p.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        public static IIDEntity GetDrugUse(Patient patient, int rowID)
        {
            return patient.PatientDrugUses
                .Where(p => !p.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }
    }
}
