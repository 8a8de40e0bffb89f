using System.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Access data of table [ScanSetting].
    /// </summary>
    public static class ScanSettingDAO
    {
        /// <summary>
        /// Adds the or update.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <param name="entity">The entity.</param>
        public static void AddOrUpdate(IGMDataContextWrapper dc, ScanSetting entity)
        {
            // A non-positive ID means a new row. Otherwise only tracked changes are saved, audited
            // as an Update.
            if (entity.ID <= 0)
            {
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(ScanSetting),
                    Action = Doddle.Linq.Audit.AuditAction.Insert,
                    Entity = entity
                };
                dc.InsertOnSubmit(entity);
            }
            else
            {
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(ScanSetting),
                    Action = Doddle.Linq.Audit.AuditAction.Update,
                    Entity = entity
                };
            }

            dc.SubmitChanges();
        }

        /// <summary>
        /// Gets the single.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static ScanSetting GetSingle(GMDataContextWrapper dc, int id)
        { 
            return dc.ScanSettings.FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// Gets the first or new setting.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <returns></returns>
        public static ScanSetting GetFirstOrNewSetting(IGMDataContextWrapper dc)
        {
            var setting = dc.ScanSettings.FirstOrDefault();

            if (setting == null)
            {
                setting = new ScanSetting();

                setting.PageSize = 1;
                setting.Gray = true;
                setting.JPG = true;
            }

            return setting;
        }
    }
}
