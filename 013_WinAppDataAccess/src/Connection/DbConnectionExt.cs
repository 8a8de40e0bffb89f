/*
 * Holds SQL Server connection settings as separate properties, filled by parsing a connection
 * string or by SetProperties, and turns them back into a connection string on demand.
 * DbConnectionString and TestConnection both go through BuildConnString into the static
 * BuildConnectionString, so every string produced here has pooling on, a maximum pool size of 400
 * and an explicit connect timeout. DoValidate reports blank required fields into a
 * ModelStateDictionary and asks for a user name and password only when integrated security is off.
 */
using System;
using WinApp.DataAccess;

namespace WinApp.DataAccess.Connection
{
    using System.Data.SqlClient;
    using Exceptions;
    using Resources;
    using DataHelpers;
    using UICommon;

public class DbConnectionExt : IDbConnectionExt
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public bool IsTrustConnection { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Rebuilt on every read, so a change to DatabaseName or any other property shows up in the
        /// next value; the shared database code relies on this to switch catalogs.
        /// </summary>
        public string DbConnectionString
        {
            get { return BuildConnString(); }
        }




        public DbConnectionExt()
        {
        }

        /// <summary>
        /// A malformed string makes the ConnectionString assignment throw before any property is
        /// set, so the exception goes to ExceptionHelper.HandleCatched and every property keeps its
        /// default.
        /// </summary>
        public DbConnectionExt(string connectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            try
            {
                builder.ConnectionString = connectionString;
                ServerName = builder.DataSource;
                DatabaseName = builder.InitialCatalog;
                IsTrustConnection = builder.IntegratedSecurity;
                UserName = builder.UserID;
                Password = builder.Password;
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);
            }
        }

        public virtual bool TestConnection(bool throwExceptionIfFailed, int connectionTimeout = 15)
        {
            // Uses select 1 as the probe query.
            return TestConnection(throwExceptionIfFailed, "select 1", connectionTimeout);
        }

        /// <summary>
        /// Opens a new connection from the current properties and runs testSql as a non-query,
        /// disposing the connection and command on every path. Any exception, from a login failure
        /// to an error in testSql, is rethrown when throwExceptionIfFailed is true and otherwise
        /// turned into false.
        /// </summary>
        public virtual bool TestConnection(bool throwExceptionIfFailed, string testSql, int connectionTimeout = 15)
        {
            try
            {
                string connString = BuildConnString(connectionTimeout: 8);
                if (StringHelper.IsBlank(connString))
                {
                    return false;
                }

                using (SqlConnection conn = new SqlConnection(connString))
                {
                    conn.Open();
                    using (SqlCommand myCommand = new SqlCommand())
                    {
                        myCommand.Connection = conn;
                        myCommand.CommandText = testSql;
                        myCommand.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                if (throwExceptionIfFailed)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// With integrated security the credentials are not touched, so any old UserName and
        /// Password stay; BuildConnectionString leaves them out when IsTrustConnection is true.
        /// </summary>
        public void SetProperties(string serverName, string databaseName, bool isTrustConnection, string userName, string password)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            IsTrustConnection = isTrustConnection;
            if (!IsTrustConnection)
            {
                UserName = userName;
                Password = password;
            }
        }

        public virtual void DoValidate(ModelStateDictionary state, string fieldPrefix)
        {
            // A prefix of Primary gives field names such as Primary-ServerName, and a blank prefix
            // gives plain ServerName.
            string prefix = fieldPrefix.IsBlank() ? string.Empty : fieldPrefix + "-";
            if (ServerName.IsBlank())
            {
                state.AddModelError("servername", new BlankRequiredFieldException(prefix + "ServerName",false));
            }

            if (!IsTrustConnection)
            {
                if (UserName.IsBlank())
                {
                    state.AddModelError("UserName",
                        new BlankRequiredFieldException(prefix + "UserName",false));
                }
                if (Password.IsBlank())
                {
                    state.AddModelError("Password", new BlankRequiredFieldException(prefix + "Password", false));
                }
            }
            if (DatabaseName.IsBlank())
            {
                state.AddModelError("DatabaseName", new BlankRequiredFieldException(prefix + "DatabaseName", false));
            }
        }

        /// <summary>
        /// Integrated security with no credentials.
        /// </summary>
        public static string BuildConnectionString(string serverName, string dbName)
        {
            return BuildConnectionString(serverName, dbName, true, null, null);
        }

        public static string BuildConnectionString(string serverName, string dbName, string userName, string password)
        {
            return BuildConnectionString(serverName, dbName, false, userName, password);
        }

        public static string BuildConnectionString(string serverName, string dbName, string userName, string password, bool isTrustConnection)
        {
            return BuildConnectionString(serverName, dbName, isTrustConnection, userName, password);
        }

        private string BuildConnString(int connectionTimeout = 15)
        {
            return BuildConnectionString(ServerName, DatabaseName, IsTrustConnection, UserName, Password, connectionTimeout);
        }

        /// <summary>
        /// A null serverName or dbName leaves that key out instead of writing an empty value. Under
        /// integrated security userName and password are ignored, so BuildConnectionString("srv",
        /// "db", true, "u", "p") gives Data Source srv, Initial Catalog db and Integrated Security
        /// true, with no User ID or Password.
        /// </summary>
        public static string BuildConnectionString(string serverName, string dbName, bool isTrustConnection, string userName, string password, int connectionTimeout = 15)
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            if (serverName != null)
            {
                sqlBuilder.DataSource = serverName;
            }
            if (dbName != null)
            {
                sqlBuilder.InitialCatalog = dbName;
            }

            sqlBuilder.IntegratedSecurity = isTrustConnection;
            sqlBuilder.ConnectTimeout = connectionTimeout;
            //MAX_POOL_SIZE
            sqlBuilder.Pooling = true;
            sqlBuilder.MaxPoolSize = 400;
            if (!isTrustConnection)
            {
                if (userName != null)
                {
                    sqlBuilder.UserID = userName;
                }
                if (password != null)
                {
                    sqlBuilder.Password = password;
                }
            }
            return sqlBuilder.ConnectionString;
        }
    }
}
