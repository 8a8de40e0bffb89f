/*
 * Static facade over insurance companies: reads, code and name lookups, copying, saving and
 * deleting all go to InsuranceCompanyDAO, some through its Instance and some through static
 * members. Add and Update also hand over a list of CustomFieldData to be saved with the company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class InsuranceCompanyMgr
    {
        /// <summary>
        /// Loads the whole table into memory at once, unlike the ID-filtered overload further down.
        /// </summary>
        public static IList<InsuranceCompany> GetList(IDataContextWrapper dc)
        {
            return dc.InsuranceCompanies.ToList();
        }

        public static InsuranceCompany GetSingle(IDataContextWrapper dc, int id)
        {
            return InsuranceCompanyDAO.Instance.GetSingle(dc, id);
        }

        public static InsuranceCompany GetSingleByCode(IDataContextWrapper dc, string code)
        {
            return InsuranceCompanyDAO.GetSingleByCode(dc, code);
        }

        /// <summary>
        /// Opens its own new DataContextWrapper for the lookup, so the entity returned is not
        /// attached to any context the caller is using.
        /// </summary>
        public static InsuranceCompany GetSingleByCode(string code)
        {
            return InsuranceCompanyDAO.GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static InsuranceCompany GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return InsuranceCompanyDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }

        public static InsuranceCompany GetSingleForCopy(int id)
        {
            return InsuranceCompanyDAO.GetSingleForCopy(id);
        }

        public static int Add(IDataContextWrapper dc, InsuranceCompany entity, IList<CustomFieldData> datas, bool isCopy)
        {
            return InsuranceCompanyDAO.Instance.Add(dc, entity, datas, isCopy);
        }

        public static int Update(IDataContextWrapper dc, InsuranceCompany entity, IList<CustomFieldData> datas)
        {
            return InsuranceCompanyDAO.Instance.Update(dc, entity, datas);
        }

        public static void Delete(int id)
        {
            InsuranceCompanyDAO.Delete(id);
        }

        /// <summary>
        /// Filters by ID inside the query and materializes the result; an empty array returns an
        /// empty list.
        /// </summary>
        public static IList<InsuranceCompany> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            return dc.InsuranceCompanies.Where(x => entityIDs.Contains(x.ID)).ToList();
        }
    }
}
