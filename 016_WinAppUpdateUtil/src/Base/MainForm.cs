/*
 * Downloads a new application package and installs it when the user finishes. WizardPageData
 * parses the launcher's comma-separated argument into local version values. PrepareProcessing
 * compares those values with the remote version and queues one download location only when the
 * result has the NewApplication flag, so ToBeProcessedCount is 0 or 1. ProcessingAll adds a
 * ProcessorRecordGroupControl showing the current and new versions and passes the queued locations
 * to ProcessOne. PrepareProcessing must run first, because it sets WizardPageData.RemoteVersion,
 * which ProcessingAll reads. OnFinishClicked runs MspInstaller only when ucUpdateResult reports
 * success, and closes the form in either case.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WinApp.UICommon;
using WinApp.UpdateUtil.Controls;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.DownloadUpload.Common;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil.Base
{
    // What the launching application passes: "appVersion,dbVersion,dbVersionType,isCompositedUpdateSetting".
    public class WizardPageData
    {
        public WizardPageData(string args)
        {
            string[] parts = (args ?? string.Empty).Split(',');
            AppVersion = parts.Length > 0 && parts[0] != string.Empty ? parts[0] : SysVersion.GetLocalAppVersion();
            DBVersion = parts.Length > 1 ? parts[1] : "0.0.0.0";
            DBVersionType = parts.Length > 2 ? (DBVersionType)int.Parse(parts[2]) : DBVersionType.WithoutDBVersion;
            IsCompositedUpdateSetting = parts.Length <= 3 || bool.Parse(parts[3]);
        }

        public string AppVersion { get; }
        public string DBVersion { get; }
        public DBVersionType DBVersionType { get; }
        public bool IsCompositedUpdateSetting { get; }
        public SysVersion RemoteVersion { get; set; }
    }

    // The updater: downloads the new application package (AppNo.msp) into MspInstaller.UpdatesDir
    // and, on Finish, hands it to MspInstaller.
    public class MainForm : BaseProcessDialog
    {
        private readonly List<ResourceLocation> _locations = new List<ResourceLocation>();

        public MainForm(WizardPageData wizardPageData)
        {
            WizardPageData = wizardPageData;
            _processorManager = new DownloadProcessorManager();
        }

        public WizardPageData WizardPageData { get; }

        protected override string FormClosingConfirmText => "The download is not finished. Are you sure to exit?";

        protected override string SuccessfullyText => "The new version has been downloaded. Click Finish to install it.";

        protected override string NoFilesToBeProcessedText => "No updates available.";

        protected override int ToBeProcessedCount => _locations.Count;

        protected override void PrepareProcessing()
        {
            var setting = L.Get<IUpdateSettingHelper>().GetUpdateSetting(false);
            var localVersion = new SysVersion(WizardPageData.AppVersion, WizardPageData.DBVersion);
            WizardPageData.RemoteVersion = L.Get<IRemoteVersionReaderFactory>().CreateRemoteVersionReader(setting).GetRemoteVersion();
            var newVersionType = localVersion.GetNewVersionType(WizardPageData.RemoteVersion, WizardPageData.DBVersionType);
            if ((newVersionType & NewVersionType.NewApplication) == NewVersionType.NewApplication)
            {
                string fileName = WizardPageData.RemoteVersion.AppNo + ".msp";
                var location = ResourceLocation.CreateInstance(setting, UriHelper.CombineAndEncode(setting.RemoteUrlWithProtocol, fileName));
                location.LocalFile = Path.Combine(MspInstaller.UpdatesDir, fileName);
                _locations.Add(location);
            }
        }

        protected override void ProcessingAll()
        {
            var gc = new ProcessorRecordGroupControl { Dock = DockStyle.Top, Image = Properties.Resources.Winrar_icon };
            gc.TextPrefix = "Application      Current Version " + WizardPageData.AppVersion + " New Version " + WizardPageData.RemoteVersion.AppNo;
            pageProcessing.Controls.Add(gc);
            ProcessOne(gc, _locations.AsReadOnly(), gc.UpdateGroupControlText);
        }

        protected override void OnAllProcessorsSuccessed()
        {
        }

        protected override void OnFinishClicked()
        {
            if (ucUpdateResult.Success)
            {
                new MspInstaller(WizardPageData.AppVersion).ApplyUpdate();
            }
            Close();
        }
    }
}
