/*
 * Serves as the base for a Windows service that keeps copies of the practice lists read from an
 * XML file and reports changes to subclasses through four empty virtual hooks. Handle runs when a
 * file watcher sees that file change, on a 60-second timer, and once 20 seconds after OnStart,
 * always under one static lock. Each pass first reports vanished lists, then marks each current
 * list broken or diffs its practices against the stored copy. A subclass supplies an Initializer
 * for dependency injection and logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using AutoMapper;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.Editors.DXUtil;
using System.IO;


namespace MelriRel.BussinessManager.WindowService
{
    public class BaseWindowService : ServiceBase
    {
        /// <summary>
        /// The lock is static, so every instance and every trigger (timer, watcher, startup task)
        /// share it and passes never overlap.
        /// </summary>
        private static readonly object s_lock = new object();
        protected readonly IBelneTorLogger _logger;
        private ServicePracticeListFileWatcher practiceListFileWatcher;
        private System.Timers.Timer tmrPracticeListFile;
        
        /// <summary>
        /// Holds copies of the lists and practices seen in earlier passes. Anything not stored here
        /// is never reported as broken, deleted or updated.
        /// </summary>
        readonly IList<ServicePracticeListInfo> _prePracticeListInfos = new List<ServicePracticeListInfo>();
        protected BaseWindowService(Initializer initializer )
        {
            try
            {
                // This must run first because it creates the watcher and timer that the lines
                // below configure.
                InitializeComponent();
                initializer.RootNinjection();
                _logger = initializer.GetLogger();
                _logger?.Debug("InitializeComponent", null);

                DXHelper.InitilizateDevexpress(false);

                // Configures AutoMapper's static mapper, so MappingProfile applies across the
                // whole process.
                Mapper.Initialize(cfg =>
                {
                    cfg.AddProfile<MappingProfile>();
                });

                // Watches the practice-list file next to the executing assembly, with events kept
                // off until OnStart.
                practiceListFileWatcher.Path = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().Location);
                practiceListFileWatcher.Filter = ServicePracticeListXmlFileMgr.WindowServiceFileName;
                practiceListFileWatcher.EnableRaisingEvents = false;
                practiceListFileWatcher.Logger = initializer.GetLogger();
            }
            catch (Exception ex)
            {
                _logger?.Debug(ex, null);
                // Rethrows after logging, so a failed setup prevents the service from being built.
                throw;
            }
        }

        /// <summary>
        /// Let callers run OnStart and OnStop directly rather than through the service control
        /// manager.
        /// </summary>
        public void StartService()
        {
            OnStart(null);
        }
        public void StopService()
        {
            OnStop();
        }
        protected override void OnStart(string[] args)
        {
            base.OnStart(args);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            this._logger?.Debug("OnStart v" + Assembly.GetEntryAssembly()?.GetName()?.Version, null);

            // Clearing the stored state makes the next pass report every healthy list's practices
            // as added again.
            _prePracticeListInfos?.Clear();

            tmrPracticeListFile.Enabled = true;
            practiceListFileWatcher.EnableRaisingEvents = true;

            // The first pass runs on a thread-pool task after 20000 ms, so OnStart returns at
            // once.
            Task.Run(() =>
            {
                Thread.Sleep(20000);
                Handle();
            });

        }

        /// <summary>
        /// Only logs the exception; this handler cannot keep the process from ending.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;

            if (ex != null)
            {
                _logger?.Debug(ex, "");
            }
        }


        /// <summary>
        /// Stops both triggers but keeps the stored lists, which OnStart clears on the next start.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            this._logger?.Debug("OnStop:_prePracticeListInfos.Count=" + _prePracticeListInfos.Count, null);
            tmrPracticeListFile.Enabled = false;
            practiceListFileWatcher.EnableRaisingEvents = false;
        }

        protected void Handle()
        {
            // The catch sits inside the lock, so an exception ends the rest of this pass, is
            // logged, and the next trigger tries again.
            lock (s_lock)
            {
                try
                {
                    IList<ServicePracticeListInfo> servicePracticeList = GetCurrentXmlPracticeListInfos();

                    // Vanished lists are reported before the current ones are processed.
                    DeletePracticeListInfos(servicePracticeList);

                    foreach (var praciceListInfo in servicePracticeList)
                    {
                        // A broken list is reported only if it was stored before. A list that is
                        // broken on first sight is never stored and stays silent.
                        if (praciceListInfo.IsBroken(_logger))
                        {
                            var pre = _prePracticeListInfos.FirstOrDefault(x => x.ID == praciceListInfo.ID);
                            if (pre != null)
                            {
                                this._prePracticeListInfos.Remove(pre);
                                _logger?.Debug("OnPracticeListBroken :" + praciceListInfo?.ToString(), null);
                                OnPracticeListBrokenOrDeleted(praciceListInfo);
                            }
                        }
                        else
                        {
                            HandleAlivePracticeList(praciceListInfo);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    _logger?.Debug(ex, null);
                }
            }
        }

        private void practiceListFileWatcher_WindowServiceFileCreatedOrChanged(object sender, EventArgs e)
        {
            Handle();
        }

        private void tmrPracticeListFile_Elapsed(object sender, ElapsedEventArgs e)
        {
            Handle();

        }
        private void DeletePracticeListInfos(IList<ServicePracticeListInfo> servicePracticeList)
        {
            foreach (var praciceListInfo in ServicePracticeListInfo.GetDeletedOld(this._prePracticeListInfos, servicePracticeList))
            {
                var preListInfo = _prePracticeListInfos.FirstOrDefault(x => x.ID == praciceListInfo.ID);
                if (preListInfo != null)
                {
                    _logger?.Debug("OnPracticeListBroken :" + praciceListInfo?.ToString(), null);
                    this._prePracticeListInfos.Remove(preListInfo);
                    OnPracticeListBrokenOrDeleted(praciceListInfo);
                }
            }
        }
        private void HandleAlivePracticeList(ServicePracticeListInfo servicePracticeListInfo)
        {
            // Monitor locks are reentrant, so taking s_lock again while Handle holds it does not
            // block.
            lock (s_lock)
            {
                IReadOnlyList<ServicePracticeInfo> practices = servicePracticeListInfo.GetPracticeInfos(_logger);
                var preListInfo = _prePracticeListInfos.FirstOrDefault(x => x.ID == servicePracticeListInfo.ID);

                if (preListInfo != null)
                {
                    // Practices missing from the current read are removed and reported before the
                    // remaining ones are checked.
                    DeletePracticeInfos(preListInfo, practices);

                    foreach (var practice in practices)
                    {
                        if (practice.IsBroken(_logger))
                        {
                            var prePractice = preListInfo.Practices.FirstOrDefault(x => x.PracticeID == practice.PracticeID);
                            if (prePractice != null)
                            {
                                _logger?.Debug("OnPracticeBroken :" + servicePracticeListInfo?.ToString(), null);
                                preListInfo.RemovePractice(prePractice);
                                OnPracticeBrokenOrDeleted(practice);
                            }
                        }
                        else
                        {
                            HandleActivePractice(preListInfo, practice);
                        }
                    }
                }
                else
                {
                    // On the first sight of a list, a copy is stored and AddPracticeList fills it
                    // with the non-broken practices only.
                    var infoTmp = servicePracticeListInfo.Copy();
                    AddPracticeList(practices, infoTmp);

                    this._prePracticeListInfos.Add(infoTmp);
                }
            }
        }
        private void DeletePracticeInfos(ServicePracticeListInfo pre, IReadOnlyList<ServicePracticeInfo> practices)
        {
            foreach (var practice in ServicePracticeInfo.GetDeleted(pre.Practices, practices))
            {
                var prePractice = pre.Practices.FirstOrDefault(x => x.PracticeID == practice.PracticeID);
                if (prePractice != null)
                {
                    pre.RemovePractice(prePractice);
                }
                // This fires even when the practice was not found in the stored list.
                OnPracticeBrokenOrDeleted(practice);
                this._logger?.Debug("OnPracticeBroken :" + practice?.ToString(), null);
            }
        }
        private void HandleActivePractice(ServicePracticeListInfo pre, ServicePracticeInfo practice)
        {
            var prePractice = pre.Practices.FirstOrDefault(x => x.PracticeID == practice.PracticeID);
            if (prePractice != null)
            {
                // For a known practice only the connection string is compared. The stored value is
                // updated before the hook runs, so the next pass sees no change.
                if (prePractice.IsConnectionStringChanged(practice))
                {
                    prePractice.PracticeConnectionString = practice.PracticeConnectionString;

                    OnPracticeConnectionStringUpdated(practice);
                    _logger?.Debug("PracticeConnectionStringUpdated :" + practice?.ToString(), null);

                }
            }
            else
            {
                _logger?.Debug("OnPracticeAdded :" + practice?.ToString(), null);

                pre.AddPractice(practice.Copy());
                OnPracticeAdded(practice);
            }
        }

        private void AddPracticeList(IReadOnlyList<ServicePracticeInfo> practiceInfos, ServicePracticeListInfo practiceListInfo)
        {
            foreach (ServicePracticeInfo practiceInfo in practiceInfos)
            {
                // Broken practices still fire OnPracticeBrokenOrDeleted here, even though they
                // were never stored.
                if (practiceInfo.IsBroken(_logger))
                {
                    this._logger?.Debug("OnPracticeBroken :" + practiceInfo, null);
                    OnPracticeBrokenOrDeleted(practiceInfo);
                }
                else
                {
                    this._logger?.Debug("OnPracticeAdded :" + practiceInfo, null);
                    practiceListInfo.AddPractice(practiceInfo.Copy());
                    OnPracticeAdded(practiceInfo);
                }
            }
        }

        /// <summary>
        /// Creates the watcher and timer, sets the timer to 60000 ms, and wires both handlers to
        /// Handle.
        /// </summary>
        private void InitializeComponent()
        {
            this.practiceListFileWatcher = new ServicePracticeListFileWatcher();
            this.tmrPracticeListFile = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.practiceListFileWatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmrPracticeListFile)).BeginInit();
            // 
            // practiceListFileWatcher
            // 
            this.practiceListFileWatcher.Logger = null;
            this.practiceListFileWatcher.EnableRaisingEvents = false;
            this.practiceListFileWatcher.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.LastWrite;
            this.practiceListFileWatcher.WindowServiceFileCreatedOrChanged += new System.EventHandler<System.EventArgs>(this.practiceListFileWatcher_WindowServiceFileCreatedOrChanged);
            // 
            // tmrPracticeListFile
            // 
            this.tmrPracticeListFile.Interval = 60000D;
            this.tmrPracticeListFile.Elapsed += new System.Timers.ElapsedEventHandler(this.tmrPracticeListFile_Elapsed);
            ((System.ComponentModel.ISupportInitialize)(this.practiceListFileWatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmrPracticeListFile)).EndInit();
        }

        /// <summary>
        /// Virtual, so a subclass can supply lists from elsewhere; the base reads them through
        /// ServicePracticeListXmlFileMgr.
        /// </summary>
        protected virtual IList<ServicePracticeListInfo> GetCurrentXmlPracticeListInfos()
        {
            var practiceLists = ServicePracticeListXmlFileMgr.GetList(true);

            return practiceLists;
        }
        /// <summary>
        /// The four On hooks do nothing here. Subclasses override them, and they run while s_lock
        /// is held.
        /// </summary>
        protected virtual void OnPracticeListBrokenOrDeleted(ServicePracticeListInfo practiceInfo)
        {
        }
        protected virtual void OnPracticeBrokenOrDeleted(ServicePracticeInfo practiceInfo)
        {
        }
        protected virtual void OnPracticeAdded(ServicePracticeInfo practiceInfo)
        {
        }
        protected virtual void OnPracticeConnectionStringUpdated(ServicePracticeInfo practiceInfo)
        {
        }

        #region Boodstrap
        /// <summary>
        /// A subclass passes one to the constructor to set up the Ninject root and supply the
        /// logger used by the service and the watcher.
        /// </summary>
        protected abstract class Initializer
        {
            protected IBelneTorLogger _logger;
            public abstract IBelneTorLogger GetLogger();

            public abstract void RootNinjection();

        }
        #endregion
    }
}
