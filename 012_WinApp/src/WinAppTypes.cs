/*
 * Shared data-access contracts and small settings types. IGetSequenceNumber offers the sequence
 * procedure and typed entity queries, and its procedure method has the same signature as
 * WinAppDataContext's mapped method. IWinAppDataContextWrapper lists the DataContext-style
 * operations for queuing inserts and deletes, submitting, conflict handling and raw SQL.
 * ProfileSetting pairs a profile storage type with its folder, and Constants holds the application
 * folder name.
 */
using System;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using WinApp.Entities;
using WinApp.Enums;

namespace WinApp
{
    public interface IGetSequenceNumber
    {
        /// <summary>
        /// Same parameters and return type as WinAppDataContext.spGetSequenceNumber: the sequence
        /// type and the step, with the first reserved number in the single result row.
        /// </summary>
        ISingleResult<spGetSequenceNumberResult> spGetSequenceNumber(string type, int? step);

        IQueryable<TEntity> GetEntities<TEntity>() where TEntity : class;
    }

    public interface IWinAppDataContextWrapper
    {
        void Refresh(RefreshMode refreshMode, object entity);

        string ConnectionString { get; }

        void DeleteAllOnSubmit<TEntity>(IQueryable<TEntity> entities) where TEntity : class;

        void SubmitChanges();

        void SubmitChanges(ConflictMode conflictMode);

        void DeleteOnSubmit<TEntity>(TEntity entity) where TEntity : class;

        ChangeConflictCollection ChangeConflicts { get; }

        DbConnection Connection { get; }

        ChangeSet GetChangeSet();

        void InsertOnSubmit<TEntity>(TEntity entity) where TEntity : class;

        TEntity GetOriginalEntityState<TEntity>(TEntity entity) where TEntity : class;

        int ExecuteCommand(string sql, params object[] parameters);

        int ExecuteNonQuery(string sql, SqlParameter[] parameters);

        DbCommand GetCommand(IQueryable query);

        IMultipleResults Translate(DbDataReader dr);

        DbDataReader ExecuteReader(string sql);

        DbDataReader ExecuteReader(string sql, params SqlParameter[] @params);
    }

    public class ProfileSetting
    {
        public ProfileSetting(UserProfileStorageType storageType, string storageFolder)
        {
            // Both values are fixed here; the private setters let nothing outside the class change
            // them afterwards.
            StorageType = storageType;
            StorageFolder = storageFolder;
        }

        public UserProfileStorageType StorageType { get; private set; }

        public string StorageFolder { get; private set; }
    }

    public static class Constants
    {
        // The folder under the user's roaming AppData that holds this application's files.
        public const string ELRATIA_NAME = "ELRATIA";
    }
}
