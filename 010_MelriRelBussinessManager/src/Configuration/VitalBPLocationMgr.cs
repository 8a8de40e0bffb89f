using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Configuration;

namespace MelriRel.BussinessManager.Configuration
{
    /// <summary>
    /// Thin pass-through to VitalBPLocationDAO; every query runs on the context the caller
    /// supplies.
    /// </summary>
    public static class VitalBPLocationMgr
    {
        /// <summary>
        /// Get VitalBPLocation list
        /// </summary>
        /// <param name="dc">Current DataContext object</param>
        /// <returns>List of VitalBPLocations</returns>
        public static IQueryable<VitalBPLocation> GetList(IDataContextWrapper dc)
        {
            // The IQueryable runs only when it is enumerated, so dc must stay undisposed until the
            // caller has read the results.
            return VitalBPLocationDAO.GetList(dc);
        }

        /// <summary>
		/// Get a VitalBPLocation as an entity
		/// </summary>
		/// <param name="dc">Current DataContext object</param>
		/// <param name="id">a primary key value</param>
		/// <returns>VitalBPLocation where ID = @id</returns>
		public static VitalBPLocation GetSingle(IDataContextWrapper dc, int id)
		{
		    return VitalBPLocationDAO.GetSingle(dc, id);
		}

		/// <summary>
		/// Get a VitalBPLocation by whitespace insensitive name
		/// </summary>
		/// <param name="dc">Current DataContext object</param>
		/// <param name="name">in string with whitespace ignored</param>
		/// <returns>VitalBPLocation</returns>
		public static VitalBPLocation GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
		{
		    return VitalBPLocationDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
		}
	}
}
