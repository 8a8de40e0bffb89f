/*
 * Records audit entries for the pending changes of one entity type before a derived DAO submits
 * them. It reads the data context's change set and, for each insert, update and delete of type
 * TEntity, assigns a MainAuditedTable entry with the matching action to the context.
 */
using System.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.DataAccess.Interfaces;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Base DataAccess Object.
    /// </summary>
    public abstract class BaseDAO
    {
        protected void Audit<TEntity>(IGMDataContextWrapper dc)
            where TEntity : IEntity
        {
            // With no change set there is nothing to audit, so the method returns before
            // enumerating anything.
            if (dc.GetChangeSet() == null)
            {
                return;
            }

            foreach (var entity in dc.GetChangeSet().Inserts.OfType<TEntity>())
            {
                // MainAuditedTable holds one entry, so each assignment replaces the one before;
                // after all three loops it holds the entry for the last matching delete, else
                // update, else insert.
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(TEntity),
                    Action = Doddle.Linq.Audit.AuditAction.Insert,
                    Entity = entity
                };
            }
            foreach (var entity in dc.GetChangeSet().Updates.OfType<TEntity>())
            {
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(TEntity),
                    Action = Doddle.Linq.Audit.AuditAction.Update,
                    Entity = entity
                };
            }
            foreach (var entity in dc.GetChangeSet().Deletes.OfType<TEntity>())
            {
                dc.MainAuditedTable = new MainAuditedTable
                {
                    TableType = typeof(TEntity),
                    Action = Doddle.Linq.Audit.AuditAction.Delete,
                    Entity = entity
                };
            }
        }
        
    }
}
