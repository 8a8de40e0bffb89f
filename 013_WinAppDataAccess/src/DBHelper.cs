/*
 * Runs SQL Server work through SqlClient: ad hoc commands, scalars, readers and typed tables,
 * streaming of large text columns to and from streams or files, GO-separated scripts in one
 * transaction, and server administration such as listing drives and folders, backup, restore,
 * drop, sysadmin checks and switching xp_cmdshell. The static helpers that take a caller's
 * SqlConnection open it when needed and leave it open. The overloads that take a connection string
 * create and dispose their own connection. The names and paths this class places inside SQL
 * literals go through ReplaceSingleMarks, and database identifiers go through QuoteName. A restore
 * chains IsValidBackupFile, ExistDatabase, DBBackupLogicName and DBFilePath before issuing
 * RESTORE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.IO;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using WinApp.Resources;

namespace WinApp.DataAccess
{
    /// <summary>
    /// Has no fields, so an instance carries no state and differs from the static members only by
    /// fulfilling IDBHelper.
    /// </summary>
    public class DBHelper : IDBHelper
    {
        public DBHelper()
        {
        }


        /// <summary>
        /// xp_fixeddrives returns one row per fixed drive with the letter in column 0, so the keys
        /// look like "C:". Every value is an empty string.
        /// </summary>
        public static Dictionary<string, string> GetDrivers(SqlConnection conn)
        {
            string sql = "EXECUTE master.dbo.xp_fixeddrives ";
            Dictionary<string, string> dictForRet = new Dictionary<string, string>();
            using (SqlDataReader sqlDataReader = ExecuteReader(conn, sql))
            {
                while (sqlDataReader.Read())
                {
                    dictForRet.Add(string.Format("{0}:", sqlDataReader[0]), string.Empty);
                }
            }
            return dictForRet;
        }

        /// <summary>
        /// Lists the entries directly under the given path on the server's file system through
        /// xp_dirtree, with depth 1 and files included. The map goes from entry name to an IsFile
        /// flag, with folders ordered before files and each group sorted by name.
        /// </summary>
        public static Dictionary<string, bool> GetPaths(SqlConnection conn, string path)
        {
            string sql = @"declare @Path nvarchar(255)
                    declare @Name nvarchar(255)
                    select @Path = N'{0}'
                    create table #filetmpfin (Name nvarchar(255) NOT NULL, IsFile bit NULL) 
                    if(@Name is null) 
                    begin 
                                create table #filetmp (Name nvarchar(255) NOT NULL, depth int NOT NULL, IsFile bit NULL ) 
                                insert #filetmp EXECUTE master.dbo.xp_dirtree @Path, 1, 1 
                                insert #filetmpfin select Name, IsFile from #filetmp f 
                                drop table #filetmp 
                    end 
                    if(NOT @Name is null) 
                    begin 
                                declare @FullName nvarchar(300) 
                                if(@Path is null) 
                                            select @FullName = @Name 
                                else
                                            select @FullName = @Path       + '\' + @Name 
                                create table #filetmp2 ( Exist bit NOT NULL, IsDir bit NOT NULL, DirExist bit NULL ) 
                                insert #filetmp2 EXECUTE master.dbo.xp_fileexist @FullName 
                                insert #filetmpfin select @Name, 1-IsDir from #filetmp2 where Exist = 1 or IsDir = 1 drop table #filetmp2 
                    end

                    SELECT * FROM #filetmpfin ORDER BY IsFile ASC, Name ASC
                    DROP TABLE #filetmpfin";
            // The path is doubled for single quotes and placed into N'{0}'; the batch has no other
            // braces, so string.Format leaves the rest of it unchanged.
            sql = string.Format(sql, ReplaceSingleMarks(path));

            Dictionary<string, bool> dicForRet = new Dictionary<string, bool>();
            using (SqlDataReader sqlDataReader = ExecuteReader(conn, sql))
            {
                lock (sqlDataReader)
                {
                    while (sqlDataReader.Read())
                    {
                        // A NULL IsFile becomes false. Dictionary.Add throws if the same name
                        // comes back twice.
                        dicForRet.Add(sqlDataReader[0] as string, sqlDataReader[1] as bool? ?? false);
                    }
                }
            }
            return dicForRet;
        }

        /// <summary>
        /// Takes the directory of the first filename in the current database's sysfiles. If no row
        /// comes back, ExecuteScalar gives null and Path.GetDirectoryName returns null.
        /// </summary>
        public static string GetDefaultPath(SqlConnection conn)
        {
            string sql = @"select filename from sysfiles";
            return Path.GetDirectoryName(ExecuteScalar(conn, sql) as string);
        }


        /// <summary>
        /// The connection must actually be a SqlConnection, because it is cast to one for
        /// CreateCommand. The stream is read as text and sent as an nvarchar(max) parameter.
        /// Disposing the StreamReader also closes the caller's stream.
        /// </summary>
        public void WriteToDatabase(DbConnection connection, string sql, Stream stream, string largeFieldParameter, params SqlParameter[] @params)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (var cmd = ((SqlConnection)connection).CreateCommand())
            {
                cmd.CommandText = sql;

                using (var reader = new StreamReader(stream))
                {

                    // A size of -1 makes the parameter nvarchar(max). Using a TextReader as the
                    // value lets SqlClient stream the text instead of needing it in one string.
                    cmd.Parameters.Add(largeFieldParameter, SqlDbType.NVarChar, -1).Value = reader;

                    if (@params != null)
                    {
                        cmd.Parameters.AddRange(@params);
                    }


                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same as the stream overload, except that it opens the file at filePath itself and
        /// disposes it after the command.
        /// </summary>
        public void WriteToDatabase(SqlConnection conn, string sql, string filePath, string largeFieldParameter, params SqlParameter[] @params)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            using (var cmd = new SqlCommand(sql, conn))
            {
                using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (var reader = new StreamReader(stream))
                    {

                        cmd.Parameters.Add(largeFieldParameter, SqlDbType.NVarChar, -1).Value = reader;

                        if (@params != null)
                        {
                            cmd.Parameters.AddRange(@params);
                        }

                        cmd.ExecuteNonQuery();
                    }
                }
            }

        }

        /// <summary>
        /// Copies column 0 of each row into the stream as 4096-character chunks, encoded with
        /// Encoding.Default, so the bytes depend on the platform's default encoding. Reading stops
        /// at the end of the rows or at the first row whose column 0 is NULL, and later rows are
        /// skipped.
        /// </summary>
        public void WriteFieldToStream(DbConnection connection, Stream stream, string sql, params SqlParameter[] @params)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                if (@params != null)
                {
                    cmd.Parameters.AddRange(@params);
                }
                // SequentialAccess lets GetTextReader stream a large value without buffering the
                // whole row first.
                using (var reader = cmd.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    while (reader.Read() && !reader.IsDBNull(0))
                    {
                        const int bufferSize = 4096;
                        var outByte = new char[bufferSize];
                        using (TextReader textReader = reader.GetTextReader(0))
                        {
                            int readLengh = 0;
                            do
                            {
                                // The final Read returns 0, which writes an empty chunk and ends
                                // the do-while.
                                readLengh = textReader.Read(outByte, 0, outByte.Length);
                                var bytes = Encoding.Default.GetBytes(outByte, 0, readLengh);
                                // Writes every encoded byte of the chunk.
                                stream.Write(bytes, 0, bytes.Length);

                            } while (readLengh > 0);

                        }
                    }

                }
            }
        }



        /// <summary>
        /// Streams column 0 of each row into a text file in 4096-character chunks, with the same
        /// stop at a NULL value as WriteFieldToStream. AppendAllText creates the file if needed,
        /// keeps any existing content, and opens and closes the file once per chunk.
        /// </summary>
        public static void WriteToTextFile(SqlConnection connection, string filePath, string sql, params SqlParameter[] @params)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            using (var cmd = new SqlCommand(sql, connection))
            {

                if (@params != null)
                {
                    cmd.Parameters.AddRange(@params);
                }

                using (var reader = cmd.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    while (reader.Read() && !reader.IsDBNull(0))
                    {
                        const int bufferSize = 4096;
                        var outByte = new char[bufferSize];
                        using (TextReader textReader = reader.GetTextReader(0))
                        {
                            int readLengh = 0;
                            do
                            {
                                readLengh = textReader.Read(outByte, 0, outByte.Length);
                                File.AppendAllText(filePath, new string(outByte, 0, readLengh));

                            } while (readLengh > 0);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any parse failure of the connection string gives an empty string rather than an
        /// exception.
        /// </summary>
        public static string GetDatabaseName(string connectionString)
        {
            try
            {
                var builder = new SqlConnectionStringBuilder(connectionString);
                return builder.InitialCatalog;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Strips the credentials and the pooling, MARS, security-info and timeout keys, and keeps
        /// keys such as Data Source and Initial Catalog. Removing a key that is absent is harmless.
        /// A string that cannot be parsed gives an empty string.
        /// </summary>
        public static string GetWithoutPwdConnectionString(string connectionString)
        {
            try
            {
                var builder = new SqlConnectionStringBuilder(connectionString);
                builder.Remove("User ID");
                builder.Remove("Password");
                builder.Remove("Pooling");
                builder.Remove("Max Pool Size");
                builder.Remove("MultipleActiveResultSets");
                builder.Remove("Persist Security Info");
                builder.Remove("Connect Timeout");
                return builder.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }



        /// <summary>
        /// Gives the recovery model text, such as FULL or SIMPLE. It returns null when no database
        /// has that name, because the query then yields no row.
        /// </summary>
        public static string GetRecoveryModel(SqlConnection conn, string dbName)
        {
            string sqlString = @"SELECT recovery_model_desc FROM master.sys.databases WHERE name = '{0}' ";
            return ExecuteScalar(conn, string.Format(sqlString, ReplaceSingleMarks(dbName))) as string;
        }


        /// <summary>
        /// Opens its own connection, delegates to the static overload and disposes the connection
        /// afterwards.
        /// </summary>
        public bool ExistDatabase(string connectionString, string dbName)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return ExistDatabase(connection, dbName);
            }
        }

        /// <summary>
        /// DB_ID returns NULL, read back as DBNull.Value, when no database has the name, so any
        /// other result means the database exists.
        /// </summary>
        public static bool ExistDatabase(SqlConnection conn, string dbName)
        {
            return
                ExecuteScalar(conn, string.Format("SELECT DB_ID('{0}')", ReplaceSingleMarks(dbName))) != DBNull.Value;
        }


        /// <summary>
        /// A file counts as valid when RESTORE FILELISTONLY succeeds and returns a result table.
        /// </summary>
        public static bool IsValidBackupFile(SqlConnection conn, string backupFilePath)
        {
            return DBBackupLogicName.CreateInstance(conn, backupFilePath) != null;
        }

        /// <summary>
        /// Connects to master on the given server. It passes true for disposeConnection, so the
        /// restore closes and disposes that connection.
        /// </summary>
        public static void RestoreDatabase(string serverName, string dbName, string backUpfilePath, string databaseFolder)
        {
            var conn = new SqlConnection();

            conn.ConnectionString = DbConnectionExt.BuildConnectionString(serverName, "master");

            RestoreDatabase(conn, dbName, backUpfilePath, databaseFolder, true);
        }

        public static void DropDatabase(string serverName, string dbName)
        {
            using (var connection = new SqlConnection())
            {
                connection.ConnectionString = DbConnectionExt.BuildConnectionString(serverName, "master");
                connection.Open();

                var cmd = new SqlCommand();
                cmd.Connection = connection;
                // QuoteName brackets the name, so a name containing spaces or ] still forms a
                // single identifier.
                cmd.CommandText = "Drop database " + QuoteName(dbName) + ";";

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds one BACKUP DATABASE statement from the parameter object and runs it on a fresh
        /// connection to master on the same server. Every option after WITH NAME starts with a
        /// comma, so the options can be appended in any combination.
        /// </summary>
        public static void BackUpDatabase(DbConnectionExt conn, DBBackUpParameter parameter)
        {
            using (var sqlConn = new SqlConnection(DbConnectionExt.BuildConnectionString(conn.ServerName, "master")))
            {
                var sbSql = new StringBuilder();
                // Each disk gets its own DISK clause, such as DISK = N'a.bak', DISK = N'b.bak'.
                string disksStr = String.Join(", ", Array.ConvertAll(parameter.listDisks.ToArray(), d => "DISK = N'" + ReplaceSingleMarks(d) + "'"));
                sbSql.Append(string.Format("BACKUP DATABASE {0} ", QuoteName(conn.DatabaseName)));
                sbSql.Append(string.Format(" TO {0} ", disksStr));
                sbSql.Append(string.Format(" WITH NAME=N'{0}' ", ReplaceSingleMarks(parameter.backupSetName)));

                #region general

                if (parameter.isCopyOnly)
                {
                    sbSql.Append(" ,COPY_ONLY ");
                }

                if (parameter.backUpType == 1)//diff
                {
                    sbSql.Append(" ,DIFFERENTIAL ");
                }

                if (!string.IsNullOrEmpty(parameter.backupSetDescription))
                {
                    sbSql.Append(string.Format(" ,DESCRIPTION=N'{0}' ", ReplaceSingleMarks(parameter.backupSetDescription)));
                }

                // RETAINDAYS is used only when the day count is not "0"; otherwise no expiry
                // clause is added.
                if (parameter.backupExpireAfter)
                {
                    if (parameter.backupExpireAfterDays != "0")
                    {
                        sbSql.Append(string.Format(" ,RETAINDAYS = {0} ", int.Parse(parameter.backupExpireAfterDays)));
                    }

                }
                else
                {
                    var nullDate = DateTime.MinValue;
                    var currentTime = DateTime.Today;
                    // An EXPIREDATE is added only when the date is set and later than today.
                    if (parameter.backupExpireOn != nullDate && parameter.backupExpireOn > currentTime)
                    {
                        // string.Format renders the DateTime with the current culture's default
                        // date format.
                        sbSql.Append(string.Format(" ,EXPIREDATE = N'{0}' ", parameter.backupExpireOn));
                    }
                }

                #endregion

                #region media

                // With existing media, append (NOINIT) wins if both append and overwrite are set.
                // Overwrite adds INIT, and adds MEDIANAME only when the expiration check is on and
                // a name is given. When neither existing nor new media is chosen, no media clause
                // is added.
                if (parameter.backupToExistingMedia)
                {
                    if (parameter.backupExistingAppend)
                    {
                        sbSql.Append(" ,NOINIT ");
                    }
                    else if (parameter.backupExistingOverwrite)
                    {
                        sbSql.Append(" ,INIT ");
                        if (parameter.checkBackupExpiration)
                        {
                            if (!string.IsNullOrEmpty(parameter.backupExistingMediaName))
                            {
                                sbSql.Append(string.Format(" ,MEDIANAME = N'{0}' ", ReplaceSingleMarks(parameter.backupExistingMediaName)));
                            }
                        }
                    }
                }
                else if (parameter.backupToNewMedia)
                {
                    // FORMAT writes a new media header and INIT overwrites the backup sets.
                    sbSql.Append(" ,FORMAT, INIT ");
                    if (!string.IsNullOrEmpty(parameter.newMediaName))
                    {
                        sbSql.Append(string.Format(" ,MEDIANAME = N'{0}' ", ReplaceSingleMarks(parameter.newMediaName)));
                    }
                    if (!string.IsNullOrEmpty(parameter.newMediaDesciption))
                    {
                        sbSql.Append(string.Format(" ,MEDIADESCRIPTION = N'{0}' ", ReplaceSingleMarks(parameter.newMediaDesciption)));
                    }
                }


                #endregion

                #region backup option

                if (parameter.performCheckSumBeforeWriting)
                {
                    sbSql.Append(" ,CHECKSUM ");
                }
                if (parameter.continueOnError)
                {
                    sbSql.Append(" ,CONTINUE_AFTER_ERROR ");
                }

                if (parameter.backupCompression == 2)
                {
                    sbSql.Append(" ,NO_COMPRESSION ");
                }
                else if (parameter.backupCompression == 1)
                {
                    sbSql.Append(" ,COMPRESSION ");
                }


                #endregion

                if (parameter.verifyAfterFinished)
                {
                    // Appended after the BACKUP statement in the same command. It looks up the
                    // position of the newest backup set for this database in msdb..backupset,
                    // raises a severity 16 error when none is found, and otherwise runs RESTORE
                    // VERIFYONLY on that FILE against the same disks.
                    const string verifyCommand = @"
                                declare @backupSetId as int
                                select @backupSetId = position from msdb..backupset where database_name=N'{database}' and backup_set_id=(select max(backup_set_id) from msdb..backupset where database_name=N'{database}' )
                                if @backupSetId is null begin raiserror(N'Verify failed. Backup information for database ''{database}'' not found.', 16, 1) end
                                RESTORE VERIFYONLY FROM  {disks} WITH  FILE = @backupSetId,  NOUNLOAD,  NOREWIND

                                ";
                    // Uses named placeholders with Replace instead of string.Format, and doubles
                    // single quotes in the database name for the N'...' literals.
                    string sql = verifyCommand.Replace("{database}", ReplaceSingleMarks(conn.DatabaseName));
                    sql = sql.Replace("{disks}", disksStr);
                    sbSql.AppendLine(sql);
                }


                // This overload opens the connection and sets a 120-second command timeout; the
                // using block disposes the connection afterwards.
                ExecuteNonQuery(sqlConn, sbSql.ToString());
            }

        }

        /// <summary>
        /// Restores a backup under dbName into databaseFolder. An unreadable backup throws
        /// SimpleException. An existing database makes the method return without restoring
        /// anything. The connection is closed in finally only when disposeConnection is true, even
        /// if an exception occurs.
        /// </summary>
        public static void RestoreDatabase(SqlConnection conn, string dbName, string backUpfilePath, string databaseFolder, bool disposeConnection)
        {

            try
            {
                if (!IsValidBackupFile(conn, backUpfilePath))
                {
                    throw new SimpleException(StringResources.CANNOT_OPEN_THE_BACKUP_FILE);
                }

                bool dbExists = ExistDatabase(conn, dbName);
                // Reads the file list a second time, this time to get the logical data and log
                // names.
                var restoreFileInfo = DBBackupLogicName.CreateInstance(conn, backUpfilePath);

                if (restoreFileInfo == null | dbExists)
                {
                    return;
                }



                // The free names are found with File.Exists in this process, so they reflect this
                // machine's view of databaseFolder.
                var restoreFilePath = new DBFilePath(databaseFolder, dbName);

                IOHelper.CreateDirectory(databaseFolder);

                // REPLACE lets the restore proceed even if existing files conflict, and each MOVE
                // sends one logical file to its chosen physical path.
                ExecuteNonQuery(conn,
                    string.Format("RESTORE DATABASE {0} FROM DISK='{1}' WITH REPLACE,  MOVE '{2}' TO '{3}', MOVE '{4}' TO '{5}'",
                        QuoteName(dbName), ReplaceSingleMarks(backUpfilePath),
                    ReplaceSingleMarks(restoreFileInfo.DataLogicName), ReplaceSingleMarks(restoreFilePath.DataFilePath),
                    ReplaceSingleMarks(restoreFileInfo.LogLogicName), ReplaceSingleMarks(restoreFilePath.LogFilePath)));


            }
            finally
            {
                if (disposeConnection)
                {
                    CloseConnection(conn);
                }
            }



        }


        /// <summary>
        /// With integrated security it checks the current login; otherwise it checks the User ID
        /// from the connection string. The builder constructor runs outside the try, so a malformed
        /// connection string still throws.
        /// </summary>
        public static bool IsSysadmin(string connString)
        {

            string sql = string.Empty;
            var connBuilder = new SqlConnectionStringBuilder(connString);
            if (connBuilder.IntegratedSecurity)
            {
                sql = "select IS_SRVROLEMEMBER('sysadmin')";
            }
            else
            {
                sql = string.Format("select IS_SRVROLEMEMBER('sysadmin','{0}') ", ReplaceSingleMarks(connBuilder.UserID));
            }

            using (var connection = new SqlConnection(connString))
            {
                try
                {
                    var value = ExecuteScalar(connection, sql);

                    // A null result, or any exception thrown while connecting or querying, counts
                    // as not being sysadmin. Only a value that converts to 1 counts as sysadmin.
                    if (value == null)
                    {
                        return false;
                    }

                    return value.GetInt() == 1;
                }

                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a T-SQL '...' literal; for example, it's
        /// becomes it''s. Null and empty values are returned unchanged.
        /// </summary>
        public static string ReplaceSingleMarks(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the value in brackets and doubles any ]; for example, a]b becomes [a]]b] and null
        /// becomes [].
        /// </summary>
        private static string QuoteName(string value)
        {
            return "[" + (value ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Turns on show advanced options, which must be on before xp_cmdshell can be changed, and
        /// then sets xp_cmdshell to 1 or 0, running RECONFIGURE after each step. Show advanced
        /// options stays on afterwards.
        /// </summary>
        public static void EnableCmdShell(SqlConnection conn, bool isEnabled)
        {
            int setNumber = isEnabled ? 1 : 0;

            string sql = "EXEC sp_configure 'show advanced options', 1;RECONFIGURE;" +
                "EXEC sp_configure 'xp_cmdshell', " + setNumber + ";RECONFIGURE;";

            ExecuteNonQuery(conn, sql);

        }

        /// <summary>
        /// Uses its own connection, disposed after the command, with a 120-second timeout.
        /// </summary>
        public static void ExecuteNonQuery(string connectionString, string sql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {

                OpenConnection(conn);

                SqlCommand cmd = new SqlCommand(sql);
                cmd.CommandTimeout = 120;
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens the caller's connection if it is not open and leaves it open afterwards.
        /// </summary>
        public static void ExecuteNonQuery(SqlConnection conn, string sql)
        {
            OpenConnection(conn);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.CommandTimeout = 120;
            cmd.Connection = conn;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// For SqlCommand, a commandTimeout of 0 means no time limit.
        /// </summary>
        public static void ExecuteNonQuery(SqlConnection conn, string sql, int commandTimeout)
        {
            OpenConnection(conn);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.CommandTimeout = commandTimeout;
            cmd.Connection = conn;
            cmd.ExecuteNonQuery();
        }

        public int ExecuteNonQuery(string connectionString, string sql, params SqlParameter[] @params)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ExecuteNonQuery(connection, sql, @params);
            }
        }

        /// <summary>
        /// Returns the number of rows affected, which SqlClient reports as -1 for statements that
        /// affect no rows, such as DDL.
        /// </summary>
        public int ExecuteNonQuery(SqlConnection connection, string sql, params SqlParameter[] @params)
        {
            OpenConnection(connection);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.CommandTimeout = 120;
            cmd.Connection = connection;

            if (@params != null && @params.Length > 0)
            {
                foreach (SqlParameter parameter in @params)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
            return cmd.ExecuteNonQuery();
        }

        public void ExecuteScriptWithGo(string connectionString, string sql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                ExecuteScriptWithGo(conn, sql);
            }

        }

        /// <summary>
        /// Splits the script on lines that hold only GO, in any case, with optional surrounding
        /// whitespace. For example, "CREATE TABLE t(x int)\nGO\nINSERT ..." yields two batches,
        /// while a line starting with GOTO is not split. The connection must already be open for
        /// BeginTransaction. All batches share one transaction: a SqlException rolls it back and is
        /// rethrown, and the transaction is committed only after every batch succeeds.
        /// </summary>
        public void ExecuteScriptWithGo(SqlConnection conn, string sql)
        {
            Regex re = new Regex(@"^\s*GO\s*(?!\S)", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string[] cmds = re.Split(sql);
            SqlTransaction transaction = conn.BeginTransaction();
            using (SqlCommand command = conn.CreateCommand())
            {
                command.Connection = conn;
                command.Transaction = transaction;
                foreach (string cmd in cmds)
                {
                    // Only empty pieces are skipped; pieces that hold only whitespace are still
                    // sent to the server.
                    if (!string.IsNullOrEmpty(cmd))
                    {
                        command.CommandText = cmd;
                        command.CommandType = CommandType.Text;
                        try
                        {
                            command.ExecuteNonQuery();
                        }
                        catch (SqlException)
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
            transaction.Commit();
        }




        /// <summary>
        /// Uses its own connection, which the static overload opens; it is disposed when the method
        /// returns.
        /// </summary>
        public object ExecuteScalar(string connectionString, string sql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {

                return ExecuteScalar(conn, sql);
            }
        }

        /// <summary>
        /// Returns column 0 of the first row, null when there are no rows, and DBNull.Value when
        /// that value is NULL. No timeout is set, so SqlCommand's default applies.
        /// </summary>
        public static object ExecuteScalar(SqlConnection conn, string sql)
        {
            OpenConnection(conn);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.Connection = conn;
            return cmd.ExecuteScalar();
        }

        public static object ExecuteScalar(SqlConnection conn, string sql, params SqlParameter[] @params)
        {
            OpenConnection(conn);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.Connection = conn;

            if (@params != null && @params.Length > 0)
            {
                foreach (SqlParameter parameter in @params)
                {
                    cmd.Parameters.Add(parameter);
                }
            }

            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Collects column i of every row, with i defaulting to 0. NULL values are added as
        /// DBNull.Value.
        /// </summary>
        public IList<object> GetValues(string connectionString, string sql, int i = 0)
        {


            IList<object> values = new List<object>();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (SqlDataReader reader = ExecuteReader(conn, sql))
                {
                    while (reader.Read())
                    {
                        values.Add(reader.GetValue(i));
                    }


                }
            }

            return values;

        }

        /// <summary>
        /// The reader is returned still open. The caller must dispose it, and the connection stays
        /// open after the reader is disposed.
        /// </summary>
        public static SqlDataReader ExecuteReader(SqlConnection conn, string sql, params SqlParameter[] @params)
        {

            OpenConnection(conn);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.Connection = conn;

            if (@params != null && @params.Length > 0)
            {
                foreach (SqlParameter parameter in @params)
                {
                    cmd.Parameters.Add(parameter);
                }
            }


            return cmd.ExecuteReader();
        }

        public static SqlDataReader ExecuteReader(SqlConnection conn, string sql)
        {

            OpenConnection(conn);

            SqlCommand cmd = new SqlCommand(sql);
            cmd.Connection = conn;



            return cmd.ExecuteReader();
        }

        /// <summary>
        /// TTable can be a typed DataTable subclass. The caller's connection is opened if needed
        /// and left open after Fill.
        /// </summary>
        public static TTable Query<TTable>(SqlConnection conn, string sqlString)
            where TTable : DataTable, new()
        {
            var table = new TTable();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            var adapter = new SqlDataAdapter(sqlString, conn);
            adapter.Fill(table);
            return table;
        }

        public TTable Query<TTable>(string connectionString, string sqlString) where TTable : DataTable, new()
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return Query<TTable>(conn, sqlString);
            }
        }

        /// <summary>
        /// The first result set goes into the table named "ds"; the DataAdapter names any further
        /// result sets ds1, ds2 and so on.
        /// </summary>
        public DataSet QuerySet(string connectionString, string sqlString)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                var ds = new DataSet();
                var adapter = new SqlDataAdapter(sqlString, conn);
                adapter.Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// The parameters are attached to the adapter's SelectCommand before Fill runs.
        /// </summary>
        public TTable Query<TTable>(SqlConnection conn, string sqlString, params SqlParameter[] @params)
           where TTable : DataTable, new()
        {
            var table = new TTable();
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            var adapter = new SqlDataAdapter(sqlString, conn);
            if (@params != null && @params.Length > 0)
            {
                foreach (SqlParameter parameter in @params)
                {
                    adapter.SelectCommand.Parameters.Add(parameter);
                }
            }

            adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// The delegated overload opens the connection, and the using block disposes it after Fill.
        /// </summary>
        public TTable Query<TTable>(string connectionString, string sqlString, params SqlParameter[] @params) where TTable : DataTable, new()
        {
            using (var conn = new SqlConnection(connectionString))
            {
                return Query<TTable>(conn, sqlString, @params);
            }

        }

        /// <summary>
        /// Calls Open whenever the state is anything other than Open.
        /// </summary>
        private static void OpenConnection(SqlConnection conn)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
        }

        /// <summary>
        /// Accepts null. It disposes the connection whatever its state, closing it first if it is
        /// open.
        /// </summary>
        public static void CloseConnection(SqlConnection conn)
        {
            if (conn != null)
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
            }
        }


    }
}
