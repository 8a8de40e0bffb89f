/*
 * A FileSystemWatcher that turns any change, creation, deletion or rename of the service database
 * list file into the single WindowServiceFileCreatedOrChanged event. Each of the four handlers
 * compares the event's file name with ServicePracticeListXmlFileMgr.WindowServiceFileName,
 * ignoring case, and ignores every other file. Nothing here sets Path or EnableRaisingEvents, so
 * the watcher stays idle until the caller does.
 */
using System;
using System.IO;
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.BussinessManager.WindowService
{
    public class ServicePracticeListFileWatcher : FileSystemWatcher
    {
        
        /// <summary>
        /// Carries empty args, so subscribers must reread the file to learn what changed; a single
        /// save can raise it several times, as FileSystemWatcher often reports one write as more
        /// than one Changed event.
        /// </summary>
        public event EventHandler<EventArgs> WindowServiceFileCreatedOrChanged;

        #region Consturctors

        public ServicePracticeListFileWatcher()
        {
            Changed += PracticeListFileWatch_Changed;
            Created += PracticeListFileWatch_Created;
            Deleted += PracticeListFileWatcher_Deleted;
            Renamed += PracticeListFileWatcher_Renamed;
        }

        #endregion Consturctors

        #region Properties

        /// <summary>
        /// Optional; every use goes through ?., so leaving it null only silences the debug output.
        /// </summary>
        public IBelneTorLogger Logger { get; set; }

        #endregion Properties

        #region Private Methods

        private void PracticeListFileWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            // For a rename e.Name is the new name, so only renaming some file to the list name
            // triggers, not renaming the list file away.
            if (ServicePracticeListXmlFileMgr.WindowServiceFileName.Equals(e.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                Logger?.Debug(nameof(PracticeListFileWatcher_Renamed));
                OnWindowServiceFileCreatedOrChanged();
            }
        }

        private void PracticeListFileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (ServicePracticeListXmlFileMgr.WindowServiceFileName.Equals(e.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                Logger?.Debug(nameof(PracticeListFileWatcher_Deleted));
                OnWindowServiceFileCreatedOrChanged();
            }
        }

        private void PracticeListFileWatch_Created(object sender, FileSystemEventArgs e)
        {

            if (ServicePracticeListXmlFileMgr.WindowServiceFileName.Equals(e.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                Logger?.Debug(nameof(PracticeListFileWatch_Created));
                OnWindowServiceFileCreatedOrChanged();
            }
        }

        private void PracticeListFileWatch_Changed(object sender, FileSystemEventArgs e)
        {
            if (ServicePracticeListXmlFileMgr.WindowServiceFileName.Equals(e.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                Logger?.Debug(nameof(PracticeListFileWatch_Changed));
                OnWindowServiceFileCreatedOrChanged();
            }
        }

        private void OnWindowServiceFileCreatedOrChanged()
        {
            Logger?.Debug(nameof(OnWindowServiceFileCreatedOrChanged));
            // Unless SynchronizingObject is set, this runs on a thread-pool thread, not the thread
            // that created the watcher.
            WindowServiceFileCreatedOrChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Private Methods

    }
}
