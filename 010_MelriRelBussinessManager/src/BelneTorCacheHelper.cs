/*
 * Starts a background task, without waiting for it, that asks TableHelper for the data context
 * models of MelriRelDataContext.
 */
using Doddle.Linq.Audit.LinqToSql;
using System.Threading.Tasks;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager
{
    public static class BelneTorCacheHelper
    {
        public static void CacheDataContextTables()
        {
            Task.Run(() =>
            {
                new TableHelper().GetDataContextModels(typeof(MelriRelDataContext));
            });
        }
    }
}
