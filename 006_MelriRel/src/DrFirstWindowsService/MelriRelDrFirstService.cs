/*
 * Runs a Windows service that keeps one download timer and one upload timer per practice, each
 * exchanging data with DrFirst at the practice's configured interval. The practice timer raises
 * GotPracticeInfo with the current practice list. The handler drops timers for practices no longer
 * listed, reads each practice's Rcopia settings to decide which directions apply, stops timers for
 * directions that no longer apply, and starts or re-times the rest. Elapsed handlers then call the
 * download or upload helper with the timer's practice connection string. OnStart begins the
 * practice timer and OnStop stops every per-practice timer.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using MelriRel.BussinessManager.WindowService;
using MelriRel.BussinessManager;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.DataExchange.DrFirstDataExchanger;
using WinApp.UICommon;
using MelriRel.DataAccess;

namespace MelriRel.DrFirstWindowsService
{
    public partial class MelriRelDrFirstService : ServiceBase
    {
        #region Constructor

        /// <summary>
        /// Download and upload timers are kept in separate collections, read by the practice-info
        /// handler and by OnStop.
        /// </summary>
        private readonly ServiceConnectionStringTimerCollection _downloadTimers = new ServiceConnectionStringTimerCollection();
        private readonly ServiceConnectionStringTimerCollection _uploadTimers = new ServiceConnectionStringTimerCollection();

        public MelriRelDrFirstService()
        {
            // InitializeComponent must run first because it creates tmrPractice, which the
            // following lines subscribe to and configure.
            InitializeComponent();
            Mapper.Initialize(cfg => cfg.AddProfile<MappingProfile>());
            NinjectionHelper.InjectWindowService(null);
            this.tmrPractice.GotPracticeInfo += tmrPractice_GotPracticeInfo;
            this.tmrPractice.Logger = new DrFirstServiceLogger();
        }

        /// <summary>
        /// Each practice lands in two of the four lists. Practices with no receive interval (None
        /// or Upload) are removed from the download timers. Practices with no send interval (None
        /// or Download) are removed from the upload timers. The rest get timers. For example, a
        /// practice with only SendIntervalTime set returns Upload, so its download timer is stopped
        /// and an upload timer is started.
        /// </summary>
        private void tmrPractice_GotPracticeInfo(object sender, ServiceGotPracticeInfoArgs e)
        {
            IList<RcopiaPracticeInfo> bothTimers = new List<RcopiaPracticeInfo>();
            IList<RcopiaPracticeInfo> downloadTimers = new List<RcopiaPracticeInfo>();
            IList<RcopiaPracticeInfo> yetToTimers = new List<RcopiaPracticeInfo>();
            IList<RcopiaPracticeInfo> uploadTimers = new List<RcopiaPracticeInfo>();

            // Timers of practices absent from the incoming list are stopped and removed before any
            // practice is classified.
            _downloadTimers.RemoveAndStopDeleted(e.ServicePracticeInfos);
            _uploadTimers.RemoveAndStopDeleted(e.ServicePracticeInfos);
            foreach (var servicePracticeInfo in e.ServicePracticeInfos)
            {
                var rcopiaPractice = new RcopiaPracticeInfo(servicePracticeInfo);
                DownloadUpload scheduler = CanStartScheduler(rcopiaPractice, out var rcopiaSetting);
                rcopiaPractice.RcopiaSetting = rcopiaSetting;

                switch (scheduler)
                {
                    case DownloadUpload.None:
                        bothTimers.Add(rcopiaPractice);
                        downloadTimers.Add(rcopiaPractice);
                        break;
                    case DownloadUpload.Download:
                        yetToTimers.Add(rcopiaPractice);
                        downloadTimers.Add(rcopiaPractice);
                        break;
                    case DownloadUpload.Upload:
                        bothTimers.Add(rcopiaPractice);
                        uploadTimers.Add(rcopiaPractice);
                        break;
                    case DownloadUpload.Both:
                        yetToTimers.Add(rcopiaPractice);
                        uploadTimers.Add(rcopiaPractice);
                        break;
                }
            }

            _downloadTimers.RemoveAndStop(bothTimers.OfType<ServicePracticeInfo>().ToList());
            _uploadTimers.RemoveAndStop(downloadTimers.OfType<ServicePracticeInfo>().ToList());

            // A receive interval of zero or less starts no timer even though the practice was
            // classified as downloading.
            foreach (var rcopiaPracticeInfo in yetToTimers.Where(x => x.RcopiaSetting?.ReceiveIntervalTime > 0))
            {
                StartDownloadUpload(_downloadTimers, rcopiaPracticeInfo, true, rcopiaPracticeInfo.RcopiaSetting.ReceiveIntervalTime.Value);
            }

            foreach (var rcopiaPracticeInfo in uploadTimers.Where(x => x.RcopiaSetting?.SendIntervalTime > 0))
            {
                StartDownloadUpload(_uploadTimers, rcopiaPracticeInfo, false, rcopiaPracticeInfo.RcopiaSetting.SendIntervalTime.Value);
            }
        }

        #endregion

        #region Overrides

        protected override void OnStart(string[] args)
        {
            // Unhandled exceptions anywhere in the process are passed to the service logger.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            tmrPractice.Start();
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exx = e.ExceptionObject as Exception;
            if (exx != null)
            {
                new DrFirstServiceLogger().Debug(exx, "");
            }
        }

        protected override void OnStop()
        {
            // Only the per-practice timers are stopped; the collections keep their entries.
            foreach (ServiceConnectionStringTimer timer in _downloadTimers)
            {
                timer.Stop();
            }

            foreach (ServiceConnectionStringTimer timer in _uploadTimers)
            {
                timer.Stop();
            }
        }

        private void Upload_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The upload helper receives this callback for logging exceptions.
            void logError(Exception ex) => new DrFirstServiceLogger().Debug(ex, "");

            PatientSenderHelper.UploadInService(((ServiceConnectionStringTimer)sender).PracticeConnectionString, logError);
        }

        DownloadUpload CanStartScheduler(RcopiaPracticeInfo rcopiaPractice, out MelriRel.DataAccess.Entities.RcopiaSetting rcopiaSetting)
        {
            rcopiaSetting = null;
            // A practice reported broken yields None, so the caller stops any download and upload
            // timers it has.
            if (rcopiaPractice.IsBroken(null)) { return DownloadUpload.None; }
            var memoryData = DrFirstMemoryData.GetData(L.Get<IDataContextWrapperFactory>()
                                                         .Create(rcopiaPractice.PracticeConnectionString, false));

            if (memoryData.CanDataBeExchanged == false || memoryData.RcopiaSetting == null)
            {
                return DownloadUpload.None;
            }

            rcopiaSetting = memoryData.RcopiaSetting;
            // Only the presence of each interval matters here; the caller checks that it is
            // positive before starting a timer.
            if (!rcopiaSetting.SendIntervalTime.HasValue && !rcopiaSetting.ReceiveIntervalTime.HasValue)
            {
                return DownloadUpload.None;
            }
            else if (rcopiaSetting.SendIntervalTime.HasValue && !rcopiaSetting.ReceiveIntervalTime.HasValue)
            {
                return DownloadUpload.Upload;
            }
            else if (!rcopiaSetting.SendIntervalTime.HasValue && rcopiaSetting.ReceiveIntervalTime.HasValue)
            {
                return DownloadUpload.Download;
            }

            return DownloadUpload.Both;
        }

        void StartDownloadUpload(ServiceConnectionStringTimerCollection timers, RcopiaPracticeInfo rcopiaPracticeInfo, bool download, int intervalSecond)
        {
            // The static lock serializes getting, subscribing and re-timing timers across calls.
            lock(s_lockTimers)
            {
                var timer = timers.GetTimer(rcopiaPracticeInfo, intervalSecond);
            // Only a newly created timer is subscribed and started; an existing one keeps its
            // handler and is only re-timed below.
            if (timer.IsNew)
            {
                if (download)
                {
                    timer.Elapsed += Download_Elapsed;
                }
                else
                {
                    timer.Elapsed += Upload_Elapsed;
                }
                    timer.Start();
            }

            // Settings are in seconds and Timer.Interval is in milliseconds, so a 60-second
            // interval becomes 60000. The interval is assigned only when it differs.
            if ((int)timer.Interval != (intervalSecond * 1000))
            {
                timer.Interval = intervalSecond * 1000;
            }
        }
        }

        private void Download_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                EntityUpdatorHelper.DownloadFromDrFirst(((ServiceConnectionStringTimer)sender).PracticeConnectionString, false);
            }
            catch (Exception exception)
            {
                new DrFirstServiceLogger().Debug(exception, "");
                // The exception is logged and then rethrown to the timer that raised Elapsed.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Static, so every instance of the service class shares this lock.
        /// </summary>
        static object s_lockTimers = new object();
    }
}
