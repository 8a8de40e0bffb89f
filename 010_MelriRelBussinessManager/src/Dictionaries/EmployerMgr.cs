using System;
using System.Collections.Generic;
using System.Linq;

using WinApp;

using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Dictionaries
{
    /// <summary>
    /// Static lookups for employers. Methods without a dc parameter leave the data context choice
    /// to the DAO.
    /// </summary>
    public static class EmployerMgr
    {
        #region Public Properties

        /// <summary>
        /// Retrieves an existing entity.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static Employer GetSingle(IDataContextWrapper dc, int id)
        {
            return EmployerDAO.GetSingle(dc, id);
        }
        /// <summary>
        /// Retrieves the employer with the specified code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public static Employer GetSingleByCode(string code)
        {
            // No dc is passed, so pending changes in a caller's context are not seen.
            return EmployerDAO.GetSingleByCode(code);
        }
        /// <summary>
        /// Retrieves a single type entity by name.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="value">The value.</param>
        /// <returns>Returns the single instance by the name provided.</returns>
        public static Employer GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string value)
        {
            return EmployerDAO.GetSingleByWhiteSpaceInsensitiveName(dc, value);
        }
        /// <summary>
        /// Creates the list.
        /// </summary>
        /// <param name="dc">The dc.</param>
        public static IList<Employer> GetList(IDataContextWrapper dc)
        {
            // Loads the whole employer table into memory with no filter or ordering.
            return dc.Employers.ToList();
        }
        /// <summary>
        /// Gets a List of entities by a list of entity ID's.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entityIDs">The entity I ds.</param>
        public static IList<Employer> GetList(IDataContextWrapper dc, int[] entityIDs)
        {
            // entityIDs becomes a SQL IN list. An empty array returns an empty list, and unknown
            // IDs are simply absent.
            return dc.Employers.Where(x => entityIDs.Contains(x.ID)).ToList();
        }
        #endregion
    }
}
