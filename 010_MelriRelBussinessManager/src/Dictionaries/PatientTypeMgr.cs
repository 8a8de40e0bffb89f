/*
 * A static layer over PatientTypeDAO for patient-type dictionary entries. It covers lookup by ID,
 * by code and by whitespace-insensitive name (cached or not), loading for a copy, add, update and
 * delete. Only GetList queries the data context directly.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class PatientTypeMgr
    {
        public static PatientType GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientTypeDAO.GetSingle(dc, id);
        }

        public static PatientType GetSingleByCode(string code)
        {
            return PatientTypeDAO.GetSingleByCode(code);
        }

        public static PatientType GetSingleForCopy(int id)
        {
            return PatientTypeDAO.GetSingleForCopy(id);
        }

        /// <summary>
        /// isCopy is passed through unchanged, and the DAO's int result is returned as is.
        /// </summary>
        public static int Add(IDataContextWrapper dc, PatientType entity, bool isCopy)
        {
            return PatientTypeDAO.Add(dc, entity, isCopy);
        }

        public static void Update(IDataContextWrapper dc, PatientType entity)
        {
            PatientTypeDAO.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            PatientTypeDAO.Delete(id);
        }

        public static PatientType GetCachedSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return PatientTypeDAO.GetCachedSingleByWhiteSpaceInsensitiveName(dc, name);
        }

        public static PatientType GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return PatientTypeDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }

        /// <summary>
        /// Returns the types whose ID is in entityIDs. An empty array gives an empty list, and
        /// repeated IDs in the array still give each type once because the Where filters rows.
        /// </summary>
        public static IList<PatientType> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            return dc.PatientTypes.Where(x => entityIDs.Contains(x.ID)).ToList();
        }
    }
}
