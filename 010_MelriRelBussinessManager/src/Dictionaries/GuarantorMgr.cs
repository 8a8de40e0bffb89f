/*
 * Static facade over guarantor records that forwards lookups, copies, adds, updates and deletes to
 * GuarantorDAO, passing the caller's data context through where one is taken. Overloads without a
 * context build their own wrapper, and the ID-list query reads the context directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class GuarantorMgr
    {
        public static Guarantor GetSingle(IDataContextWrapper dc, int id)
        {
            return GuarantorDAO.GetSingle(dc, id);
        }

        public static Guarantor GetSingleByCode(IDataContextWrapper dc, string code)
        {
            return GuarantorDAO.GetSingleByCode(dc, code);
        }

        /// <summary>
        /// Builds a new DataContextWrapper just for this lookup, so the guarantor returned belongs
        /// to that context and not to any context the caller holds.
        /// </summary>
        public static Guarantor GetSingleByCode(string code)
        {
            return GuarantorDAO.GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Guarantor GetSingleForCopy(int id)
        {
            return GuarantorDAO.GetSingleForCopy(id);
        }

        public static IDNameCode GetSimpleOne(DataContextWrapper dc, int id)
        {
            return GuarantorDAO.GetSimpleOne(dc, id);
        }

        public static int Add(IDataContextWrapper dc, Guarantor entity, bool isCopy)
        {
            return GuarantorDAO.Add(dc, entity, isCopy);
        }

        public static int Update(IDataContextWrapper dc, Guarantor entity)
        {
            return GuarantorDAO.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            GuarantorDAO.Delete(id);
        }

        public static Guarantor GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return GuarantorDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }

        /// <summary>
        /// Materializes with ToArray, so the returned IList is fixed-size: reading and indexing
        /// work, but Add or Remove on it throw NotSupportedException.
        /// </summary>
        public static IList<Guarantor> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            return dc.Guarantors.Where(x => entityIDs.Contains(x.ID)).ToArray();
        }
    }
}
