/*
 * Runs as a Windows service that sends each practice's pending messages on a schedule. A practice
 * timer reports practice info; broken practices are stopped and removed from a shared timer
 * collection, and each other practice gets its own 30-second message timer. When that timer fires,
 * the service reads the practice's pending messages through its connection string and sends them.
 * Errors go to a dedicated event log.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Timers;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.MessageWindowsService
{
    public partial class MelriRelMessageService : ServiceBase
    {
        private readonly ServiceConnectionStringTimerCollection _messageTimers = new ServiceConnectionStringTimerCollection();

        public MelriRelMessageService()
        {
            // Any startup failure is written to the event log and then rethrown, so the service
            // does not run half-initialized.
            try
            {
                InitializeComponent();
                tmrPractice.GotPracticeInfo += tmrPractice_GotPractice;

                // Must come after InitializeComponent, which sets ServiceName and creates
                // eventLog; both are used to build the log source.
                InitializeEventLog();
                tmrPractice.Logger = new EventLogLogger(eventLog);
                AutoMapper.Mapper.Initialize(cfg => { cfg.AddProfile<MappingProfile>(); });
                NinjectionHelper.InjectWindowService(null);
            }
            catch (Exception e)
            {
                LogException(e);
                throw;
            }
        }

        private void InitializeEventLog()
        {
            // With the designer's ServiceName this gives the log "MelriRelMessageServiceLog".
            string sLogName = ServiceName + "Log";

            if (!EventLog.SourceExists(this.ServiceName)) EventLog.CreateEventSource(this.ServiceName, sLogName);

            this.eventLog.Source = this.ServiceName;
            this.eventLog.Log = sLogName;
        }


        #region Events Processing

        private void tmrPractice_GotPractice(object sender, ServiceGotPracticeInfoArgs e)
        {
            // Practices are treated as broken when IsBroken(null) is true. Their timers are
            // stopped and removed before the remaining practices are scheduled.
            var needRemovePractices = e.ServicePracticeInfos.Where(x => x.IsBroken(null)).ToList();
            _messageTimers.RemoveAndStop(needRemovePractices.ToList());

            foreach (var practice in e.ServicePracticeInfos)
            {
                // Practices are matched by PracticeID, so a broken practice gets no new timer even
                // if it appears more than once in the list.
                if (!needRemovePractices.Any(x => x.PracticeID == practice.PracticeID))
                    SendPracticePendingMessage(practice, 30);
            }
        }

        protected override void OnStart(string[] args)
        {
            tmrPractice.Start();
        }

        protected override void OnStop()
        {
            tmrPractice.Enabled = false;
            // Stops every per-practice timer created by SendPracticePendingMessage, not only the
            // practice timer.
            _messageTimers?.StopAll();
        }

        private void SendPracticePendingMessage(ServicePracticeInfo practiceInfo, int intervalSecond)
        {
            var tmrMessage = _messageTimers.GetTimer(practiceInfo, intervalSecond);
            // A null timer from the collection means this practice is skipped on this round.
            if (tmrMessage == null) return;

            // The interval is in milliseconds, so 30 seconds becomes 30000.
            if ((int) tmrMessage.Interval != intervalSecond * 1000) tmrMessage.Interval = intervalSecond * 1000;

            // Only a newly created timer is wired and started, so repeated practice reports never
            // attach a second Elapsed handler.
            if (tmrMessage.IsNew)
            {
                tmrMessage.Elapsed += tmrMessage_Elapsed;
                tmrMessage.Start();
            }
        }

        private void tmrMessage_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var tmrMessage = (ServiceConnectionStringTimer) sender;
                var practiceDataWrapper = new DataContextWrapper(false, tmrMessage.PracticeConnectionString);
                var pendingMessages = MessageDAO.CurrentPendingMessages(practiceDataWrapper);

                // User names are looked up only when there is something to send.
                if (pendingMessages.Any())
                {
                    var userIDAndNames = UserMgr.GetUserNames(tmrMessage.PracticeConnectionString);
                    MessageDAO.SendPendingListForService(practiceDataWrapper, userIDAndNames, pendingMessages);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so one failed send does not end the
                // timer's schedule.
                LogException(ex);
            }
        }

        #endregion

        #region Log

        private void LogException(Exception ex)
        {
            var strMessage = new StringBuilder();
            strMessage.AppendLine(ex.Message);
            strMessage.AppendLine(ex.Source);
            strMessage.AppendLine(ex.StackTrace);
            strMessage.Append(ex.TargetSite);

            eventLog?.WriteEntry(strMessage.ToString(), EventLogEntryType.Error);
        }

        #endregion
    }
}
