/*
 * Tests how the window service handles the practice-list file. Each test writes or clears the file
 * at ListFile, then drives BaseWindowService, ServicePracticeTimer or
 * ServicePracticeListXmlFileMgr, and deletes the file in a finally block so no test sees another's
 * list. TestService records the events the base class raises, and RecordingLogger records log
 * lines keyed by database name, so assertions can count both. The timer test needs the reachable
 * SQL server given by StandInDatabase; the others need no database at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using CommonServiceLocator;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess.SchedulerJob;
using Ninject;
using WinApp;
using WinApp.DataAccess;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.BussinessManager.Tests
{
    public class BaseWindowServiceTests
    {
        // Nothing listens on port 1, so every practice-list database is unreachable.
        private const string DeadUdl = "Data Source=127.0.0.1,1;Initial Catalog=PracticeList;User ID=sa;Password=secret";

        /// <summary>
        /// Keeps each log line as "database: message" or "database: exception type name", so a test
        /// can count the lines for one database by prefix; a null database name gives a line
        /// starting with ": ".
        /// </summary>
        private class RecordingLogger : IBelneTorLogger
        {
            public readonly List<string> Lines = new List<string>();

            public void Debug(string msg, string practiceDatabaseName = null) { Lines.Add(practiceDatabaseName + ": " + msg); }

            public void Debug(Exception ex, string practiceDatabaseName = null) { Lines.Add(practiceDatabaseName + ": " + ex.GetType().Name); }
        }

        private class TestService : BaseWindowService
        {
            public readonly List<string> Events = new List<string>();

            /// <summary>
            /// The initializer hands the base class this logger, so everything Handle logs ends up
            /// in Lines.
            /// </summary>
            public TestService(RecordingLogger logger) : base(new TestInitializer(logger)) { }

            /// <summary>
            /// Exposes the protected Handle so a test can run single passes on its own thread, with
            /// no timer involved.
            /// </summary>
            public void Pass() { Handle(); }

            protected override void OnPracticeListBrokenOrDeleted(ServicePracticeListInfo practiceInfo) { Events.Add("list " + practiceInfo.Database); }

            protected override void OnPracticeBrokenOrDeleted(ServicePracticeInfo practiceInfo) { Events.Add("broken " + practiceInfo.PracticeID); }

            protected override void OnPracticeAdded(ServicePracticeInfo practiceInfo) { Events.Add("added " + practiceInfo.PracticeID); }

            private class TestInitializer : Initializer
            {
                public TestInitializer(RecordingLogger logger) { _logger = logger; }

                public override IBelneTorLogger GetLogger() { return _logger; }

                /// <summary>
                /// Sets the data access module's Ninject kernel as the service locator, so code
                /// that resolves types through ServiceLocator during Handle finds the WinApp data
                /// access types.
                /// </summary>
                public override void RootNinjection()
                {
                    var kernel = new StandardKernel(new WinAppDataAccessNinjectModule());
                    ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
                }
            }
        }

        /// <summary>
        /// The list file is resolved by App, so every test overwrites and deletes the same path.
        /// </summary>
        private static string ListFile => App.GetFileOrDirFullPath(ServicePracticeListXmlFileMgr.WindowServiceFileName);

        [Fact]
        public void PassOverUnreachablePracticeListLogsEncryptsAndKeepsGoing()
        {
            var id = Guid.NewGuid();
            // The second entry's ID is not a Guid; the test later checks that its database name
            // never reaches the log.
            File.WriteAllText(ListFile, new XDocument(new XElement("ServicesDatabases",
                new XElement("ServicesDatabase", new XAttribute("ID", id), new XAttribute("Database", "PracticeList"),
                    new XAttribute("Server", "127.0.0.1,1"), new XAttribute("UDL", DeadUdl)),
                new XElement("ServicesDatabase", new XAttribute("ID", "not-a-guid"), new XAttribute("Database", "Skipped"),
                    new XAttribute("UDL", DeadUdl)))).ToString());
            try
            {
                var logger = new RecordingLogger();
                var service = new TestService(logger);

                // Two passes over the one unreachable list should give exactly two log lines for
                // it and no events.
                service.Pass();
                service.Pass();

                Assert.Empty(service.Events);
                Assert.Equal(2, logger.Lines.Count(x => x.StartsWith("PracticeList: ")));
                Assert.DoesNotContain(logger.Lines, x => x.StartsWith("Skipped"));
                // The plain connection string was rewritten encrypted; reading gives it back in plain.
                var stored = XDocument.Load(ListFile).Descendants("ServicesDatabase").First().Attribute("UDL").Value;
                Assert.NotEqual(DeadUdl, stored);
                Assert.Equal(DeadUdl, ServicePracticeListXmlFileMgr.GetSingle(id).UDL);
            }
            finally
            {
                File.Delete(ListFile);
            }
        }

        [Fact]
        public void PracticeTimerRaisesThePracticesAgainAfterATickWhoseListQueryFailed()
        {
            // The listed database answers but holds no practice list yet, so the first tick's query throws.
            string list = Create("PracticeTimerList");
            File.WriteAllText(ListFile, new XElement("ServicesDatabases", new XElement("ServicesDatabase", new XAttribute("ID", Guid.NewGuid()),
                new XAttribute("Database", "PracticeTimerList"), new XAttribute("Server", Server), new XAttribute("UDL", list))).ToString());
            var timer = new ServicePracticeTimer { Interval = 100 };
            try
            {
                // PracticeTimer_Elapsed is private, so reflection calls it to run one tick on the
                // test thread; its exception arrives wrapped in TargetInvocationException.
                var tick = typeof(ServicePracticeTimer).GetMethod("PracticeTimer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Throws<TargetInvocationException>(() => tick.Invoke(timer, new object[] { timer, null }));
                // The schema and one practice row are added only after the failed tick, so the
                // event awaited below shows the timer working again on later ticks.
                Run("PracticeTimerList", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PracticeList.sql")));
                Run("PracticeTimerList", "INSERT INTO dbo.PracticeDBInfo (PracticeName, UDL, CreatedDate) VALUES ('Clinic', '" + Conn("PracticeTimerClinic") + "', GETDATE())");
                var got = new ManualResetEventSlim();
                ServiceGotPracticeInfoArgs args = null;
                timer.GotPracticeInfo += (s, e) => { args = e; got.Set(); };

                timer.Start();

                // Wait gives false after 20 seconds with no event, which fails the test instead of
                // hanging it.
                Assert.True(got.Wait(20000));
                Assert.Equal(Conn("PracticeTimerClinic"), Assert.Single(args.ServicePracticeInfos).PracticeConnectionString);
            }
            finally
            {
                // Stops the timer even when an assertion fails, so it does not keep ticking
                // against a deleted list file.
                timer.Stop();
                File.Delete(ListFile);
            }
        }

        [Fact]
        public void PracticeListIsWrittenToTheLogWithoutItsPassword()
        {
            // The text of a list entry is what gets logged, so it must keep the catalog name but
            // not the password from the UDL.
            var text = new ServicePracticeListInfo { ID = Guid.NewGuid(), Server = "127.0.0.1,1", Database = "PracticeList", UDL = DeadUdl }.ToString();

            Assert.Contains("Initial Catalog=PracticeList", text);
            Assert.DoesNotContain("secret", text);
        }

        [Fact]
        public void PracticeListFileAddsOncePerServerAndDatabaseUpdatesAndDeletes()
        {
            // Starts with no list file, so the counts below begin from zero.
            File.Delete(ListFile);
            try
            {
                var first = new ServicePracticeListInfo { ID = Guid.NewGuid(), Server = "srv", Database = "List1", UDL = DeadUdl };
                ServicePracticeListXmlFileMgr.Add(first);
                // Same server and database as the first entry but with a new ID; the single entry
                // left afterward shows this add is ignored.
                ServicePracticeListXmlFileMgr.Add(new ServicePracticeListInfo { ID = Guid.NewGuid(), Server = "srv", Database = "List1", UDL = DeadUdl });
                Assert.Single(ServicePracticeListXmlFileMgr.GetList());

                first.Database = "List2";
                // Update finds the entry by its ID, so changing the database name keeps it the
                // same entry, and the lookup by ID returns the new name.
                ServicePracticeListXmlFileMgr.Update(first);
                Assert.Equal("List2", ServicePracticeListXmlFileMgr.GetSingle(first.ID).Database);

                ServicePracticeListXmlFileMgr.Delete(first.ID);
                Assert.Empty(ServicePracticeListXmlFileMgr.GetList());
            }
            finally
            {
                File.Delete(ListFile);
            }
        }
    }
}
