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
            string practice = Create("LytecSyncTest", "Membership.sql", "Practice.sql");
            Create("LytecSource");
            Run("LytecSource", "CREATE TABLE [Patient]([Chart Number] nvarchar(20))\nGO\nCREATE TABLE [Procedure]([Code] nvarchar(20), [Description] nvarchar(100), [Inactive] bit, [Date Modified] datetime)\nGO\n"
                + "INSERT INTO [Procedure] VALUES (N'99213', N'Office visit', 0, '2025-01-02'), (N'90658', N'Flu shot', 1, '2025-01-03')");
            ConfigHelper.ConnString = practice;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            kernel.Bind<IDBHelper>().To<DBHelper>();
            kernel.Bind<ILytecHelper>().To<LytecHelper>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            int type = LytecEntityType.ProcedureCode.ID;
            Run("LytecSyncTest", "INSERT INTO Lytec_LytecColumnMap(EntityTypeID,FieldID,LytecColumnName,CreatedDate,CreatedBy,ModifiedDate,ModifiedBy) VALUES "
                + string.Join(",", new[] { ProcedureCodeFieldID.Code, ProcedureCodeFieldID.Description, ProcedureCodeFieldID.Inactive }
                    .Select(f => "(" + type + "," + f.ID + ",N'[" + (f == ProcedureCodeFieldID.Code ? "Code" : f.FieldName) + "]',GETDATE(),N't',GETDATE(),N't')")));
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
