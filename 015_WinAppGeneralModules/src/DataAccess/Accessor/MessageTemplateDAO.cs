using System.Linq;
using WinApp.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Access data of table [MessageTemplate].
    /// </summary>
    public static class MessageTemplateDAO
    {
        /// <summary>
        /// Gets the single.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public static MessageTemplate GetSingle(IGMDataContextWrapper dc, int id)
        {
            return dc.MessageTemplates.FirstOrDefault(m => m.ID == id);
        }

        /// <summary>
        /// Opens its own context, so the returned entity is not tracked by any caller's context.
        /// </summary>
        public static MessageTemplate GetSingle(int id)
        {
            var dc = new GMDataContextWrapper(new GMDataContext());

            return GetSingle(dc, id);
        }

        /// <summary>
        /// Soft delete with no audit entry. An unknown ID is ignored.
        /// </summary>
        public static void Delete(int id)
        {
            var dc = new GMDataContextWrapper(new GMDataContext());
            var entity = GetSingle(dc, id);
            if (entity != null)
            {
                entity.IsDeleted = true;
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// ID 0 means a new row, audited as Copy when isCopy is set and as Insert otherwise. For
        /// any other ID, SubmitChanges saves only changes to an entity already tracked by dc,
        /// stamped with the modified date and user.
        /// </summary>
        public static int SaveOrUpdate(IGMDataContextWrapper dc, MessageTemplate entity, bool isCopy)
        {
            if (entity.ID == 0)
            {
                dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(entity, isCopy ? Doddle.Linq.Audit.AuditAction.Copy : Doddle.Linq.Audit.AuditAction.Insert);
                dc.InsertOnSubmit(entity);
            }
            else
            {
                dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable.CreateInstance(entity);
                entity.ModifiedDate = System.DateTime.Now;
                entity.ModifiedBy = App.UserName;
            }

            dc.SubmitChanges();
            return entity.ID;

        }

        /// <summary>
        /// Soft-deleted templates are not excluded, and the context is never disposed.
        /// </summary>
        public static INameCodeEntity GetSingleByCode(string code)
        {
            var gmDC = new GMDataContext();
            return gmDC.MessageTemplates.FirstOrDefault(x => x.Code == code);
        }
    }
}
