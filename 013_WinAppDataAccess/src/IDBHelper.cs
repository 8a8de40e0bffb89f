/*
 * Declares the ADO.NET operations the data layer runs against SQL Server: non-queries, scalar,
 * table and data set queries, script execution, a database existence check, and streaming of large
 * field values to and from a Stream. Several operations come in pairs taking either a connection
 * string or an open SqlConnection.
 */
namespace WinApp.DataAccess
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.IO;

    public interface IDBHelper
    {
 /// <summary>
        /// ExecuteNonQuery
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        int ExecuteNonQuery(string connectionString, string sql, params SqlParameter[] @params);

        /// <summary>
        /// ExecuteNonQuery
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="sql"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        int ExecuteNonQuery(SqlConnection connection, string sql, params SqlParameter[] @params);

        /// <summary>
        /// The new() constraint lets an implementation create TTable itself, so a typed DataTable
        /// subclass can be returned.
        /// </summary>
        TTable Query<TTable>(string connectionString, string sqlString) where TTable : DataTable, new();

        DataSet QuerySet(string connectionString,string sqlString);

        TTable Query<TTable>(string connectionString, string sqlString, params SqlParameter[] @params) where TTable : DataTable, new();

        TTable Query<TTable>(SqlConnection conn, string sqlString, params SqlParameter[] @params) where TTable : DataTable, new();

        /// <summary>
        /// ShareDatabaseInitializer calls this with the practice list connection string and the
        /// name of the database to look for.
        /// </summary>
        bool ExistDatabase(string connectionString, string dbName);

        void ExecuteScriptWithGo(SqlConnection conn, string sql);
        void ExecuteScriptWithGo(string connectionString, string sql);


        IList<object> GetValues(string connectionString, string sql, int i);

        void WriteFieldToStream(DbConnection connection, Stream stream, string sql, params SqlParameter[] @params);

        void WriteToDatabase(DbConnection connection, string sql, Stream stream, string largeFieldParameter, params SqlParameter[] @params);

        /// <summary>
        /// Returns the raw first value; the shown callers cast it to int or call ToString through a
        /// null-conditional.
        /// </summary>
        object ExecuteScalar(string connectionString, string sql);
    }
}
