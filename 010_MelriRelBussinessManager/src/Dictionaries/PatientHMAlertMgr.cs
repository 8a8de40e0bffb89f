/*
 * Singleton that returns a patient's HM alerts by delegating to the PatientHMAlertDAO instance.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;
using System.Linq;
namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientHMAlertMgr
    {
        public static readonly PatientHMAlertMgr Instance = new PatientHMAlertMgr();

        public IList<PatientHMAlert> GetList(IDataContextWrapper dc, int patientID)
        {
            // ToList runs the query right away and returns a concrete list.
            return PatientHMAlertDAO.Instance.GetList(dc, patientID).ToList();
        }
    }
}
