/*
 * Answers chart-access questions for a patient. Exists checks whether a user appears in the
 * patient's restricted-user list, and GetSingle fetches the patient's access record from the DAO
 * list.
 */
using System;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.UICommon;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess;
using Doddle.Linq.Audit;
using System.Data.Linq;
using System.Windows.Forms;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientChartAccessMgr
    {
        /// <summary>
        /// Only the first matching row's list is read. A missing row or a blank list returns false,
        /// so the user is not treated as restricted.
        /// </summary>
        public static bool Exists(IDataContextWrapper dc, int patientID, Guid userID)
        {
            string restrictedUserIDs = dc.GetEntities<PatientChartAccess>().Where(x => x.PatientID == patientID).Select(x => x.RestrictedUserIDs).FirstOrDefault();
            if (StringHelper.IsBlank(restrictedUserIDs))
            {
                return false;
            }

            return PatientChartAccess.GetUserIDCollection(restrictedUserIDs).Contains(userID);
        }

        public static PatientChartAccess GetSingle(int patientId)
        {
            return PatientChartAccessDAO.Instance.GetList().FirstOrDefault(p => p.PatientID == patientId);
        }
    }
}
