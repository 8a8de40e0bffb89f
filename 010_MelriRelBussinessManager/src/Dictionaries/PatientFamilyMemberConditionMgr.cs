/*
 * Reads family member conditions through PatientFamilyMemberConditionDAO and deletes one through
 * the generic Delete inherited from BasePatientMgr.
 */
using System.Collections.Generic;
using System.Data.Linq;
using WinApp;
using WinApp.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientFamilyMemberConditionMgr : BasePatientMgr
    {
        /// <summary>
        /// Each access builds a new manager rather than sharing one instance.
        /// </summary>
        public static PatientFamilyMemberConditionMgr Instance { get { return new PatientFamilyMemberConditionMgr(); } }
        public static List<PatientFamilyMemberCondition> GetByFamilyMemberIDs(IDataContextWrapper dc, IList<int> familyMemberIDs, bool isDeleted)
        {
            return PatientFamilyMemberConditionDAO.GetByFamilyMemberIDs(dc, familyMemberIDs, isDeleted);
        }
        /// <summary>
        /// Passes the reason and the isWrong flag on, with the entity type fixed to
        /// PatientFamilyMemberCondition.
        /// </summary>
        public void Delete(int id, string deleteReason, bool isWrong)
        {
            Delete<PatientFamilyMemberCondition>(id, deleteReason, isWrong);
        }
    }
}
