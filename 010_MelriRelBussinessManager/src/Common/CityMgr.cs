/*
 * Thin static layer over CityDAO for finding cities by zip code or by a name that ignores
 * whitespace. Add inserts a city built from an address, but only when the address is complete and
 * no city with that zip code is already stored.
 */
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Common;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Interfaces;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Common
{
    public static class CityMgr
    {

        public static City GetByZipCode(IDataContextWrapper dc, string zipCode)
		{
			return CityDAO.GetByZipCode(dc, zipCode);
        }

		public static City GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
		{
			return CityDAO.GetSingleByWhiteSpaceInsensitiveName(dc, name);
		}

		//Creates new city in the database if this one doesn't exist. 
		public static void Add(IAddress addr)
		{
			// Returns without doing anything if any required piece is missing. That covers a null
			// address, a blank city name, a blank zip code and a null state ID.
			if (addr == null || StringHelper.IsBlank(addr.CityName) || StringHelper.IsBlank(addr.ZipCode) || !addr.StateID.HasValue)
				return;

			// Add makes its own data context from the factory instead of taking one from the
			// caller.
			var dc = L.Get<IDataContextWrapperFactory>().Create();
			// Zip code alone decides whether the city exists. A stored city with the same zip code
			// but a different name is left unchanged.
			var cityEntity = CityDAO.GetByZipCode(dc, addr.ZipCode);

			if (cityEntity == null)
			{
				cityEntity = new City
				{
					Name = addr.CityName,
					StateID = addr.StateID.Value,
					ZipCode = addr.ZipCode,
					ZipCodeExt = addr.ZipCodeExt
				};

				CityDAO.Add(dc, cityEntity);
			}
		}
    }
}
