/*
 * Static access layer for attorney records. Add, update and the single-record lookups are passed
 * straight to AttorneyDAO, while the two GetList overloads query the context's Attorneys set
 * themselves. Every member except the code lookup takes the caller's context, so reads and writes
 * can share one context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class AttorneyMgr
    {
        public static void Add(IDataContextWrapper dc, Attorney entity, bool isCopy)
        {
            AttorneyDAO.Add(dc, entity, isCopy);
        }

        public static void Update(IDataContextWrapper dc, Attorney entity)
        {
            AttorneyDAO.Update(dc, entity);
        }

        public static Attorney GetSingle(IDataContextWrapper dc, int id)
        {
            return AttorneyDAO.GetSingle(dc, id);
        }

        public static Attorney GetSingleByCode(string code)
        {
            return AttorneyDAO.GetSingleByCode(code);
        }

        public static Attorney GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return AttorneyDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }
        public static IList<Attorney> GetList(IDataContextWrapper dc)
        {
            return dc.Attorneys.ToList();
        }

        /// <summary>
        /// Keeps only attorneys whose ID is in entityIDs. An empty list gives an empty result, and
        /// IDs with no matching row are left out, so the result can be shorter than the input.
        /// </summary>
        public static IList<Attorney> GetList(IDataContextWrapper dc, List<int> entityIDs)
        {
            return dc.Attorneys.Where(x => entityIDs.Contains(x.ID)).ToList();
        }
    }
}
