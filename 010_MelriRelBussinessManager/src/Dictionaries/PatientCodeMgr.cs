/*
 * Static entry point for patient codes: every member except GetList forwards to PatientCodeDAO,
 * some with a caller-supplied data context and some without one.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using WinApp;
using WinApp.Enums;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class PatientCodeMgr
    {
        public static PatientCode GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientCodeDAO.GetSingle(dc, id);
        }

        public static PatientCode GetSingleByCode(string code)
        {
            return PatientCodeDAO.GetSingleByCode(code);
        }

        public static PatientCode GetSingleForCopy(int id)
        {
            return PatientCodeDAO.GetSingleForCopy(id);
        }

        public static int Add(IDataContextWrapper dc, PatientCode entity, bool isCopy)
        {
            return PatientCodeDAO.Add(dc, entity, isCopy);
        }

        public static void Update(IDataContextWrapper dc, PatientCode entity)
        {
            PatientCodeDAO.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            PatientCodeDAO.Delete(id);
        }

        public static PatientCode GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return PatientCodeDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }

        /// <summary>
        /// Goes through GetCachedSingleByWhiteSpaceInsensitiveName on the DAO rather than the
        /// uncached lookup above.
        /// </summary>
        public static PatientCode GetCachedSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return PatientCodeDAO.GetCachedSingleByWhiteSpaceInsensitiveName(dc, name);
        }

        public static IList<PatientCode> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            // A null or empty ID array short-circuits to a new empty list without querying.
            if (entityIDs == null || entityIDs.Length == 0)
            {
                return new List<PatientCode>();
            }

            // Each matching code appears once even if its ID repeats in the array, and IDs with no
            // row are simply missing. Example: [4, 4, 9] with only code 4 stored returns one code.
            return dc.PatientCodes.Where(x => entityIDs.Contains(x.ID)).ToList();
        }
    }
}
