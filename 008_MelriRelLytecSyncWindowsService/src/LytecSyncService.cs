/*
 * Hosts a Windows service that starts a Quartz scheduler on start and then, after a six-second
 * delay, calls Handle on a background task. On stop it shuts down the scheduler factory. The
 * practice callbacks keep the Lytec-type calendar job schedulers in the shared
 * CalendarJobSchedulerCollection in step with the practices. A scheduler is created and scheduled
 * when a practice is added, rescheduled when its connection string changes, and removed when a
 * practice or practice list is broken or deleted.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Timers;
using Quartz;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess.BizEntities.Jobs;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.LytecSynchronizers;
using WinApp.UICommon;
using System.Threading.Tasks;
using System.Threading;

namespace MelriRel.LytecSyncWindowsService
{
		public class LytecSyncService : BaseWindowService
		{
				private IScheduler _scheduler;
				public LytecSyncService():base(new InnerInitializer())
				{
						InitializeComponent();
				}

				protected LytecSyncService(Initializer initializer) : base(initializer)
				{
						InitializeComponent();
				}
				protected override void OnStart(string[] args)
				{
						base.OnStart(args);
						_scheduler = WinApp.UICommon.L.Get<ILytecSchedulerFactory>().GetScheduler();
						_scheduler.Start();
						// Handle runs on a thread-pool task, so OnStart returns without waiting;
						// the 6000 ms sleep starts it about six seconds after the scheduler.
						Task.Run(() =>
						{
								Thread.Sleep(6000);
								Handle();
						});
				}

				protected override void OnStop()
				{
						base.OnStop();
						WinApp.UICommon.L.Get<ILytecSchedulerFactory>().Shutdown();
						// OnStart assigns a new scheduler on the next start.
						_scheduler = null;
				}

				protected override void OnPracticeConnectionStringUpdated(ServicePracticeInfo practiceInfo)
				{
						var scheduler = CalendarJobSchedulerCollection.Instance.GetCalendarJobScheduler(practiceInfo, ScheduleUseType.Lytec);
						// If the collection has no scheduler for this practice, it returns null
						// and nothing is rescheduled.
						scheduler?.Reschedule(practiceInfo.PracticeConnectionString);
				}

				protected override void OnPracticeBrokenOrDeleted(ServicePracticeInfo practiceInfo)
				{
						CalendarJobSchedulerCollection.Instance.RemoveCalendarJobSchedulers(practiceInfo, ScheduleUseType.Lytec);
				}
				protected override void OnPracticeListBrokenOrDeleted(ServicePracticeListInfo practiceListInfo)
				{
						CalendarJobSchedulerCollection.Instance.RemoveCalendarJobSchedulers(practiceListInfo.ID, ScheduleUseType.Lytec);
				}
				protected override void OnPracticeAdded(ServicePracticeInfo practice)
				{
						ICalendarJobSchedulerProvider scheduleProvider = L.Get<ILytecCalendarJobSchedulerProvider>();
						var data = new SchedulerData(practice, LytecSchedulerFactory.Instance.GetScheduler(), _logger);
						var scheduler = CalendarJobSchedulerCollection.Instance.CreateCalendarJobScheduler(data, ScheduleUseType.Lytec, scheduleProvider);
						// If creation yields null, no timer is set up.
						scheduler?.CreateTimerThenSchedule();

				}

				protected override void Dispose(bool disposing)
				{
						if (disposing && (components != null))
						{
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				private IContainer components;

				private EventLog eventLog;
				private void InitializeComponent()
				{
						this.eventLog = new EventLog();
						((System.ComponentModel.ISupportInitialize)(this.eventLog)).BeginInit();
						this.ServiceName = "LytecSyncService";
						((System.ComponentModel.ISupportInitialize)(this.eventLog)).EndInit();
				}

				/// <summary>
				/// Supplies the logger and dependency setup used by the parameterless constructor.
				/// </summary>
				private class InnerInitializer : Initializer
				{
						private static readonly object s_lock = new object();

						public override IBelneTorLogger GetLogger()
						{
								lock (s_lock)
								{
										// The logger is resolved on the first call and cached; the
										// lock stops concurrent first calls from resolving it
										// twice.
										return _logger ?? (_logger = L.Get<ILytecLogger>());
								}
						}

						public override void RootNinjection()
						{
								NinjectionHelper.InjectWindowService(null);
						}
				}
		}
}
