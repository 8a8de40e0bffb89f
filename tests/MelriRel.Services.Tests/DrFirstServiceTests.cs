// The DrFirst service (006) uploading to and downloading from the Rcopia stand-in (stubs/Rcopia), which each test starts
// and stops, for a practice database on the SQL Server stand-in (stubs/SqlServer).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataAccess;
using MelriRel.TestSupport;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Services.Tests
{
    public class DrFirstServiceTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance holds the Rcopia server's data; Dispose deletes it.
        /// </summary>
        private readonly string _store = Path.Combine(Path.GetTempPath(), "rcopia-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _engine;

        public DrFirstServiceTests()
        {
            // xUnit creates a new instance for each test, so each test starts its own server over
            // its own store.
            _engine = new StandInServer("rcopia.py", "RCOPIA", _store);
            // Registers the vendor account that the practice settings inserted in Practice log in
            // with.
            Rcopia("vendor", "acme", "s3cret");
        }

        public void Dispose()
        {
            _engine.Dispose();
            // The server is disposed first, so nothing writes into the folder while it is being
            // deleted.
            Directory.Delete(_store, true);
        }

        // A prescriber's entry (or the vendor account) through the stand-in's command.
        private void Rcopia(params string[] args)
        {
            // Each argument is wrapped in double quotes, so values with spaces such as
            // "Reaction=Hives" stay a single argument.
            using (var command = Process.Start(_engine.Python("rcopia.py", "RCOPIA", _store, string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))))
            {
                // Output is drained before waiting, so a full output pipe cannot stall the child
                // before it exits.
                command.StandardOutput.ReadToEnd();
                command.WaitForExit();
                Assert.Equal(0, command.ExitCode);
            }
        }

        private static object Scalar(string conn, string sql)
        {
            using (var c = new SqlConnection(conn)) { c.Open(); return DBHelper.ExecuteScalar(c, sql); }
        }

        // A practice with DrFirst enabled, its ANSUrl at the stand-in, and the patients given (first, last name, birthday).
        private string Practice(string name, params (string, string, DateTime)[] patients)
        {
            // Later queries refer to patients by ID, in the order they are passed here.
            var conn = Create(name, "Membership.sql", "Practice.sql");
            var dc = new DataContextWrapper(new MelriRelDataContext(conn, false));
            foreach (var (first, last, birthday) in patients)
                dc.InsertOnSubmit(new Patient { Birthday = birthday, Sex = 2, PersOrg = new PersOrg { FirstName = first, LastName = last, IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
            dc.SubmitChanges();
            var url = _engine.Url + "/rcopia/engine";
            // Upload and download both point at the same engine path on the test server.
            DBHelper.ExecuteNonQuery(conn, "INSERT INTO dbo.RcopiaSetting (IsEnabled, VendorUserName, VendorPassword, PracticeUserName, SystemName, SendIntervalTime, ReceiveIntervalTime) " +
                "VALUES (1, 'acme', 's3cret', 'clinic', 'MelriRel', 3600, 3600) INSERT INTO dbo.ANSUrl (EngineUploadUrl, EngineDownloadUrl) VALUES ('" + url + "', '" + url + "')");
            return conn;
        }

        // The service takes the practice up as its practice poll does; the upload or download runs as its timer's tick.
        private static Action Tick(string conn, string timers, string elapsed)
        {
            // Reset clears AutoMapper's static configuration, so each new service instance can
            // configure it again.
            AutoMapper.Mapper.Reset();
            var service = new MelriRel.DrFirstWindowsService.MelriRelDrFirstService();
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // Calls the private handler by reflection with a one-practice list, as the practice
            // poll would; the lines below then read the timers it set up.
            service.GetType().GetMethod("tmrPractice_GotPracticeInfo", flags).Invoke(service, new object[] { service.tmrPractice,
                new ServiceGotPracticeInfoArgs(new List<ServicePracticeInfo> { new ServicePracticeInfo(Guid.NewGuid(), "PracticeList", 1, conn) }) });
            ServiceConnectionStringTimer timer = null;
            // Every timer is stopped so that only the returned delegate runs the work; the last
            // timer in the chosen collection is kept.
            foreach (var name in new[] { "_uploadTimers", "_downloadTimers" })
                foreach (ServiceConnectionStringTimer t in (ServiceConnectionStringTimerCollection)service.GetType().GetField(name, flags).GetValue(service))
                {
                    t.Stop();
                    timer = name == timers ? t : timer;
                }
            var tick = service.GetType().GetMethod(elapsed, flags);
            // Each call of the delegate runs one tick of the private elapsed handler, with the
            // timer as sender and null event args.
            return () => tick.Invoke(service, new object[] { timer, null });
        }

        [Fact]
        public void Upload_LinksEachPatientTheEngineTakes_AndLogsTheOneItRefuses()
        {
            // Cy's birthday is in the future, so only Ann and Bob are expected to be linked.
            var conn = Practice("DrFirstUpload", ("Ann", "Smith", new DateTime(1960, 2, 14)), ("Bo", "Reed", new DateTime(1971, 5, 6)), ("Cy", "Future", new DateTime(2099, 1, 1)));

            Tick(conn, "_uploadTimers", "Upload_Elapsed")();

            Assert.Equal(2, Scalar(conn, "SELECT COUNT(*) FROM dbo.RcopiaEntity e JOIN dbo.Dic_Patient p ON p.ID = e.EntityID JOIN dbo.Com_PersOrg o ON o.ID = p.PersOrgID " +
                "WHERE e.EntityType = 1 AND e.RcopiaID > 0 AND o.LastName IN ('Smith', 'Reed')"));
            // Cy is ID 3, the third patient passed to Practice.
            Assert.Contains("(ID 3) was not sent to DrFirst: DOB must be a past date", (string)Scalar(conn, "SELECT ErrorText FROM dbo.RcopiaErrorLog WHERE EntityType = 1 AND EntityID = 3"));
        }

        [Fact]
        public void Download_SavesTheAllergyMedicationAndProblemsEnteredInRcopia_AndFetchesNothingNewTheSecondTime()
        {
            var conn = Practice("DrFirstDownload", ("Ann", "Smith", new DateTime(1960, 2, 14)), ("Bo", "Reed", new DateTime(1971, 5, 6)));
            Tick(conn, "_uploadTimers", "Upload_Elapsed")();
            // Entries are added on the server for patient 1 (allergy, problem) and patient 2
            // (medication, problem).
            Rcopia("add", "allergy", "1", "Allergen.Name=Penicillin", "Reaction=Hives");
            Rcopia("add", "medication", "2", "Sig.Drug.BrandName=Lipitor", "Sig.Dose=1", "Sig.DoseUnit=tablet", "StartDate=03/01/2026");
            Rcopia("add", "problem", "1", "Description=Asthma", "OnsetDate=02/01/2026");
            Rcopia("add", "problem", "2", "Description=Gout");

            var download = Tick(conn, "_downloadTimers", "Download_Elapsed");
            download();
            // A second tick on the same service instance must not store anything twice.
            download();

            Assert.Equal("1|Penicillin|Hives", Scalar(conn, "SELECT CONVERT(nvarchar(9), PatientID) + '|' + Name + '|' + Reaction FROM dbo.Dic_PatientAllergy"));
            Assert.Equal("2|Lipitor|1 tablet|2026-03-01", Scalar(conn, "SELECT CONVERT(nvarchar(9), PatientID) + '|' + Name + '|' + Sig + '|' + CONVERT(nvarchar(10), StartDate, 23) FROM dbo.Dic_PatientMedication"));
            // STRING_AGG ordered by patient yields 1|Asthma|2|Gout.
            Assert.Equal("1|Asthma|2|Gout", Scalar(conn, "SELECT STRING_AGG(CONVERT(nvarchar(9), PatientID) + '|' + Description, '|') WITHIN GROUP (ORDER BY PatientID) FROM dbo.Dic_PatientProblem"));
            // Both downloads asked; only the first got the two entries.
            Assert.Equal(2, Scalar(conn, "SELECT COUNT(*) FROM dbo.DrFirstRequestLog WHERE Command = 'UpdateAllergy'"));
            Assert.Equal(2, Scalar(conn, "SELECT COUNT(*) FROM dbo.DrFirstRequestLog WHERE ResponseXml LIKE '%<Allergy>%' OR ResponseXml LIKE '%<Medication>%'"));
        }

        [Fact]
        public void UploadAndDownloadEndingTogether_BothAnswersAreHandled()
        {
            var conn = Practice("DrFirstTogether", ("Ann", "Smith", new DateTime(1960, 2, 14)), ("Cy", "Later", new DateTime(2099, 1, 1)));
            Tick(conn, "_uploadTimers", "Upload_Elapsed")();
            Rcopia("add", "problem", "1", "Description=Asthma");
            // Cy's birthday mended, so the next upload takes him while the download fetches Ann's problem.
            DBHelper.ExecuteNonQuery(conn, "UPDATE dbo.Dic_Patient SET Birthday = '1980-03-04' WHERE ID = 2");
            // Both services are built and their timers stopped before the lock below is taken.
            var ticks = new[] { Tick(conn, "_uploadTimers", "Upload_Elapsed"), Tick(conn, "_downloadTimers", "Download_Elapsed") };

            // The ANSUrl row is held until both answers are in, so both timers write their last request date together.
            using (var hold = new SqlConnection(conn))
            {
                hold.Open();
                var tran = hold.BeginTransaction();
                // A no-op update takes a lock on the ANSUrl row inside the open transaction, so
                // other writes to that row wait until the commit.
                new SqlCommand("UPDATE dbo.ANSUrl SET EngineUploadUrl = EngineUploadUrl", hold, tran).ExecuteNonQuery();
                // Both ticks start on the thread pool while the lock is held.
                var running = Array.ConvertAll(ticks, Task.Run);
                // Polls the request log every 100 ms until it holds three rows, then allows one
                // more second before releasing the lock.
                while ((int)Scalar(conn, "SELECT COUNT(*) FROM dbo.DrFirstRequestLog") < 3)
                    Thread.Sleep(100);
                Thread.Sleep(1000);
                tran.Commit();
                // Waiting after the commit lets both blocked writes finish before the asserts run.
                Task.WaitAll(running);
            }

            // Ann from the first upload plus Cy from this one.
            Assert.Equal(2, Scalar(conn, "SELECT COUNT(*) FROM dbo.RcopiaEntity WHERE EntityType = 1 AND RcopiaID > 0"));
            Assert.Equal(5, Scalar(conn, "SELECT COUNT(*) FROM dbo.RcopiaEntityUpdateHistory WHERE PatientID IS NULL"));
            Assert.Equal("Asthma", Scalar(conn, "SELECT Description FROM dbo.Dic_PatientProblem"));
        }
    }
}
