// Reads and writes chart tabs and chart summaries.
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Accessor.Configuration
{
    /// <summary>
    /// Methods without a dc parameter create their own DataContextWrapper(false).
    /// </summary>
    public static class ChartTabDAO
    {
        /// <summary>
        /// Returns a deferred query on a new context; it runs only when enumerated.
        /// </summary>
        public static IQueryable<ChartTab> GetList()
        {
            return new DataContextWrapper(false).ChartTabs;
        }

        public static ChartTab GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.ChartTabs.FirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// Returns the first tab with this code, or null when none has it.
        /// </summary>
        public static ChartTab GetSingleByCode(string code)
        {
            return new DataContextWrapper(false).ChartTabs.FirstOrDefault(x => x.Code == code);
        }

        /// <summary>
        /// Gives null when the ID is not found; otherwise a copy without ID and Code, ready for
        /// Add.
        /// </summary>
        public static ChartTab GetSingleForCopy(int id)
        {
            return ConfigDAOHelper.CopyForInsert(GetSingle(new DataContextWrapper(false), id));
        }

        /// <summary>
        /// Stamps Created* and Modified*, inserts, submits, and returns the ID the database
        /// generated.
        /// </summary>
        public static int Add(IDataContextWrapper dc, ChartTab entity, bool isCopy)
        {
            ConfigDAOHelper.Stamp(entity, true);
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        /// <summary>
        /// Only Modified* is stamped, with no insert here; the entity is saved through
        /// SubmitChanges on dc.
        /// </summary>
        public static void Update(IDataContextWrapper dc, ChartTab entity)
        {
            ConfigDAOHelper.Stamp(entity, false);
            dc.SubmitChanges();
        }

        /// <summary>
        /// An unknown ID returns without changes, and a found row is removed rather than marked
        /// Inactive.
        /// </summary>
        public static void Delete(int id)
        {
            var dc = new DataContextWrapper(false);
            var entity = GetSingle(dc, id);
            if (entity == null)
                return;
            dc.DeleteOnSubmit(entity);
            dc.SubmitChanges();
        }
    }

    /// <summary>
    /// Mirrors ChartTabDAO, except that GetList takes the caller's context and Update returns the
    /// ID.
    /// </summary>
    public static class ChartSummaryDAO
    {
        public static IQueryable<ChartSummary> GetList(IDataContextWrapper dc)
        {
            return dc.ChartSummaries;
        }

        public static ChartSummary GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.ChartSummaries.FirstOrDefault(x => x.ID == id);
        }

        public static ChartSummary GetSingleByCode(string code)
        {
            return new DataContextWrapper(false).ChartSummaries.FirstOrDefault(x => x.Code == code);
        }

        public static ChartSummary GetSingleForCopy(int id)
        {
            return ConfigDAOHelper.CopyForInsert(GetSingle(new DataContextWrapper(false), id));
        }

        public static int Add(IDataContextWrapper dc, ChartSummary entity, bool isCopy)
        {
            ConfigDAOHelper.Stamp(entity, true);
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        public static int Update(IDataContextWrapper dc, ChartSummary entity)
        {
            ConfigDAOHelper.Stamp(entity, false);
            dc.SubmitChanges();
            return entity.ID;
        }

        public static void Delete(int id)
        {
            var dc = new DataContextWrapper(false);
            var entity = GetSingle(dc, id);
            if (entity == null)
                return;
            dc.DeleteOnSubmit(entity);
            dc.SubmitChanges();
        }
    }
}
