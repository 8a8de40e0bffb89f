/*
 * Runs SQL text or stored procedures against SQL Server and returns either a filled DataTable or a
 * single scalar value. The overloads differ in where the connection comes from: an explicit
 * connection string, ConfigHelper.ConnString, or the connection of a caller's SqlTransaction. The
 * DataTable methods leave opening and closing to SqlDataAdapter.Fill. The scalar methods without a
 * transaction open their own connection in a using block, and the transaction overloads run on the
 * transaction's connection. A generic helper reads a type's LINQ to SQL Table attribute name and
 * strips any schema prefix.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

using System.Data.SqlClient;
using System.Data;
using System.Data.Linq.Mapping;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;

namespace WinApp.DataAccess.DataTablers
{
    public static class DataTableHelper
    {
        /// <summary>
        /// The connection is created closed, so Fill opens it for the read and closes it again, and
        /// the caller never handles an open connection.
        /// </summary>
        public static DataTable FillDataTable(string connectionString, string selectCommand)
        {
            DataTable dataTable = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand comm = new SqlCommand(selectCommand, conn);

            sda.SelectCommand = comm;
            // Fill adds the result's columns and rows to the empty table, so a query that matches
            // no rows still returns a table with its columns.
            sda.Fill(dataTable);

            return dataTable;
        }

        /// <summary>
        /// Same as the overload above, but always connects with ConfigHelper.ConnString.
        /// </summary>
        public static DataTable FillDataTable(string selectCommand)
        {
            DataTable dataTable = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlConnection conn = new SqlConnection(ConfigHelper.ConnString);
            SqlCommand comm = new SqlCommand(selectCommand, conn);

            sda.SelectCommand = comm;
            sda.Fill(dataTable);

            return dataTable;
        }

        public static DataTable FillDataTable(string connectionString, string selectCommand, IList<SqlParameter> parameters)
        {
            DataTable dataTable = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand comm = new SqlCommand(selectCommand, conn);
            // A SqlParameter can sit in only one command's collection at a time, so the instances
            // in parameters can't be added to another command afterwards; a null list throws here.
            foreach (SqlParameter para in parameters)
            {
                comm.Parameters.Add(para);
            }
            sda.SelectCommand = comm;
            sda.Fill(dataTable);

            return dataTable;
        }

        /// <summary>
        /// sp is run as a stored procedure name, not as SQL text, on ConfigHelper.ConnString;
        /// timeout is in seconds, and 0 means no limit for SqlCommand.
        /// </summary>
        public static DataTable FillDataTableFromSP(string sp, IList<SqlParameter> parameters, int timeout)
        {
            DataTable dataTable = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlConnection conn = new SqlConnection(ConfigHelper.ConnString);
            SqlCommand comm = new SqlCommand(sp, conn);
            comm.CommandType = CommandType.StoredProcedure;
            comm.CommandTimeout = timeout;
            foreach (SqlParameter para in parameters)
            {
                comm.Parameters.Add(para);
            }
            sda.SelectCommand = comm;
            sda.Fill(dataTable);

            return dataTable;
        }

        /// <summary>
        /// The command must carry trans because SqlClient rejects a command without it on a
        /// connection with a pending local transaction; Fill leaves an already open connection
        /// open, so the transaction stays usable.
        /// </summary>
        public static DataTable FillDataTable(string selectCommand, SqlTransaction trans)
        {
            DataTable dataTable = new DataTable();
            SqlDataAdapter sda = new SqlDataAdapter();
            SqlCommand comm = new SqlCommand(selectCommand, trans.Connection, trans);

            sda.SelectCommand = comm;
            sda.Fill(dataTable);

            return dataTable;
        }

        /// <summary>
        /// Returns the first column of the first row, null when there are no rows and DBNull.Value
        /// when that cell is SQL NULL; the using block closes the connection even if execution
        /// throws.
        /// </summary>
        public static object ExecuteScalar(string sqlCommand)
        {
            using (SqlConnection conn = new SqlConnection(ConfigHelper.ConnString))
            {
                SqlCommand comm = new SqlCommand(sqlCommand, conn);
                comm.Connection.Open();
                return comm.ExecuteScalar();
            }
        }

        public static object ExecuteScalar(string sqlCommand, IList<SqlParameter> parameters)
        {
            using (SqlConnection conn = new SqlConnection(ConfigHelper.ConnString))
            {
                SqlCommand comm = new SqlCommand(sqlCommand, conn);
                foreach (SqlParameter para in parameters)
                {
                    comm.Parameters.Add(para);
                }
                comm.Connection.Open();
                return comm.ExecuteScalar();
            }
        }


        /// <summary>
        /// trans.Connection is already open and stays open for the caller's later commands, so
        /// nothing is opened or closed here.
        /// </summary>
        public static object ExecuteScalar(string sqlCommand, SqlTransaction trans)
        {
            SqlCommand comm = new SqlCommand(sqlCommand, trans.Connection, trans);

            return comm.ExecuteScalar();
        }

        public static object ExecuteScalar(string sqlCommand, IList<SqlParameter> parameters, SqlTransaction trans)
        {
            SqlCommand comm = new SqlCommand(sqlCommand, trans.Connection, trans);
            foreach (SqlParameter para in parameters)
            {
                comm.Parameters.Add(para);
            }
            return comm.ExecuteScalar();
        }

        public static string GetTabelNameWithouSchema<T1>()
        {
            // FirstOrDefault takes the first Table attribute, and ?. yields null when T1 has none,
            // so the method then returns null.
            string fullname = typeof(T1).GetCustomAttributes(true).OfType<TableAttribute>().FirstOrDefault()?.Name;

            //get last '.' index in the full name
            int? lastPointIndex = fullname?.LastIndexOf('.');

            //if '.' is not found return full name
            //else return full name sub-string starting from last point index
            return (lastPointIndex == -1 || lastPointIndex == null)
                ? fullname
                : fullname.Substring(lastPointIndex.Value + 1);
        }
    }
}
