// Reads and saves the Lytec sync settings: database setting, table filters, column maps and value mappings.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Accessor.LytecSyncs
{
    /// <summary>
    /// GetSingle treats the setting table as holding one row: with several rows the lowest ID wins,
    /// and an empty table gives null.
    /// </summary>
    public static class LytecDatabaseSettingDAO
    {
        public static LytecDatabaseSetting GetSingle(IDataContextWrapper dc)
        {
            return dc.GetEntities<LytecDatabaseSetting>().OrderBy(x => x.ID).FirstOrDefault();
        }

        // (connected, message, decrypted Lytec connection string).
        public static Tuple<bool, string, string> TryConnectLytec(IDataContextWrapper dc)
        {
            var setting = GetSingle(dc);
            // A missing row or a blank stored string fails at once, with a null connection string
            // and no connection attempt.
            if (setting == null || StringHelper.IsBlank(setting.ConnectionString))
            {
                return new Tuple<bool, string, string>(false, "The Lytec database is not set up.", null);
            }
            // Decryption runs before the try block, so an exception from it reaches the caller
            // instead of becoming a failed tuple.
            string connectionString = setting.DecryptedConnectionString;
            try
            {
                if (new DbConnectionExt(connectionString).TestConnection(false, 15))
                {
                    return new Tuple<bool, string, string>(true, string.Empty, connectionString);
                }
                return new Tuple<bool, string, string>(false, "Cannot connect to the Lytec database.", connectionString);
            }
            catch (Exception ex)
            {
                // Any exception from opening the connection becomes a failed result carrying its
                // message, with the decrypted string still returned.
                return new Tuple<bool, string, string>(false, ex.Message, connectionString);
            }
        }

        // The connection string is stored encrypted; returns the setting's ID.
        public static int SaveOrUpdate(IDataContextWrapper dc, LytecDatabaseSetting entity)
        {
            // The entity must carry the plain connection string, because it is encrypted in place;
            // saving the same object twice encrypts the already encrypted text again.
            entity.ConnectionString = PracticeDBHelper.EncryptConnectionString(entity.ConnectionString);
            entity.ModifiedDate = DateTime.Now;
            entity.ModifiedBy = App.UserName;
            // ID <= 0 marks a new row to insert. Nothing attaches a row with a positive ID here,
            // so it is saved only if dc already tracks it.
            if (entity.ID <= 0)
            {
                dc.InsertOnSubmit(entity);
            }
            dc.SubmitChanges();
            // ID is database-generated, so after SubmitChanges a new row's ID holds the value the
            // database gave it.
            return entity.ID;
        }

        public static void SaveOrUpdateTableFilter(IDataContextWrapper dc, LytecTableFilter tableFilter)
        {
            tableFilter.ModifiedDate = DateTime.Now;
            tableFilter.ModifiedBy = App.UserName;
            if (tableFilter.ID <= 0)
            {
                dc.InsertOnSubmit(tableFilter);
            }
            dc.SubmitChanges();
        }
    }

    public static class LytecColumnMapDAO
    {
        public static List<LytecColumnMap> GetList(IDataContextWrapper dc)
        {
            return dc.GetEntities<LytecColumnMap>().ToList();
        }

        /// <summary>
        /// Add only queues the insert and Update only stamps the audit fields. Neither submits, so
        /// the caller must call SubmitChanges.
        /// </summary>
        public static void Add(IDataContextWrapper dc, LytecColumnMap entity)
        {
            dc.InsertOnSubmit(entity);
        }

        public static void Update(IDataContextWrapper dc, LytecColumnMap entity)
        {
            entity.ModifiedDate = DateTime.Now;
            entity.ModifiedBy = App.UserName;
        }
    }

    public static class LytecValueMappingDAO
    {
        // Without includeNotMappedRows only rows that carry a Lytec value are returned.
        public static List<LytecValueMapping> GetList(IDataContextWrapper dc, bool includeNotMappedRows)
        {
            var query = dc.GetEntities<LytecValueMapping>();
            if (!includeNotMappedRows)
            {
                // Null and empty Lytec values are both dropped; values made only of white space
                // are kept.
                query = query.Where(x => x.LytecValue != null && x.LytecValue != string.Empty);
            }
            return query.ToList();
        }

        /// <summary>
        /// Same pattern as LytecColumnMapDAO: nothing is written until the caller submits.
        /// </summary>
        public static void Add(IDataContextWrapper dc, LytecValueMapping entity)
        {
            dc.InsertOnSubmit(entity);
        }

        public static void Update(IDataContextWrapper dc, LytecValueMapping entity)
        {
            entity.ModifiedDate = DateTime.Now;
            entity.ModifiedBy = App.UserName;
        }
    }
}
