/*
 * Runs the HL7 connector as a Windows service built on BaseWindowService, and keeps one HL7 job
 * manager set per practice. InnerInitializer supplies the HL7 connector logger and passes the
 * connector's Ninject module to NinjectionHelper. The practice hook overrides write a debug line
 * when _logger is set, then change the shared HL7JobManagerCollection.Instance. A practice that is
 * added gets a job manager, a changed connection string reschedules that manager's job, and a
 * broken or deleted practice or practice list removes its managers. On stop, every manager is
 * removed before JobHelper is shut down.
 */
using System.Diagnostics;
using System.IO;
using MelriRel;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.HL7Connector;
using MelriRel.HL7Connector.Jobs;
using MelriRel.HL7Connector.Logs;
using WinApp.UICommon;

namespace BelneTor.HL7WindowService
{
    public class BelneTorHL7Service : BaseWindowService
    {
        private class InnerInitializer :
            BaseWindowService.Initializer
        {
            private static readonly object s_lock = new object();
            /// <summary>
            /// Resolves the logger lazily under a static lock, so concurrent first calls create
            /// only one instance and later calls return the cached one.
            /// </summary>
            public override IBelneTorLogger GetLogger()
            {
                lock (s_lock)
                {
                    if (_logger == null)
                    {
                        _logger = L.Get<IHL7ConnectorLogger>();
                    }
                    return _logger;
                }
            }

            public override void RootNinjection()
            {
                NinjectionHelper.InjectWindowService(new NinjectHL7ConnectorModule());
            }
        }

        private System.ComponentModel.IContainer components;

        private EventLog eventLog;

        /// <summary>
        /// Program uses this constructor; the protected one lets a subclass supply its own
        /// Initializer.
        /// </summary>
        public BelneTorHL7Service()
            : base(new InnerInitializer())
        {
            InitializeComponent();
        }

        protected BelneTorHL7Service(Initializer initializer)
            : base(initializer)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs base stop first, then removes all job managers before shutting down JobHelper.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            HL7JobManagerCollection.Instance.RemoveAllJobManagers();
            JobHelper.Shutdown();
        }

        protected override void OnPracticeConnectionStringUpdated(ServicePracticeInfo practiceInfo)
        {
            if (_logger != null)
            {
                _logger.Debug("OnPracticeConnectionStringUpdated");
            }

            // The null-conditional call means a practice with no job manager is ignored here
            // rather than given a new one.
            HL7JobManagerCollection.Instance.GetJobManager(practiceInfo)
                ?.RescheduleJob(practiceInfo.PracticeConnectionString);
        }

        protected override void OnPracticeBrokenOrDeleted(ServicePracticeInfo practiceInfo)
        {
            if (_logger != null)
            {
                _logger.Debug("OnPracticeBrokenOrDeleted");
            }

            // Matches on both list ID and practice ID, so only this practice's managers go, unlike
            // DeletedOrBroken, which matches on list ID alone.
            HL7JobManagerCollection.Instance.RemoveJobManagers(practiceInfo.PracticeListID, practiceInfo.PracticeID);
        }

        protected override void OnPracticeListBrokenOrDeleted(ServicePracticeListInfo practiceListInfo)
        {
            if (_logger != null)
            {
                _logger.Debug("OnPracticeListBrokenOrDeleted");
            }

            DeletedOrBroken(practiceListInfo);
        }

        private void DeletedOrBroken(ServicePracticeListInfo practiceListInfo)
        {
            // Logs only the file name of the database path, e.g. "C:\data\a.db" becomes "a.db".
            HL7ConnectorLogger.Log($"{Path.GetFileName(practiceListInfo.Database)} was broken or deleted, all jobs will be removed.");
            HL7JobManagerCollection.Instance.RemoveJobManagers(practiceListInfo.ID);
        }

        protected override void OnPracticeAdded(ServicePracticeInfo practice)
        {
            if (_logger != null)
            {
                _logger.Debug("OnPracticeAdded");
            }

            // Passes _logger as it stands, which may be null since every hook above checks it.
            HL7JobManagerCollection.Instance.CreateJobManager(practice, _logger);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.eventLog = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).BeginInit();
            this.ServiceName = "BelneTorHL7Service";
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).EndInit();
        }
        #endregion
    }
}
