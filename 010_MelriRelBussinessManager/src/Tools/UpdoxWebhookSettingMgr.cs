using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.BussinessManager.Tools
{
    /// <summary>
    /// Saves webhook settings and records the audit entry for each one.
    /// </summary>
    public static class UpdoxWebhookSettingMgr
    {

        /// <summary>
        /// Gets all webhook settings.
        /// </summary>
        /// <param name="dc">The DataContext.</param>
        public static IList<UpdoxWebhookSetting> GetList(MelriRel.DataAccess.IDataContextWrapper dc)
        {

            return dc.UpdoxWebhookSettings.ToList();
        }

        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="dc">The DataContext.</param>
        /// <param name="closeSetting">The close setting.</param>
        /// <param name="summarySetting">The summary setting.</param>
        public static void SaveOrUpdate(MelriRel.DataAccess.IDataContextWrapper dc, UpdoxWebhookSetting closeSetting, UpdoxWebhookSetting summarySetting)
        {
            Guard.ArgumentNotNull(dc, nameof(dc));
            Guard.ArgumentNotNull(closeSetting, nameof(closeSetting));
            Guard.ArgumentNotNull(summarySetting, nameof(summarySetting));

            // Each call replaces dc.MainAuditedTable, so each setting is submitted before the
            // next one is prepared.
            SaveOrUpdateCore(dc, closeSetting);
            dc.SubmitChanges();
            SaveOrUpdateCore(dc, summarySetting);
            // Each setting goes in its own SubmitChanges.
            dc.SubmitChanges();
        }

        /// <summary>
        /// Saves the or update core.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The entity.</param>
        private static void SaveOrUpdateCore(MelriRel.DataAccess.IDataContextWrapper dc, UpdoxWebhookSetting entity)
        {
            // An ID of zero or less marks a new row. Positive IDs are not attached here, so an
            // update is only saved if this context already tracks the entity.
            if (entity.ID <= 0)
            {
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(UpdoxSetting),
                    Action = AuditAction.Insert,
                    Entity = entity
                };
                dc.InsertOnSubmit(entity);
            }
            else
            {
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(UpdoxSetting),
                    Action = AuditAction.Update,
                    Entity = entity
                };
            }
        }
    }
}
