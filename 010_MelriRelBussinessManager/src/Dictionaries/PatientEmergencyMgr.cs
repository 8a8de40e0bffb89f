/*
 * Adds a patient emergency access record by passing the context and entity to
 * PatientEmergencyAccessDAO and returning the int it gives back.
 */
using System.Data.Linq;
using WinApp;
using WinApp.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientEmergencyMgr
    {
        public static int Add(IDataContextWrapper dc, PatientEmergencyAccess entity)
        {
            return PatientEmergencyAccessDAO.Instance.Add(dc, entity);
        }
    }
}
