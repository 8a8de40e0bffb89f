// 002's job on the SQL Server stand-in (stubs/SqlServer): CreatePracticeControl restores its embedded MelriRel.bak as a new
// practice database, registers it in the practice list, adds the practice and replaces Admin's default password.
using System;
using System.IO;
using System.Linq;
using System.Threading;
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
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Services.Tests
{
    public class PracticeDatabaseJobTests
    {
        [Fact]
        public void CreatePractice_RestoresTheBackupRegistersThePracticeAndSetsTheAdminPassword()
        {
            // Dropping JobClinic first lets the job restore a database of that name again on every
            // run.
            Run("master", "IF DB_ID('JobClinic') IS NOT NULL DROP DATABASE JobClinic");
            // The practice list must end up holding only the practice the job adds, because
            // Single() below throws on zero or several rows.
            Create("JobPracticeList", "PracticeList.sql");
            PracticeDatabaseManage.Program.PracticeConnectString = DbConnectionExt.BuildConnectionString(Server, "JobPracticeList", "sa", "stand-in");
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            // The same connection string is also written to the file named by
            // PracticeDBConnectionPath, so both places name JobPracticeList.
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, PracticeDatabaseManage.Program.PracticeConnectString);
            // The Membership.ValidateUser calls at the end go through the provider this
            // configures.
            ConfigureMembership(PracticeDatabaseManage.Program.PracticeConnectString);
            // The tool's services as Program.Main sets them up (NinjectionHelper stands in the services' exes too).
            var kernel = (IKernel)typeof(DBBackupSetting).Assembly.GetType("MelriRel.NinjectionHelper").GetMethod("InjectWinForm")
                .Invoke(null, new object[] { EmptyNoteFactory.Instance, EmptyCommandPopup.Instance, EmptyFormFactory.Instance, null });
            // InjectWinForm is found and invoked by name through reflection, so renaming it fails
            // only when the test runs.
            kernel.Bind<IDBBackupSetting>().To<DBBackupSetting>();

            string result = null;
            // StartCreating reports through the callback, and the event lets this thread block
            // until the callback has run.
            var finished = new ManualResetEvent(false);
            new CreatePracticeControl().StartCreating(Server, "Job Clinic", "JobClinic", "n3w-Admin", Path.Combine(Path.GetTempPath(), "melrirel-job-data"),
                (text, color) => { result = text; finished.Set(); });
            // If WaitOne returns false, the callback never ran within three minutes, and the test
            // fails here instead of hanging.
            Assert.True(finished.WaitOne(TimeSpan.FromMinutes(3)));
            // Only the text passed to the callback is checked; the color argument is ignored.
            Assert.Equal("Create database successfully.", result);

            var practice = PracticeDBInfoMgr.GetPracticeDBInfos(PracticeDatabaseManage.Program.PracticeConnectString, false).Single();
            Assert.Equal("Job Clinic", practice.PracticeName);
            // Registration is checked on the server itself, not only in the list.
            Assert.True(PracticeValidate.CheckIfDBRegistered(Server, "JobClinic"));
            // The name is read back from the restored database through the registered connection
            // string, so the job wrote it there as well.
            Assert.Equal("Job Clinic", PracticeValidate.GetPracticeNameFromDB(practice.UDLWithSecurityInfo));
            Assert.True(Membership.ValidateUser("Admin", "n3w-Admin"));
            // The default password must now fail, so the job replaced it and did not merely accept
            // the new one alongside it.
            Assert.False(Membership.ValidateUser("Admin", DataSettingKey.Admin_User_Default_Password));
        }
    }
}
