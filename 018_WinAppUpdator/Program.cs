/*
 * Starts the updater wizard. It parses the first command-line argument into wizard data and builds
 * a Ninject kernel from the data-access and update modules. It then runs the main form with that
 * data.
 */
using System;
using System.Windows.Forms;
using CommonServiceLocator;
using Ninject;
using WinApp.DataAccess;
using WinApp.UICommon;
using WinApp.UpdateUtil;
using WinApp.UpdateUtil.Base;

namespace WinAppUpdator
{
    static class Program
    {
        // args[0] is what VersionChecker.Update passes: "appVersion,dbVersion,dbVersionType,isCompositedUpdateSetting";
        // with False the settings come from UpdateSetting.xml only, not from the share database.
        [STAThread]
        static void Main(string[] args)
        {
            var data = new WizardPageData(args.Length > 0 ? args[0] : null);
            var kernel = new StandardKernel(new WinAppDataAccessNinjectModule(), new WinAppUpdateUtilNinjectModule());
            if (!data.IsCompositedUpdateSetting)
            {
                // Rebind drops the module's binding for this service, so later resolutions of
                // IUpdateSettingHelper get the disk helper.
                kernel.Rebind<IUpdateSettingHelper>().To<DiskUpdateSettingHelper>();
            }
            // This must happen before the form runs, so service-locator lookups made inside it
            // reach this kernel and its rebinding.
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            Application.EnableVisualStyles();
            Application.Run(new MainForm(data));
        }
    }
}
