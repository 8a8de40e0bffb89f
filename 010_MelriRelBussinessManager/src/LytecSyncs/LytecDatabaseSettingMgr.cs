/*
 * Front for Lytec connection settings and per-entity table filters, mostly delegating to
 * LytecDatabaseSettingDAO, while the filter lookups and the sync-date overload query
 * dc.LytecTableFilters directly. The sync-date overload keeps one filter row per entity type,
 * matched by EntityTypeID, and stores the given syncDateTime as its FilterDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.LytecSyncs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.LytecEntities;
using WinApp;
namespace MelriRel.BussinessManager.LytecSyncs
{
    public static class LytecDatabaseSettingMgr
    {
        /// <summary>
        /// Returns the DAO's tuple unchanged; what its three parts mean is decided in
        /// LytecDatabaseSettingDAO.
        /// </summary>
        public static Tuple<bool, string,string> TryConnectLytec(IDataContextWrapper dc)
        {
            return LytecDatabaseSettingDAO.TryConnectLytec(dc);
        }

        public static LytecDatabaseSetting GetSingle(IDataContextWrapper dc)
        {
           return LytecDatabaseSettingDAO.GetSingle(dc);
        }

        public static IList<LytecTableFilter> GetList(DataContextWrapper dc)
        {
            return dc.LytecTableFilters.ToList();
        }

        public static int SaveOrUpdate(IDataContextWrapper dc, LytecDatabaseSetting entity)
        {
            return LytecDatabaseSettingDAO.SaveOrUpdate(dc, entity);
        }

        public static void SaveOrUpdateTableFilter(IDataContextWrapper dc,LytecTableFilter tableFilter)
        {
            LytecDatabaseSettingDAO.SaveOrUpdateTableFilter(dc, tableFilter);
        }

        public static LytecTableFilter GetTableFilter(IDataContextWrapper dc, LytecEntityType entityType)
        {
            // Yields null when the entity type has no filter row yet.
            return dc.LytecTableFilters.FirstOrDefault(x => x.EntityTypeID == entityType.ID);
        }

        public static void SaveOrUpdateTableFilter(IDataContextWrapper dc, LytecEntityType entityType, DateTime syncDateTime)
        {
            // Entity types without a modified-date column get no filter at all, and nothing is
            // saved for them.
            if (!String.IsNullOrWhiteSpace(entityType.LytecModifiedDateColumn))
            {
                var existingTableFilter = dc.LytecTableFilters.FirstOrDefault(x => x.EntityTypeID == entityType.ID);
                // An existing row is updated in place, otherwise a new one is queued, so repeat
                // calls through this method reuse the first row for the type.
                if (existingTableFilter != null)
                {
                    existingTableFilter.FilterDate = syncDateTime;
                }
                else
                {
                    existingTableFilter = new LytecTableFilter()
                    {
                        EntityTypeID = entityType.ID,
                        FilterDate = syncDateTime,
                    };
                    dc.InsertOnSubmit<LytecTableFilter>(existingTableFilter);
                }
                // Submits straight away, so each call writes its filter on its own rather than
                // batching with other work.
                dc.SubmitChanges();
            }
        
        }
    }
}
