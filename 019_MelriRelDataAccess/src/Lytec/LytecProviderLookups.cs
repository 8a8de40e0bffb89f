// Lookups the Lytec sync uses to find providers and referring physicians by full title (white space ignored).
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public static class ProviderDAO
    {
        public static IList<Provider> GetListByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, IList<string> names)
        {
            // Names are normalised with DAOHelper.RemoveWhiteSpace, then emptied ones are dropped
            // and duplicates removed; a null list counts as empty, and no keys means no query.
            var keys = (names ?? new List<string>()).Select(DAOHelper.RemoveWhiteSpace).Where(x => x.Length > 0).Distinct().ToList();
            if (keys.Count == 0)
            {
                return new List<Provider>();
            }
            // Providers without a full title never match, and one name can return several
            // providers.
            return dc.GetEntities<Provider>().Where(x => x.PersOrg.FullTitle != null && keys.Contains(x.PersOrg.FullTitle.Replace(" ", ""))).ToList();
        }

        public static Provider GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            // No ordering is applied, so when several providers match, which one comes first is
            // left to the query.
            return GetListByWhiteSpaceInsensitiveName(dc, new[] { name }).FirstOrDefault();
        }
    }

    public static class ReferringPhysicianDAO
    {
        public static ReferringPhysician GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            // A name that is empty after removing white space returns null without querying.
            if (key.Length == 0)
            {
                return null;
            }
            return dc.GetEntities<ReferringPhysician>().FirstOrDefault(x => x.PersOrg.FullTitle != null && x.PersOrg.FullTitle.Replace(" ", "") == key);
        }
    }
}
