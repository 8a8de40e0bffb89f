/*
 * Forwards ChartTab reads and writes to ChartTabDAO, and adds one query that finds the chart tab
 * chosen in the current user's preferences. Apart from GetLoggedChartTab, every member passes its
 * arguments straight through: GetSingle, Update and Add take the caller's IDataContextWrapper,
 * while GetList, Delete, GetSingleForCopy and GetSingleByCode take none.
 */
using System.Linq;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.BussinessManager.Configuration
{
    /// <summary>
    /// Convenient class to access ChartTab related information.
    /// Provides APIs to Add/Update/Delete respective ChartTab objects.
    /// Mostly serves client applications to perform basic operations.
    /// </summary>
    public static class ChartTabMgr
    {
        #region special
        /// <summary>
        /// Joins ChartTab to UserPreference on UserPreference.ChartTabID, keeps the rows whose
        /// UserID equals App.UserGID and returns the first matching tab. The result is null when
        /// the user has no preference row or the row points to no existing tab; if several rows
        /// match, which one wins is not fixed because the query has no ordering.
        /// </summary>
        public static ChartTab GetLoggedChartTab()
        {
            DataContextWrapper dc = new DataContextWrapper(false);
            return dc.GetEntities<ChartTab>().Join(dc.GetEntities<UserPreference>(), ct => ct.ID, u => u.ChartTabID, (ct, u) => new { ct, u })
                .Where(x => x.u.UserID == App.UserGID).Select(x => x.ct)
                .FirstOrDefault();
        }
        #endregion

        public static IQueryable<ChartTab> GetList()
        {
            return ChartTabDAO.GetList();
        }

        public static ChartTab GetSingle(IDataContextWrapper dc, int ID)
        {
            return ChartTabDAO.GetSingle(dc, ID);
        }


        #region modification
        public static void Delete(int id)
        {
            ChartTabDAO.Delete(id);
        }
        public static ChartTab GetSingleForCopy(int id)
        {
            return ChartTabDAO.GetSingleForCopy(id);
        }
        public static ChartTab GetSingleByCode(string code)
        {
            return ChartTabDAO.GetSingleByCode(code);
        }

        public static void Update(IDataContextWrapper dc, ChartTab chartTab)
        {
            ChartTabDAO.Update(dc, chartTab);
        }

        /// <summary>
        /// The parameter named chiefComplaint is the ChartTab to add; it and isCopy go unchanged to
        /// ChartTabDAO.Add, whose int result is returned.
        /// </summary>
        public static int Add(IDataContextWrapper dc, ChartTab chiefComplaint, bool isCopy)
        {
            return ChartTabDAO.Add(dc, chiefComplaint, isCopy);
        }
        #endregion

    }
}
