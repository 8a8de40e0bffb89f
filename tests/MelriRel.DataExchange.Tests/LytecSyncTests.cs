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
        [Fact]
        public void Synchronize_AddsNewLytecProcedures_ThenUpdatesTheLinkedOneWhenItChanges()
        {
            string practice = Create("LytecSyncTest", "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            Create("LytecSource", "Lytec.sql");
            Run("LytecSource", "INSERT INTO [Procedure]([Code], [Description], [Inactive], [Date Modified]) VALUES (N'99213', N'Office visit', 0, '2025-01-02'), (N'90658', N'Flu shot', 1, '2025-01-03')");
            ConfigHelper.ConnString = practice;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            kernel.Bind<IDBHelper>().To<DBHelper>();
            kernel.Bind<ILytecHelper>().To<LytecHelper>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            int type = LytecEntityType.ProcedureCode.ID;
            var config = new LytecConnectionConfig("LytecSyncTest", practice, Conn("LytecSource"));

            var errors = new System.Collections.Generic.List<string>();
            var callback = new LytecCallback(null, e => errors.Add(e.Reason), null, null, null, null, e => errors.Add(e.Exception.ToString()));

            var first = new LytecSynchronizerHelper(callback, config, false).Synchronize(new[] { LytecEntityType.ProcedureCode });
            Run("LytecSource", "UPDATE [Procedure] SET [Description] = N'Office visit, est.', [Date Modified] = DATEADD(day, 1, GETDATE()) WHERE [Code] = N'99213'");
            new LytecSynchronizerHelper(callback, config, false).Synchronize(new[] { LytecEntityType.ProcedureCode });

            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
            Assert.Equal(2, first[LytecEntityType.ProcedureCode].SyncedCount);
            using (var dc = new DataContextWrapper(new MelriRelDataContext(practice, false)))
            {
                var codes = dc.GetEntities<ProcedureCode>().OrderBy(x => x.CPTCode).ToList();
                Assert.Equal(new[] { "90658", "99213" }, codes.Select(x => x.CPTCode));
                Assert.Equal("Office visit, est.", codes[1].Description);
                Assert.True(codes[0].Inactive);
                Assert.Equal(2, dc.GetEntities<LytecEntity>().Count(x => x.EntityTypeID == type));
            }
        }
    }
}
