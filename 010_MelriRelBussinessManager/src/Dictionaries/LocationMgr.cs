/*
 * Static facade for locations that mixes direct queries on the caller's context with LocationDAO
 * lookups by ID, code and whitespace-insensitive name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Dictionaries
{
	public static class LocationMgr
	{
		public static IQueryable<Location> GetList(
			IDataContextWrapper dc)
		{
			return dc.Locations;
		}
		
		public static IList<Location> GetList(IDataContextWrapper dc, int[] entityIDs)
		{
			return dc.Locations.Where(x => entityIDs.Contains(x.ID)).ToList();
		}

        public static Location GetSingle(IDataContextWrapper dc, int id)
        {
            return LocationDAO.GetSingle(dc, id);
        }

	    /// <summary>
	    /// Projects only the Name column for the matching ID; when no location has that ID,
	    /// FirstOrDefault returns null.
	    /// </summary>
	    public static string GetName(IDataContextWrapper dc, int id)
	    {
	        return dc.Locations.Where(x => x.ID == id).Select(x => x.Name).FirstOrDefault();
	    }

        /// <summary>
        /// Convenience overload that opens a new DataContextWrapper and delegates to the
        /// context-taking version below.
        /// </summary>
        public static Location GetSingleByCode(string code)
        {
            return LocationDAO.GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Location GetSingleByCode(IDataContextWrapper dc, string code)
        {
            return LocationDAO.GetSingleByCode(dc, code);
        }

        public static Location GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return LocationDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
        }
    }
}
