// Test support, linked into the test projects: fresh databases on the SQL Server stand-in (stubs/SqlServer), which .ci/run starts.
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Configuration;
using System.Web.Security;

namespace MelriRel.TestSupport
{
    internal static class StandInDatabase
    {
        public static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("MELRIREL_SQLSERVER_PORT") ?? "14330");

        public static string Conn(string database) => "Data Source=" + Server + ";Initial Catalog=" + database + ";User ID=sa;Password=stand-in";

        // Runs the script batch by batch (split on GO lines).
        public static void Run(string database, string script)
        {
            using (var conn = new SqlConnection(Conn(database)))
            {
                conn.Open();
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                    if (batch.Trim().Length > 0)
                        new SqlCommand(batch, conn).ExecuteNonQuery();
            }
        }

        // Drops and creates the database, runs the given scripts of the output folder on it and returns its connection string.
        public static string Create(string name, params string[] schemaFiles)
        {
            Run("master", "IF DB_ID('" + name + "') IS NOT NULL DROP DATABASE " + name + " CREATE DATABASE " + name);
            foreach (string file in schemaFiles)
                Run(name, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)));
            return Conn(name);
        }

        // The Membership settings of the program's App.config, which xunit's AppDomain does not read (the connection
        // string last: reading a section anew drops connection strings added in code).
        public static void ConfigureMembership(string connectionString)
        {
            var section = (MembershipSection)WebConfigurationManager.GetSection("system.web/membership");
            // Once per AppDomain: the provider and its connection string stay (the client's login then follows the practice).
            if (section.Providers["MelriRelMembership"] != null)
                return;
            section.DefaultProvider = "MelriRelMembership";
            section.HashAlgorithmType = "SHA1";
            var settings = new ProviderSettings("MelriRelMembership", typeof(SqlMembershipProvider).AssemblyQualifiedName);
            settings.Parameters.Add("connectionStringName", "MelriRel");
            settings.Parameters.Add("applicationName", "MelriRel");
            settings.Parameters.Add("requiresQuestionAndAnswer", "false");
            settings.Parameters.Add("minRequiredPasswordLength", "4");
            settings.Parameters.Add("minRequiredNonalphanumericCharacters", "0");
            section.Providers.Add(settings);
            WebConfigurationManager.GetSection("system.web/machineKey");
            WebConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("MelriRel", connectionString, "System.Data.SqlClient"));
        }
    }
}
