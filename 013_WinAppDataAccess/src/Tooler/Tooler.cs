/*
 * MultipleResultsHelper sends several LINQ to SQL queries in one batch. The data context turns
 * each query into a DbCommand. The parameters are copied and renamed per query so names can't
 * clash, the texts are joined with semicolons, and the reader is translated back into
 * IMultipleResults. CodeGenerator builds codes either from the clock or from a database sequence
 * procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Common;
using WinApp.DataAccess.Interfaces;
using WinApp.DataAccess.Tooler;
using WinApp.DataHelpers;

namespace WinApp.DataAccess.Tooler
{
    public class MultipleResultsHelper : IMultipleResultsHelper
    {
        /// <summary>
        /// Result sets come back in the order of queries, so callers read them with GetResult in
        /// that same order.
        /// </summary>
        public IMultipleResults GetMultipleResults(IWinAppDataContextWrapper dc, params IQueryable[] queries)
        {
            List<DbCommand> commands = new List<DbCommand>();
            foreach(IQueryable query in queries)
            {
				DbCommand command = dc.GetCommand(query);
                commands.Add(command);
            }
            
			SqlCommand consolidatedCommand = CombineCommands(commands);
			// The cast assumes a SQL Server connection and throws InvalidCastException for any
			// other.
			consolidatedCommand.Connection = (SqlConnection)dc.Connection;
			
			DbConnection conn = dc.Connection;
			if(conn.State != ConnectionState.Open)
				conn.Open();
			
			// CloseConnection ties the connection's lifetime to the reader, so closing the results
			// also closes dc's connection.
			DbDataReader reader = consolidatedCommand.ExecuteReader(CommandBehavior.CloseConnection);
			return dc.Translate(reader);
        }

        /// <summary>
        /// The copy lets the parameter join the combined command, since the source already belongs
        /// to its own command's collection; the cast assumes a SqlParameter.
        /// </summary>
        private static DbParameter CloneParameter(DbParameter src)
        {
            var p = (SqlParameter)src;
            return new SqlParameter
            {
                Value = p.Value,
                Direction = p.Direction,
                Size = p.Size,
                Offset = p.Offset,
                SourceColumn = p.SourceColumn,
                SourceVersion = p.SourceVersion,
                SourceColumnNullMapping = p.SourceColumnNullMapping,
                IsNullable = p.IsNullable,
                CompareInfo = p.CompareInfo,
                XmlSchemaCollectionDatabase = p.XmlSchemaCollectionDatabase,
                XmlSchemaCollectionOwningSchema = p.XmlSchemaCollectionOwningSchema,
                XmlSchemaCollectionName = p.XmlSchemaCollectionName,
                UdtTypeName = p.UdtTypeName,
                TypeName = p.TypeName,
                ParameterName = p.ParameterName,
                Precision = p.Precision,
                Scale = p.Scale
            };
        }

        private static SqlCommand CombineCommands(List<DbCommand> commands)
        {
            var consolidatedCommand = new SqlCommand();
            var consolidatedParameters = consolidatedCommand.Parameters;
            var i = 0;
            foreach (var command in commands)
            {
                var commandText = command.CommandText;
                var parameters = command.Parameters;
                for (var j = parameters.Count - 1; j >= 0; j--)
                {
                    var sourceParameter = parameters[j];
                    var newParameter = CloneParameter(sourceParameter);

                    // Only the "@" is replaced, so "@p3" in the third query (i = 2) becomes
                    // "@2_p3".
                    var randomParameterName = sourceParameter.ParameterName.Replace("@",
                            string.Format("@{0}_", i));
                    // A plain text replace over the whole command text, applied before the name is
                    // stored on the copy.
                    commandText = commandText.Replace(sourceParameter.ParameterName, randomParameterName);
                    newParameter.ParameterName = randomParameterName;
                    consolidatedParameters.Add(newParameter);
                }

                // The separator is added only between commands, so the batch never starts with
                // ";".
                if (consolidatedCommand.CommandText.Length > 0)
                    consolidatedCommand.CommandText += ";";

                consolidatedCommand.CommandText += commandText;
                i++;
            }

            return consolidatedCommand;
        }
    }

    public static class CodeGenerator
    {
        public static string Generate(string prefix)
        {
            // The prefix is followed by the tick count and cut to 10 characters. For example, "PT"
            // keeps the last 8 of the 18 tick digits, and a prefix of 10 or more characters comes
            // back cut to 10.
            string ticks = DateTime.Now.Ticks.ToString();
            // A null or empty prefix gives the last 10 tick digits: keep is 10 and nothing of the
            // front is kept.
            string code = prefix + ticks;
            if (code.Length > 10)
            {
                int keep = Math.Max(0, 10 - (code.Length - ticks.Length));
                code = code.Substring(0, 10 - keep) + ticks.Substring(ticks.Length - keep);
            }
            return code; 
        }

        public static string Generate(IGetSequenceNumber dc, string sequenceNumberType)
        {
            // The next number of the named sequence, reserved in the database.
            return dc.spGetSequenceNumber(sequenceNumberType, 1).Single().SequenceNumber.ToString();
        }

        public static string Generate(IGetSequenceNumber dc, string sequenceNumberType, string code)
        {
            // An entity that already has a code keeps it.
            return StringHelper.IsBlank(code) ? Generate(dc, sequenceNumberType) : code;
        }
    }
}
