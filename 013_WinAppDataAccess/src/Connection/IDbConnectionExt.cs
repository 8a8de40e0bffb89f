/*
 * Connection settings whose DatabaseName can be changed before DbConnectionString is read, plus a
 * connectivity test that reports failure as false or as an exception.
 */
namespace WinApp.DataAccess.Connection
{
    using System.Data.SqlClient;
    using UICommon;

    /// <summary>
    /// IDbConnectionExt
    /// </summary>
    public interface IDbConnectionExt
    {
        string DbConnectionString { get; }
        string DatabaseName { get; set; }

        bool TestConnection(bool throwExceptionIfFailed, int connectionTimeout = 15);

        bool TestConnection(bool throwExceptionIfFailed, string testSql, int connectionTimeout = 15);
    }
}
