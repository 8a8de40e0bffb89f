/*
 * Checks that the Lytec synchronizer copies Lytec procedure, insurance and attorney rows into a
 * newly created practice database. It also checks that a second run, after a Lytec row changes,
 * updates or relinks what the first run made instead of adding it again. Setup builds both
 * databases, points ConfigHelper.ConnString at the practice and installs a Ninject kernel as the
 * global service locator, so it must run before any synchronizer is built. That shared static
 * state is why the class joins the ServiceLocator collection, whose tests xUnit does not run in
 * parallel with each other.
 */
using System;
using System.Linq;
using CommonServiceLocator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataExchange.LytecSynchronizers;
using Ninject;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.DataExchange.Tests
{
    // A Lytec database and a fresh practice database (019's Schema scripts) on the SQL Server stand-in (stubs/SqlServer).
    [Collection("ServiceLocator")]
    public class LytecSyncTests
    {
        // A new practice database (its column map from Seed.sql) and a Lytec database of Lytec.sql holding the given rows.
        static LytecConnectionConfig Setup(string name, string lytecRows)
        {
            // Create returns the connection string, which serves both as ConfigHelper.ConnString
            // and as the practice side of the returned config.
            string practice = Create(name, "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            Create(name + "Lytec", "Lytec.sql");
            // The given rows go in only after Lytec.sql has built the tables they insert into.
            Run(name + "Lytec", lytecRows);
            ConfigHelper.ConnString = practice;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            kernel.Bind<IDBHelper>().To<DBHelper>();
            kernel.Bind<ILytecHelper>().To<LytecHelper>();
            // The provider closure captures this kernel, so each Setup call replaces the locator
            // for every later resolution in the process.
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            return new LytecConnectionConfig(name, practice, Conn(name + "Lytec"));
        }

        [Fact]
        public void Synchronize_AddsNewLytecProcedures_ThenUpdatesTheLinkedOneWhenItChanges()
        {
            // Two procedures, 99213 active and 90658 inactive, so the first sync should bring both
            // across and keep the inactive flag.
            var config = Setup("LytecSyncTest", "INSERT INTO [Procedure]([Code], [Description], [Inactive], [Date Modified]) VALUES (N'99213', N'Office visit', 0, '2025-01-02'), (N'90658', N'Flu shot', 1, '2025-01-03')");
            string practice = config.PracticeConnectionString;
            int type = LytecEntityType.ProcedureCode.ID;

            var errors = new System.Collections.Generic.List<string>();
            // Only the second and last handlers are supplied, and each appends to errors; the
            // later assert prints the collected list as its failure message.
            var callback = new LytecCallback(null, e => errors.Add(e.Reason), null, null, null, null, e => errors.Add(e.Exception.ToString()));

            // Only the first run's result is kept; its ProcedureCode entry reports how many rows
            // that run synced.
            var first = new LytecSynchronizerHelper(callback, config, false).Synchronize(new[] { LytecEntityType.ProcedureCode });
            // Moving the modified date a day past now makes the second run see 99213 as changed
            // since the first.
            Run("LytecSyncTestLytec", "UPDATE [Procedure] SET [Description] = N'Office visit, est.', [Date Modified] = DATEADD(day, 1, GETDATE()) WHERE [Code] = N'99213'");
            new LytecSynchronizerHelper(callback, config, false).Synchronize(new[] { LytecEntityType.ProcedureCode });

            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
            // Both rows count on the first run, the inactive one included.
            Assert.Equal(2, first[LytecEntityType.ProcedureCode].SyncedCount);
            using (var dc = new DataContextWrapper(new MelriRelDataContext(practice, false)))
            {
                var codes = dc.GetEntities<ProcedureCode>().OrderBy(x => x.CPTCode).ToList();
                // Ordering by CPT code puts 90658 first, so codes[0] is the flu shot and codes[1]
                // the office visit.
                Assert.Equal(new[] { "90658", "99213" }, codes.Select(x => x.CPTCode));
                Assert.Equal("Office visit, est.", codes[1].Description);
                Assert.True(codes[0].Inactive);
                // Still two link rows after two runs: the update reused the 99213 link instead of
                // adding a third.
                Assert.Equal(2, dc.GetEntities<LytecEntity>().Count(x => x.EntityTypeID == type));
            }
        }

        // The names land in the records' own Name, where the duplicate lookups search: the next run links the changed Lytec
        // rows to the records found by name instead of adding them again.
        [Fact]
        public void Synchronize_GivesAttorneysAndInsurersTheirNames_SoTheNextRunFindsThemByName()
        {
            // One insurer and one address row of type 2, which the test expects to end up as an
            // attorney.
            var config = Setup("LytecNameTest", "INSERT INTO [Insurance]([Code], [Name], [Date Modified]) VALUES (N'BC', N'Blue Cross', '2025-01-02') " +
                "INSERT INTO [Address]([Code], [Type], [Name], [Date Modified]) VALUES (N'A1', 2, N'Lane and Lane', '2025-01-02')");
            var types = new[] { LytecEntityType.InsuranceCompany, LytecEntityType.Attorney };
            var linked = new System.Collections.Generic.List<string>();
            // The record callback's second handler receives duplicate-name events and records the
            // Name when the event is LytecDuplicateNameRecordData, otherwise the message;
            // exceptions go to the same list, so they break the final comparison.
            var callback = new LytecCallback(null, null, null, null, null, new LytecRecordCallback(null, e => linked.Add((e as LytecDuplicateNameRecordData)?.Name ?? e.Message)), e => linked.Add(e.Exception.ToString()));

            new LytecSynchronizerHelper(callback, config, false).Synchronize(types);
            Run("LytecNameTestLytec", "UPDATE [Insurance] SET [Date Modified] = DATEADD(day, 1, GETDATE()) UPDATE [Address] SET [Date Modified] = DATEADD(day, 1, GETDATE())");
            new LytecSynchronizerHelper(callback, config, false).Synchronize(types);

            using (var dc = new DataContextWrapper(new MelriRelDataContext(config.PracticeConnectionString, false)))
            {
                // The lookups ignore whitespace, so "BlueCross" and "Lane andLane" find the stored
                // names.
                Assert.Equal("Blue Cross", MelriRel.DataAccess.Accessor.Dictionaries.InsuranceCompanyDAO.GetSingleByWhiteSpaceInsensitiveName(dc, "BlueCross")?.Name);
                Assert.Equal("Lane and Lane", MelriRel.DataAccess.Accessor.Dictionaries.AttorneyDAO.GetSingleByWhiteSpaceInsensitiveName(dc, "Lane andLane")?.Name);
                // Exactly one insurer means the second run linked the changed row instead of
                // inserting another.
                Assert.Equal(1, dc.GetEntities<InsuranceCompany>().Count());
            }
            // One duplicate-name event per type, in the order the types were passed, and no
            // exception text.
            Assert.Equal(new[] { "Blue Cross", "Lane and Lane" }, linked);
        }
    }
}
