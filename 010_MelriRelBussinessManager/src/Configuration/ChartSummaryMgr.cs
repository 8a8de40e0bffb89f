/*
 * Thin facade over ChartSummaryDAO: every member forwards its arguments unchanged and returns the
 * DAO's result, adding no checks of its own. GetSingle, Add and Update run on the caller's
 * DataContextWrapper, GetList builds its own context, and GetSingleByCode, GetSingleForCopy and
 * Delete pass no context at all.
 */
using System.Linq;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Configuration
{
    /// <summary>
    /// Convenient class to access ChartSummary related information.
    /// Provides APIs to Add/Update/Delete respective ChartSummaryMgr objects.
    /// Mostly serves client applications to perform basic operations.
    /// </summary>
    public static class ChartSummaryMgr
    {
        public static IQueryable<ChartSummary> GetList()
        {
            // The query is obtained through a context created here on each call, not through one
            // the caller supplies, so it cannot be combined with a caller's pending changes.
            return ChartSummaryDAO.GetList(new DataContextWrapper(false));
        }

        public static ChartSummary GetSingle(DataContextWrapper dc, int id)
        {
            return ChartSummaryDAO.GetSingle(dc, id);
        }

        public static ChartSummary GetSingleByCode(string code)
        {
            return ChartSummaryDAO.GetSingleByCode(code);
        }

        public static ChartSummary GetSingleForCopy(int id)
        {
            return ChartSummaryDAO.GetSingleForCopy(id);
        }

        #region modification
        public static int Add(DataContextWrapper dc, ChartSummary entity, bool isCopy)
        {
            return ChartSummaryDAO.Add(dc, entity, isCopy);
        }

        public static int Update(DataContextWrapper dc, ChartSummary entity)
        {
            return ChartSummaryDAO.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            ChartSummaryDAO.Delete(id);
        }
        #endregion
    }
}
