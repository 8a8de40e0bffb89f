/*
 * Manages user message folders, which are soft-deleted: Delete only sets IsDeleted, and the list
 * and existence checks skip such rows. Add, Update and Delete each set a MainAuditedTable entry on
 * the context before submitting.
 */
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Access data of table [UserMessageFolders].
    /// </summary>
    public class UserMessageFolderDAO
    {
        public static List<IDName> GetFolderList()
        {
            // Creates its own context through the factory and returns the ID and Name of every
            // folder not marked deleted.
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            return dc.UserMessageFolders.Where(p => !p.IsDeleted)
                .Select(p => new IDName
                {
                    ID = p.ID,
                    Name = p.Name
                }).ToList();
        }

        public static bool IsExist(IGMDataContextWrapper dc, string name)
        {
            // The name must match exactly, and a deleted folder with the same name does not count
            // as existing.
            return dc.UserMessageFolders.Where(p => !p.IsDeleted).Any(p => p.Name == name);
        }

        public static UserMessageFolder GetSingle(IGMDataContextWrapper dc, int userMessgeFolderID)
        {
            return dc.UserMessageFolders.FirstOrDefault(p => p.ID == userMessgeFolderID);
        }

        public static int Add(IGMDataContextWrapper dc, UserMessageFolder userMessageFolder)
        {
            dc.InsertOnSubmit(userMessageFolder);
            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(UserMessageFolder),
                Action = Doddle.Linq.Audit.AuditAction.Insert,
                Entity = userMessageFolder
            };

            dc.SubmitChanges();
            return userMessageFolder.ID;
        }

        public static void Update(IGMDataContextWrapper dc, UserMessageFolder userMessageFolder)
        {
            // Only Name is copied onto the tracked row, so other fields changed on
            // userMessageFolder are not saved. With no row for the ID, uMFolder is null and the
            // assignment below throws.
            var uMFolder = dc.GetEntities<UserMessageFolder>().FirstOrDefault(p => p.ID == userMessageFolder.ID);
            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(UserMessageFolder),
                Action = Doddle.Linq.Audit.AuditAction.Update,
                Entity = userMessageFolder
            };
            uMFolder.Name = userMessageFolder.Name;
            dc.SubmitChanges();
        }

        public static void Delete(IGMDataContextWrapper dc, int userMessageFolderID)
        {
            var uMFolder = dc.GetEntities<UserMessageFolder>().FirstOrDefault(p => p.ID == userMessageFolderID);
            // The row stays in the table; setting IsDeleted and auditing it as a Delete hides it
            // from GetFolderList and IsExist. An unknown ID leaves uMFolder null, and this line
            // throws.
            uMFolder.IsDeleted = true;
            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(UserMessageFolder),
                Action = Doddle.Linq.Audit.AuditAction.Delete,
                Entity = uMFolder
            };
            dc.SubmitChanges();
        }
    }
}
