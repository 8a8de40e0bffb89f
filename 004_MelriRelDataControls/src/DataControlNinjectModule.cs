/*
 * Registers the data-control implementations of five service interfaces with Ninject, so code
 * resolving those interfaces from a kernel loaded with this module gets these helper classes.
 */
using Ninject.Modules;
using WinApp.UICommon;
using MelriRel.BussinessManager;
using MelriRel.DataAccess;
using MelriRel.DataControls.Forms_Setup;
using MelriRel.DataControls.GeneralModuleHelpers;
using WinApp.GeneralModules.Interfaces;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataControls.Print;

namespace MelriRel.DataControls
{
    public class DataControlNinjectModule : NinjectModule
    {
        public override void Load()
        {
            // Each binding uses Ninject's default transient scope, so every resolve builds a new
            // instance.
            Bind<ICustomFieldService>().To<BelneTorCustomFieldHelper>();
            Bind<IProviderHelper>().To<ProviderHelper>();
            Bind<IUserDataHelper>().To<MelriRelUserDataHelper>();
            Bind<IPatientHMAlertHelper>().To<PatientHMAlertHelper>();
            Bind<IPrintOrderReportHelper>().To<BelneTorPrintReportHelper>();
        }
    }
}
