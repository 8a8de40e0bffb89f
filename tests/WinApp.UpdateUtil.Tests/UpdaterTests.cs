/*
 * Runs the updater wizard end to end against a folder source. A temp folder holds Version.xml and
 * a random 30000-byte 1.2.0.0.msp; the real settings file is pointed at it, and MainForm is shown
 * starting from version 1.0.0.0. The test pumps window messages until the form's single
 * ProcessResultControl reports success or 30 seconds pass. It then expects the package copied byte
 * for byte into MspInstaller.UpdatesDir under a temp XDG_CONFIG_HOME. The settings file and the
 * environment variable are process-wide, so both are restored in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonServiceLocator;
using Ninject;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;
using WinApp.UpdateUtil.Base;
using WinApp.UpdateUtil.Controls;
using Xunit;

namespace WinApp.UpdateUtil.Tests
{
    [Collection("UpdateSetting.xml")]
    public class UpdaterTests
    {
        [Fact]
        public void The_updater_downloads_the_new_version_from_a_folder_source_into_the_updates_folder()
        {
            string source = TempDir.Create();
            string config = TempDir.Create();
            File.WriteAllText(Path.Combine(source, "Version.xml"), "<Version AppNo=\"1.2.0.0\" DBNo=\"0.0.0.0\" />");
            var package = new byte[30000];
            new Random(3).NextBytes(package);
            File.WriteAllBytes(Path.Combine(source, "1.2.0.0.msp"), package);
            string settingFile = DiskUpdateSettingStrategy.GetXmlFilePath();
            string original = File.Exists(settingFile) ? File.ReadAllText(settingFile) : null;
            string originalConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            var kernel = new StandardKernel(new WinAppUpdateUtilNinjectModule());
            // The module's IUpdateSettingHelper binding is replaced with the disk helper, so the
            // updater reads the settings file written below.
            kernel.Rebind<IUpdateSettingHelper>().To<DiskUpdateSettingHelper>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            try
            {
                // The folder path is placed inside an XML attribute, so it must not contain a
                // double quote.
                File.WriteAllText(settingFile, "<Source Type=\"Folder\" Folder=\"" + source + "\" />");
                // Pointing XDG_CONFIG_HOME at a temp folder keeps the downloaded package out of
                // the user's own configuration folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                // Checking the remote version before any UI runs makes a settings failure show up
                // here rather than as a timeout in the form.
                Assert.Equal("1.2.0.0", SysVersion.GetRemoteVersion().AppNo);
                using (var form = new MainForm(new WizardPageData("1.0.0.0,0.0.0.0,0,False")))
                {
                    form.Show();
                    var result = form.Descendants<ProcessResultControl>().Single();
                    var watch = Stopwatch.StartNew();
                    // DoEvents processes pending window messages while the test waits on this
                    // thread; the 30-second cap stops a hang.
                    while (!result.Success && watch.Elapsed < TimeSpan.FromSeconds(30))
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }

                    Assert.True(result.Success);
                    Assert.StartsWith(config, MspInstaller.UpdatesDir);
                    Assert.Equal(package, File.ReadAllBytes(Path.Combine(MspInstaller.UpdatesDir, "1.2.0.0.msp")));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", originalConfig);
                if (original == null)
                    File.Delete(settingFile);
                else
                    File.WriteAllText(settingFile, original);
            }
        }
    }
}
