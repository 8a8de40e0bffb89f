/*
 * Checks for newer application or database versions and, when the user agrees, launches the
 * external updater process and exits. Three shared instances cover the database version kinds with
 * the default prompting strategy, and CreateForDBScriptEmbeddedInMsp builds one with a
 * caller-supplied strategy. UpdateManually checks its arguments and moves the work to a
 * thread-pool thread, where GetUpgradeType compares versions, ends the retrieving display and
 * picks which strategy prompt to show, and UpdateManuallyCore then acts on the answer. Update
 * passes the local app version, local database version, version kind as an integer and the
 * settings flag to the updater as one comma-separated argument string.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.Resources;
using WinApp.UICommon;
using WinApp.UpdateUtil;
using WinApp.UpdateUtil.Enums;

namespace WinApp.GeneralModules
{
    public class VersionChecker
    {
        /// <summary>
        /// Decides how the local database version is read, and is passed to the version comparison
        /// and to the updater.
        /// </summary>
        private readonly DBVersionType _dbVersionType;
        /// <summary>
        /// Supplies the Yes/No prompts; each shared instance uses DefaultUpgradeStrategy.
        /// </summary>
        private readonly IUpgradeStrategy _upgradeStrategy;
        private static readonly VersionChecker s_dBScriptEmbeddedInMsp = new VersionChecker(DBVersionType.DBScriptEmbeddedInMsp, new DefaultUpgradeStrategy());

        public DBVersionType DBVersionType
        {
            get
            {
                return _dbVersionType;
            }
        }

        private static readonly VersionChecker s_withoutDBVersion = new VersionChecker(DBVersionType.WithoutDBVersion, new DefaultUpgradeStrategy());

        public static VersionChecker WithoutDBVersion
        {
            get { return s_withoutDBVersion; }
        }

        private static readonly VersionChecker s_dbScriptInFolder = new VersionChecker(DBVersionType.DBScriptInFolder, new DefaultUpgradeStrategy());

        public static VersionChecker DBScriptEmbeddedInMsp
        {
            get { return s_dBScriptEmbeddedInMsp; }
        }

        public static VersionChecker DBScriptInFolder
        {
            get { return s_dbScriptInFolder; }
        }

        /// <summary>
        /// For DB msp
        /// </summary>
        public static VersionChecker CreateForDBScriptEmbeddedInMsp(IUpgradeStrategy upgradeStrategy)
        {
            return new VersionChecker( DBVersionType.DBScriptEmbeddedInMsp, upgradeStrategy);
        }

        /// <summary>
        /// Private, so instances come only from the shared properties or the factory method.
        /// </summary>
        private VersionChecker(DBVersionType dbVersionType, IUpgradeStrategy upgradeStrategy)
        {
            _dbVersionType = dbVersionType;
            _upgradeStrategy = upgradeStrategy;
        }

        /// <summary>
        /// Check Version manually
        /// </summary>
        public void UpdateManually(Form parentForm,ActionPair actions,bool isCompistedUpdateSetting= true)
        {
            // Checked on the calling thread, so a missing form or action fails at once instead of
            // inside the pool thread.
            Guard.ArgumentNotNull(parentForm, "parentForm");
            Guard.ArgumentNotNull(actions.Before, "Before");
            Guard.ArgumentNotNull(actions.End, "End");
            // Returns immediately; version lookup, prompts and any exit happen on the pool thread.
            ThreadPool.QueueUserWorkItem(o => UpdateManuallyCore(parentForm, actions, isCompistedUpdateSetting));
        }

        /// <summary>
        /// Check Version automatically
        /// </summary>
        public void Update(bool isCompistedUpdateSetting = true)
        {
            string localDBVersion = GetLocalDBVersion();

            string appFullPath = App.GetFileOrDirFullPath(AppSetting.Instance.UpdatorApp);
            var p = new Process();
            p.StartInfo.FileName = appFullPath;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.Arguments = SysVersion.GetLocalAppVersion() + "," + localDBVersion
                + "," + ((int)_dbVersionType).ToString()+"," + isCompistedUpdateSetting.ToString();
           p.StartInfo.Verb = "runas";
            p.Start();
        }

        /// <summary>
        /// Gets UpgradeType.
        /// </summary>
        public UpgradeType GetUpgradeType(Action endRetrieving, Form parentForm, bool isUpdatedManually, out string errorMessage)
        {
            // errorMessage stays empty unless an exception is caught.
            errorMessage = string.Empty;
            try
            {
                var newVersionType = SysVersion.GetNewVersionType(GetLocalDBVersion(),_dbVersionType);
                if (newVersionType != NewVersionType.None)
                {
                    // The retrieving display is ended before any prompt is shown; the
                    // no-new-version and error paths end it as well.
                    if (endRetrieving != null)
                    {
                        endRetrieving();
                    }
                    // A manual check always uses the manual prompt, whichever versions are new.
                    if (isUpdatedManually)
                    {
                        return _upgradeStrategy.GetUpgradeTypeWhenUpdateManually(parentForm);
                    }
                    // Example: with the NewDBVersion flag set and kind DBScriptInFolder the
                    // database-version prompt is shown; with kind DBScriptEmbeddedInMsp the
                    // embedded prompt is shown instead.
                    if (HasNewDBVersionAndDBScriptNotEmbeddedInMsp(newVersionType))
                    {
                        return _upgradeStrategy.GetUpgradeTypeWhenDBScriptNotEmbeddedInMsp(parentForm);
                    }
                    return _upgradeStrategy.GetUpgradeTypeWhenDBScriptEmbeddedInMsp(parentForm);
                }
                if (endRetrieving != null)
                {
                    endRetrieving();
                }
                return UpgradeType.NoNewVersion;
            }
            catch (Exception ex)
            {
               if(endRetrieving != null)
                {
                    endRetrieving();
                }
                // Any exception, including one raised by a strategy prompt, becomes Error carrying
                // the exception text.
                errorMessage = ex.Message;
                return UpgradeType.Error;
            }
        }

        private bool HasNewDBVersionAndDBScriptNotEmbeddedInMsp(NewVersionType newVersionType)
        {
            // Flag test: true when NewDBVersion is among the set flags, even if other flags are
            // set too.
            return ((newVersionType & NewVersionType.NewDBVersion) == NewVersionType.NewDBVersion)
                   && _dbVersionType != DBVersionType.DBScriptEmbeddedInMsp;
        }

        /// <summary>
        /// Check Version manually
        /// </summary>
        /// <param name="parentForm">Parent form.</param>
        /// <param name="isCompistedUpdateSetting">Indicates whether the update setting is already completed. If true, do not request update setting again even though it is not existed.</param>
        private void UpdateManuallyCore(Form parentForm,ActionPair actions,bool isCompistedUpdateSetting)
        {
            if (actions != null)
            {
                actions.InvokeBefore("Retrieving Current Version....");
            }

            string errorMessage;
            // Passing true marks the check as manual, so GetUpgradeType uses the manual prompt.
            UpgradeType upgradeType = GetUpgradeType(actions?.End, parentForm, true, out errorMessage);

            // On Yes, the updater starts, then Application.Exit runs.
            if (upgradeType == UpgradeType.Upgrade)
            {
                // A second confirmation; any answer other than Yes leaves the application running
                // without updating.
                if (Messager.ShowConfirmCrossThread(parentForm, "The application will exit forcely. Are you sure?") ==
                    DialogResult.Yes)
                {
                    Update(isCompistedUpdateSetting);

                    Application.Exit();

                }
            }
            else if (upgradeType == UpgradeType.NoNewVersion)
            {
                ShowOKCore(parentForm, "No updates available.");
            }
            else if (upgradeType == UpgradeType.Error && !StringHelper.IsBlank(errorMessage))
            {
                ShowOKCore(parentForm, errorMessage);
            }
        }

        private static void ShowOKCore(Form parentForm, string message)
        {
            // Goes through ControlHelper.Invoke because the manual update path calls this from a
            // pool thread.
            ControlHelper.Invoke(parentForm, () => Messager.ShowOk(parentForm, message));
        }

        private string GetLocalDBVersion()
        {
            if (_dbVersionType == DBVersionType.WithoutDBVersion)
            {
                return "0.0.0.0";
            }
            return L.Get<IVersionHistoryDAO>().GetLatestVersion();
        }

       
    }
}
