// Reads and adds cities.
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Accessor.Common
{
    public static class CityDAO
    {
        /// <summary>
        /// Returns the first match, or null if there is none. No order is given, so with duplicate
        /// ZIP codes the row returned is not fixed.
        /// </summary>
        public static City GetByZipCode(IDataContextWrapper dc, string zipCode)
        {
            return dc.Cities.FirstOrDefault(x => x.ZipCode == zipCode);
        }

        /// <summary>
        /// Spaces are removed on both sides before comparing, so "New York" matches "NewYork". A
        /// null name becomes an empty key, and the first match or null is returned.
        /// </summary>
        public static City GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = (name ?? string.Empty).Replace(" ", string.Empty);
            return dc.Cities.FirstOrDefault(x => x.Name.Replace(" ", string.Empty) == key);
        }

        /// <summary>
        /// The city is queued and submitted at once, not left for the caller to save.
        /// </summary>
        public static void Add(IDataContextWrapper dc, City city)
        {
            dc.InsertOnSubmit(city);
            dc.SubmitChanges();
        }
    }
}
