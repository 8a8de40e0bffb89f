/*
 * Creates IDbConnectionExt instances by parsing a connection string into a new DbConnectionExt.
 */
namespace WinApp.DataAccess.Connection
{
    using UICommon;
    using WinApp.DataAccess;

    public class DbConnectionExtFactory : IDbConnectionExtFactory
    {
        public IDbConnectionExt CreateDbConnectionExt(string connectionString)
        {
            return new DbConnectionExt(connectionString);
        }
    }
}
