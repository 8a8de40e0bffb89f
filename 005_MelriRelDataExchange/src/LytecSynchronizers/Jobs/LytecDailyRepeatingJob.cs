/*
 * A scheduled daily job that synchronizes data from a practice's Lytec database.
 * GetSchedulerTrigger supplies only enabled triggers. ExecuteCore loads the practice's Lytec
 * setting, stops quietly when none exists, and otherwise runs a LytecSynchronizerHelper over the
 * entity types selected on the trigger. Every callback given to the helper simply logs the event
 * it receives, and GetLogger supplies the Lytec logger.
 */
using System.Linq;
using System.Threading;
using MelriRel.BussinessManager.Common;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.LytecSyncs;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Extensions;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.LytecSynchronizers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers.Jobs
{
    public class LytecDailyRepeatingJob : BaseDailyRepeatingJob
    {
        protected override ISchedulerTrigger GetSchedulerTrigger(IDataContextWrapper dc, int id)
        {
            // A disabled or unknown trigger comes back from the manager as the base class receives
            // it; this job adds no check of its own.
            return SchedulerTriggerMgr.GetEnabledTrigger(dc, id);
        }

        protected override void ExecuteCore(string practiceListDatabaseName, string practiceConnectionString, ISchedulerTrigger trigger)
        {
            // A separate data context is opened on the practice connection string just to read
            // this setting.
            var lytecSetting = LytecDatabaseSettingMgr.GetSingle(L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString, true)); ;
            // A practice with no Lytec setting is skipped without logging anything.
            if (lytecSetting == null) { return; }

            // Turned into a list once so the helper receives a fixed set of entity types.
            var lytecEntityTypes = trigger.GetLytecEntityTypes().ToList();
            // Six table-level callbacks, each only logging its event.
            LytecTableCallback tableCallback = new LytecTableCallback(
              (e) => e.Log(),
              (e) => e.Log(),
              (e) => e.Log(),
              (e) => e.Log(),
              (e) => e.Log(),
              (e) => e.Log()
               );
            LytecRecordCallback recordCallback = new LytecRecordCallback(
                (e) => e.Log()
               , (e) => e.Log());

            LytecCallback callback = new LytecCallback(
                (e) => e.Log(),
                (e) => e.Log(),
                (e) => e.Log(),
                (e) => e.Log(),
                tableCallback,
                recordCallback,
                (e) => e.Log()
                );

            Thread.Sleep(100);
            // The stored setting is copied and decrypted, and its connection string is combined
            // with the practice-list database name and the practice connection string.
            LytecConnectionConfig lytecConfig = new LytecConnectionConfig(practiceListDatabaseName, practiceConnectionString, lytecSetting.CopyAndDecrypt().ConnectionString);
            LytecSynchronizerHelper helper = new LytecSynchronizerHelper(callback, lytecConfig, true);
            helper.Synchronize(lytecEntityTypes);
        }
        protected override IBelneTorLogger GetLogger()
        {
            return L.Get<ILytecLogger>();
        }
    }
}
