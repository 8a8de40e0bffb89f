/*
 * Turns a connection string into an editable IDbConnectionExt.
 */
namespace WinApp.DataAccess.Connection
{

    public interface IDbConnectionExtFactory
    {
        IDbConnectionExt CreateDbConnectionExt(string connectionString);
    }
}
