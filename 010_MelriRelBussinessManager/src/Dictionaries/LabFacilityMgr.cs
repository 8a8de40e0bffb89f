/*
 * Static facade for lab facilities: returns the table as a deferred query and forwards single
 * lookups and the ID/name projection to LabFacilityDAO.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class LabFacilityMgr
    {
        /// <summary>
        /// The query is not run here; it executes against dc on enumeration, so dc must still be
        /// usable at that point.
        /// </summary>
        public static IQueryable<LabFacility> GetList(IDataContextWrapper dc)
        {
            return dc.LabFacilities;
        }

        public static LabFacility GetSingle(IDataContextWrapper dc, int id)
        {
            return LabFacilityDAO.GetSingle(dc, id);
        }

        /// <summary>
        /// Takes no context, so the DAO decides which context the returned entity comes from.
        /// </summary>
        public static LabFacility GetSingleByCode(string code)
        {
            return LabFacilityDAO.GetSingleByCode(code);
        }

        public static List<IDName> GetIDNames(IDataContextWrapper dc)
        {
            return LabFacilityDAO.GetIDNames(dc);
        }

        public static LabFacility GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return LabFacilityDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }
    }
}
