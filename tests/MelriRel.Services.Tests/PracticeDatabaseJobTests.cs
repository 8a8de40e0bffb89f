// 002's job on the SQL Server stand-in (stubs/SqlServer): CreatePracticeControl restores its embedded MelriRel.bak as a new
// practice database, registers it in the practice list, adds the practice and replaces Admin's default password.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Configuration;
using System.Web.Security;
using MelriRel.BussinessManager.PatientNotes;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Interfaces;
using Ninject;
using PracticeDatabaseManage.Common;
using PracticeDatabaseManage.UserControls;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.Editors;
using Xunit;

namespace MelriRel.Services.Tests
{
    public class PracticeDatabaseJobTests
    {
        static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("MELRIREL_SQLSERVER_PORT") ?? "14330");

        // The settings of the tool's App.config, which xunit's AppDomain does not read (the connection string last:
        // reading a section anew drops connection strings added in code).
        static void ConfigureMembership(string connectionString)
        {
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
            WebConfigurationManager.ConnectionStrings.Add(new ConnectionStringSettings("MelriRel", connectionString, "System.Data.SqlClient"));
        }

        [Fact]
        public void CreatePractice_RestoresTheBackupRegistersThePracticeAndSetsTheAdminPassword()
        {
            DBHelper.ExecuteNonQuery(DbConnectionExt.BuildConnectionString(Server, "master", "sa", "stand-in"),
                "IF DB_ID('JobPracticeList') IS NOT NULL DROP DATABASE JobPracticeList IF DB_ID('JobClinic') IS NOT NULL DROP DATABASE JobClinic CREATE DATABASE JobPracticeList");
            PracticeDatabaseManage.Program.PracticeConnectString = DbConnectionExt.BuildConnectionString(Server, "JobPracticeList", "sa", "stand-in");
            new DBHelper().ExecuteScriptWithGo(PracticeDatabaseManage.Program.PracticeConnectString, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PracticeList.sql")));
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, PracticeDatabaseManage.Program.PracticeConnectString);
            ConfigureMembership(PracticeDatabaseManage.Program.PracticeConnectString);
            // The tool's services as Program.Main sets them up (NinjectionHelper stands in the services' exes too).
            var kernel = (IKernel)typeof(DBBackupSetting).Assembly.GetType("MelriRel.NinjectionHelper").GetMethod("InjectWinForm")
                .Invoke(null, new object[] { EmptyNoteFactory.Instance, EmptyCommandPopup.Instance, EmptyFormFactory.Instance, null });
            kernel.Bind<IDBBackupSetting>().To<DBBackupSetting>();

            string result = null;
            var finished = new ManualResetEvent(false);
            new CreatePracticeControl().StartCreating(Server, "Job Clinic", "JobClinic", "n3w-Admin", Path.Combine(Path.GetTempPath(), "melrirel-job-data"),
                (text, color) => { result = text; finished.Set(); });
            Assert.True(finished.WaitOne(TimeSpan.FromMinutes(3)));
            Assert.Equal("Create database successfully.", result);

            var practice = PracticeDBInfoMgr.GetPracticeDBInfos(PracticeDatabaseManage.Program.PracticeConnectString, false).Single();
            Assert.Equal("Job Clinic", practice.PracticeName);
            Assert.True(PracticeValidate.CheckIfDBRegistered(Server, "JobClinic"));
            Assert.Equal("Job Clinic", PracticeValidate.GetPracticeNameFromDB(practice.UDLWithSecurityInfo));
            Assert.True(Membership.ValidateUser("Admin", "n3w-Admin"));
            Assert.False(Membership.ValidateUser("Admin", DataSettingKey.Admin_User_Default_Password));
        }
    }
}
