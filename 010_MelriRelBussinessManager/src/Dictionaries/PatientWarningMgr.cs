/*
 * A singleton manager that passes patient-warning reads and writes to PatientWarningDAO. Deletion
 * instead goes through the base class Delete with a reason and a wrong-entry flag.
 */
using System.Linq;
using System.Collections.Generic;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientWarningMgr : BasePatientMgr
    {
        public readonly static PatientWarningMgr Instance = new PatientWarningMgr();

        /// <summary>
        /// isDeleted selects whether deleted or non-deleted warnings are listed; the result is a
        /// query, not a loaded list.
        /// </summary>
        public static IQueryable<PatientWarning> GetList(IDataContextWrapper dc, int patientID, bool isDeleted)
        {
            return PatientWarningDAO.GetList(dc, patientID, isDeleted);
        }

        /// <summary>
        /// The signed content text is passed separately from the entity, and the DAO's int result
        /// is returned unchanged; Update below works the same way.
        /// </summary>
        public static int Add(IDataContextWrapper dc, PatientWarning entity, string contentWithSign)
        {
            return PatientWarningDAO.Add(dc, entity, contentWithSign);
        }

        public static int Update(IDataContextWrapper dc, PatientWarning entity, string contentWithSign)
        {
            return PatientWarningDAO.Update(dc, entity, contentWithSign);
        }

        /// <summary>
        /// Returns the ContentCreatedBy entries for the patient that the DAO selects for the given
        /// display setting.
        /// </summary>
        public static IList<ContentCreatedBy> GetReOccuringPatientWarning(IDataContextWrapper dc, PatientWarningDisplays pwDisplay, int patientID)
        {
            return PatientWarningDAO.GetReOccuringPatientWarning(dc, pwDisplay, patientID);
        }

        public static PatientWarning GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientWarningDAO.Instance.GetSingle(dc, id);
        }

        public void Delete(int id, string deleteReason, bool isWrong)
        {
            base.Delete<PatientWarning>(id, deleteReason, isWrong);
        }

    }
}
