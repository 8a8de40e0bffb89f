/*
 * Static data access for Multimedia rows, each tied to a type ID and an entity ID: deferred
 * queries by type, entity and category, key lookups, an audited add and update, and deletes that
 * also remove the rows' stored content. Each write sets the context's MainAuditedTable to an Add,
 * Update or Delete record for the entity before calling SubmitChanges. Some methods run on a
 * context passed in by the caller, while others create their own through the factory from
 * UICommon.L, a new GMDataContextWrapper or a GMDataContext. CheckSignoff loads a row and then
 * saves it through Update on that same context.
 */
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Exceptions;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// A helper class to access SQL
    /// </summary>
    public static class MultimediaDAO
    {
        /// <summary>
        /// Resolves a new context from the factory on each call; the returned query is deferred and
        /// runs only when the caller enumerates it.
        /// </summary>
        public static IQueryable<Multimedia> GetList(int typeID, int entityID)
        {
            return GetList(UICommon.L.Get<IGMDataContextWrapperFactory>().Create(), typeID, entityID);
        }
        /// <summary>
        /// Uses the same filter as GetList, but reads the vMultimedia entity set instead of the
        /// Multimedias table.
        /// </summary>
        public static IQueryable<vMultimedia> GetvMultimediaList(int typeID, int entityID)
        {
            return UICommon.L.Get<IGMDataContextWrapperFactory>().Create().GetEntities<vMultimedia>().Where(mm => mm.TypeID == typeID && mm.EntityID == entityID);
        }

        /// <summary>
        /// Each Multimedia entity is mapped to a Type and an Entity
        /// </summary>
        public static IQueryable<Multimedia> GetList(IGMDataContextWrapper dc, int typeID, int entityID)
        {
            // A row must match both values, so typeID 2 with entityID 10 does not return rows of
            // type 2 that belong to other entities.
            return dc.Multimedias.Where(mm => mm.TypeID == typeID && mm.EntityID == entityID);
        }

        /// <summary>
        /// The result is built as a list inside the using block, so the context can be disposed
        /// before the caller reads it. Common rows whose file path lookup comes back null, empty or
        /// whitespace are left out.
        /// </summary>
        public static List<Multimedia> GetCommonList()
        {
            List<Multimedia> list = new List<Multimedia>();
            using (var dc = new GMDataContextWrapper())
            {
                // ToList reads all common rows first, so each path lookup on the same context runs
                // after that query has finished. One lookup is made per row.
                foreach (var each in dc.Multimedias.Where(mm => mm.TypeID == MultimediaType.Common.ID).ToList())
                {
                    string path = MultimediaFileName.GetMultimediaFilePath(dc, each.ID);
                    if (!string.IsNullOrWhiteSpace(path))
                    {
                        list.Add(each);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Unlike the parameterless overload, this one stays a deferred query on a context made by
        /// Create(false) and checks no file paths.
        /// </summary>
        public static IQueryable<Multimedia> GetCommonList(int categoryID)
        {
            return UICommon.L.Get<IGMDataContextWrapperFactory>().Create(false).Multimedias.Where(mm => mm.TypeID == MultimediaType.Common.ID && mm.CategoryID == categoryID);
        }

        /// <summary>
        /// Get a single enitiy object by using primary key
        /// </summary> 
        public static Multimedia GetSingle(IGMDataContextWrapper dc, int id)
        {
            // Returns null when no row has the key.
            return dc.Multimedias.FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// Runs on its own GMDataContext, which is disposed as soon as the row has been read.
        /// </summary>
        public static Multimedia GetSingle(int id)
        {
            using (var dc = new GMDataContext())
            {
                return dc.Multimedias.FirstOrDefault(entity => entity.ID == id);
            }
        }

        /// <summary>
        /// Add a new item to the database.
        /// </summary> 
        public static int Add(IGMDataContextWrapper dc, Multimedia entity)
        {

            // Returns -1 and inserts nothing for a null entity or for one that already has a
            // positive ID. An ID of zero or below counts as new.
            if ((entity == null) || (entity.ID > 0))
            {
                return -1;
            }

            // Validation can throw here, before anything is queued or audited.
            entity.Validate(dc).ThrowException();

            dc.MainAuditedTable = new MainAuditedTable(typeof(Multimedia), AuditAction.Add, entity);
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            // The ID is read only after SubmitChanges has run.
            return entity.ID;
        }


        /// <summary>
        /// Update/add Consent for report
        /// </summary>
        public static void CheckSignoff(int multimeidaID, bool isSignoff, string signoff = null, int? messageID = null)
        {
            // Only negative IDs are rejected here; zero goes on to the lookup.
            if (multimeidaID < 0)
            {
                return;
            }

            using (var dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create(false))
            {
                // Null if no row has this ID, in which case there is nothing to update.
                Multimedia multimedia = GetSingle(dc, multimeidaID);
                if (multimedia == null)
                {
                    return;
                }
                // Both values are overwritten on every call, so passing no signoff clears any
                // stored one.
                multimedia.IsNeedSignoff = isSignoff;
                multimedia.Signoff = signoff;

                // A message ID is stored only if none is set yet. With a stored 5 and a new 9, the
                // value stays 5.
                if (messageID != null)
                {
                    if (multimedia.SignoffMessageID == null)
                    {
                        multimedia.SignoffMessageID = messageID;
                    }
                }

                Update(dc, multimedia);
            }
        }

        /// <summary>
        /// Update the entity by using it primary key. 
        /// </summary>
        public static void Update(IGMDataContextWrapper dc, Multimedia entity)
        {
            // A null entity or one with no positive ID is ignored without an error.
            if ((entity == null) || (entity.ID <= 0))
            {
                return;
            }

            entity.Validate(dc).ThrowException();

            dc.MainAuditedTable = new MainAuditedTable(typeof(Multimedia), AuditAction.Update, entity);

            dc.SubmitChanges();
        }

        /// <summary>
        /// Delete the entity by using its primary key.
        /// </summary>
        public static void Delete(IGMDataContextWrapper dc, int id)
        {
            // Deleting an ID that has no row does nothing.
            var entity = GetSingle(dc, id);
            if (entity == null)
            {
                return;
            }
            else if (entity.HasAttached(dc))
            {
                // Throws before anything is removed when HasAttached reports that the row is still
                // in use.
                throw new DeleteAttachedEntityException("Multimedia", id, entity.ShowName);
            }

            dc.MainAuditedTable = new MainAuditedTable(typeof(Multimedia), AuditAction.Delete, entity);
            // Delete Multimedia's content from database at first
            DeleteMultimediaContent(dc, entity.ID);
            // The content rows are removed by a command that runs immediately, while this row
            // delete waits for the SubmitChanges below.
            dc.DeleteOnSubmit(entity);

            dc.SubmitChanges();
        }

        /// <summary>
        /// Delete the non-common entity by using its primary key, together with its MultimediaContent.
        /// </summary>
        public static void DeleteNonCommonMultimedia(int multimediaID)
        {
            if (multimediaID > 0)
            {
                // Table names are taken from the LINQ mapping. The ID and the common type ID are
                // passed as {0} and {1} command parameters.
                using (var dc = new GMDataContext())
                {
                    // Both deletes run as one command; the TypeID filter keeps common attachments,
                    // and the content delete skips any ID that is still a common attachment.
                    dc.ExecuteCommand("Delete From " + dc.Mapping.GetTable(typeof(Multimedia)).TableName + " Where ID = {0} And TypeID != {1};Delete from " + dc.Mapping.GetTable(typeof(MultimediaContent)).TableName + " where MultimediaID = {0} And Not Exists (Select 1 From " + dc.Mapping.GetTable(typeof(Multimedia)).TableName + " Where ID = {0} And TypeID = {1})", multimediaID, MultimediaType.Common.ID);
                }
            }
        }

        public static void DeleteMultimediaContent(IGMDataContextWrapper dc, int multimediaID)
        {
            if (multimediaID > 0)
            {
                // Uses a fixed table name rather than the mapping. IDs of zero or below run no
                // command.
                dc.ExecuteCommand("Delete From Com_MultimediaContent Where MultimediaID = {0}", multimediaID);
            }
        }

        /// <summary>
        /// Takes entityID before the type, which is the reverse of GetList's parameter order.
        /// </summary>
        public static bool Any(IGMDataContextWrapper dc, int entityID, int entityType)
        {
            return dc.Multimedias.Any(mm => mm.TypeID == entityType && mm.EntityID == entityID);
        }

        /// <summary>
        /// True if the table has any row at all, whatever its type.
        /// </summary>
        public static bool Any(IGMDataContextWrapper dc)
        {
            return dc.Multimedias.Any();
        }
    }
}
