/*
 * Registers the business manager's service implementations with Ninject when the module is loaded.
 */
using MelriRel.BussinessManager.WindowService;
using WinApp;
using WinApp.GeneralModules.Interfaces;

namespace MelriRel.BussinessManager
{
    public class BussinessManagerNinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            // Bind adds a binding, while each Rebind first drops any binding already registered
            // for that interface, so these override bindings from modules loaded earlier.
            this.Bind<WinApp.GeneralModules.Interfaces.IMultimediaHasAttached>().To<MultimediaHasAttached>();
            // ToConstant hands every request the same single instance, created here when the
            // module loads.
            this.Rebind<MelriRel.BussinessManager.Configuration.IUserMgr>().ToConstant(new MelriRel.BussinessManager.Configuration.UserMgr());
            this.Rebind<WinApp.UICommon.IShowHelp>().ToConstant(new ApplicationShowHelp());
            this.Rebind<MelriRel.BussinessManager.Configuration.ICyreVelMgr>().To<MelriRel.BussinessManager.Configuration.CyreVelMgr>();
            this.Rebind<MelriRel.BussinessManager.CyreVel.ISSOAccessor>().To<MelriRel.BussinessManager.CyreVel.SSOAccessor>();
            this.Rebind<MelriRel.BussinessManager.CyreVel.IAPIAccessor>().To<MelriRel.BussinessManager.CyreVel.APIAccessor>();
            this.Rebind<MelriRel.BussinessManager.CyreVel.IOAuthAccessor>().To<MelriRel.BussinessManager.CyreVel.OAuthAccessor>();
            this.Rebind<WinApp.GeneralModules.Interfaces.IApptListener>().To<ApptListener>();
        }
    }
}
