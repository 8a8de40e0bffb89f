using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Configuration;

namespace MelriRel.BussinessManager.Configuration
{
    public static class VitalTemperatureLocationMgr
    {
        public static List<WinApp.Objects.IDName> GetOrderedList()
        {
            // This uses a fresh context from the factory, not one from the caller. ToList loads
            // the whole table first, so the IDName projection and the sort by Name both run in
            // memory with the default string comparison.
            return WinApp.UICommon.L.Get<IDataContextWrapperFactory>().Create().VitalTemperatureLocations.ToList().Select(e => new WinApp.Objects.IDName(e.ID, e.Name)).OrderBy(e => e.Name).ToList();
        }

        /// <summary>
        /// Get VitalTemperatureLocation list
        /// </summary>
        /// <param name="dc">Current DataContext object</param>
        /// <returns>List of VitalTemperatureLocations</returns>
        public static IQueryable<VitalTemperatureLocation> GetList(IDataContextWrapper dc)
        {
            // The query is deferred, so it runs against dc only when enumerated; dc must still be
            // alive at that point.
            return VitalTemperatureLocationDAO.GetList(dc);
        }

        /// <summary>
		/// Get a VitalTemperatureLocation as an entity
		/// </summary>
		/// <param name="dc">Current DataContext object</param>
		/// <param name="id">a primary key value</param>
		/// <returns>VitalTemperatureLocation where ID = @id</returns>
		public static VitalTemperatureLocation GetSingle(IDataContextWrapper dc, int id)
		{
		    return VitalTemperatureLocationDAO.GetSingle(dc, id);
		}

		/// <summary>
		/// Get a VitalTemperatureLocation by whitespace insensitive name
		/// </summary>
		/// <param name="dc">Current DataContext object</param>
		/// <param name="name">in string with whitespace ignored</param>
		/// <returns>VitalTemperatureLocation</returns>
		public static VitalTemperatureLocation GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
		{
		    return VitalTemperatureLocationDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
		}
	}
}
