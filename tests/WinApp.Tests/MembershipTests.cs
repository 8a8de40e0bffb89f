using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Configuration;
using System.Web.Security;
using Xunit;

namespace WinApp.Tests
{
    // ASP.NET Membership (Mono's SqlMembershipProvider) on a fresh database holding 019's Schema/Membership.sql,
    // on the SQL Server stand-in (stubs/SqlServer), which .ci/run starts.
    public class MembershipTests
    {
        static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("MELRIREL_SQLSERVER_PORT") ?? "14330");

        static void Execute(string database, string sql)
        {
            using (var conn = new SqlConnection("Data Source=" + Server + ";Initial Catalog=" + database + ";User ID=sa;Password=stand-in"))
            {
                conn.Open();
                new SqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        // Once per run: a fresh database with the schema, and Membership configured on it.
        static readonly Lazy<bool> Ready = new Lazy<bool>(() =>
        {
            Execute("master", "IF DB_ID('MembershipTest') IS NOT NULL DROP DATABASE MembershipTest");
            Execute("master", "CREATE DATABASE MembershipTest");
            foreach (string batch in Regex.Split(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Membership.sql")), @"^\s*GO\s*$", RegexOptions.Multiline))
                if (batch.Trim().Length > 0)
                    Execute("MembershipTest", batch);
            // The program's App.config holds these settings; xunit's AppDomain has no entry assembly, so Mono's web
            // configuration reads machine.config only: set the same settings in code before Membership starts
            // (the connection string last: reading a section anew drops connection strings added in code).
            var section = (MembershipSection)WebConfigurationManager.GetSection("system.web/membership");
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
            WebConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("MelriRel",
                "Data Source=" + Server + ";Initial Catalog=MembershipTest;User ID=sa;Password=stand-in", "System.Data.SqlClient"));
            return true;
        });

        [Fact]
        public void Membership_CreatesValidatesChangesAndDeletesAUser()
        {
            Assert.True(Ready.Value);
            MembershipCreateStatus status;
            MembershipUser user = Membership.CreateUser("Dr. Smith", "first-pass", "smith@example.org", null, null, true, out status);
            Assert.Equal(MembershipCreateStatus.Success, status);
            Membership.CreateUser("dr. smith", "other-pass", null, null, null, true, out status);
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, status);

            user.Comment = "night shift";
            Membership.UpdateUser(user);
            MembershipUser byKey = Membership.GetUser(user.ProviderUserKey);
            Assert.Equal(new[] { "Dr. Smith", "night shift" }, new[] { byKey.UserName, byKey.Comment });
            Assert.Equal("Dr. Smith", Membership.GetAllUsers()["Dr. Smith"].UserName);

            Assert.True(Membership.ValidateUser("Dr. Smith", "first-pass"));
            Assert.False(Membership.ValidateUser("Dr. Smith", "wrong-pass"));
            Assert.True(user.ChangePassword("first-pass", "second-pass"));
            Assert.False(Membership.ValidateUser("Dr. Smith", "first-pass"));
            Assert.True(Membership.ValidateUser("Dr. Smith", "second-pass"));

            Assert.True(Membership.DeleteUser("Dr. Smith", true));
            Assert.Null(Membership.GetUser("Dr. Smith"));
            Assert.False(Membership.ValidateUser("Dr. Smith", "second-pass"));
        }

        [Fact]
        public void Membership_LocksOutAfterFiveWrongPasswordsUntilUnlocked()
        {
            Assert.True(Ready.Value);
            MembershipCreateStatus status;
            MembershipUser user = Membership.CreateUser("Nurse Jones", "right-pass", null, null, null, true, out status);
            for (int i = 0; i < 5; i++)
                Assert.False(Membership.ValidateUser("Nurse Jones", "wrong-pass"));
            Assert.True(Membership.GetUser("Nurse Jones").IsLockedOut);
            Assert.False(Membership.ValidateUser("Nurse Jones", "right-pass"));

            Assert.True(user.UnlockUser());
            Assert.True(Membership.ValidateUser("Nurse Jones", "right-pass"));
        }
    }
}
