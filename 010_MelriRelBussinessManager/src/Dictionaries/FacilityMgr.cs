/*
 * Thin static facade over facility records: single lookups by ID, code or whitespace-insensitive
 * name go to FacilityDAO, while the list queries read the caller's context directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class FacilityMgr
    {
        public static Facility GetSingle(IDataContextWrapper dc, int id)
        {
            return FacilityDAO.GetSingle(dc, id);
        }

        public static Facility GetSingleByCode(string code)
        {
            return FacilityDAO.GetSingleByCode(code);
        }

        /// <summary>
        /// Returns the table query itself without running it, so it executes against dc only when
        /// enumerated and callers can still add filters first.
        /// </summary>
        public static IQueryable<Facility> GetList(IDataContextWrapper dc)
        {
            return dc.Facilities;
        }

        /// <summary>
        /// Runs the ID filter in one query and materializes it; an empty array gives an empty list
        /// and duplicate IDs don't repeat rows.
        /// </summary>
        public static IList<Facility> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            return dc.Facilities.Where(x => entityIDs.Contains(x.ID)).ToList();
        }

        public static Facility GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return FacilityDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }
    }
}
