/*
 * Builds a Ninject kernel from a fixed list of modules plus any modules the caller adds, binds the
 * given form, note and popup factories as constants, and makes this kernel the global service
 * locator. The window-service path runs the same build with the Empty* factory instances and then
 * replaces the wait-form helper.
 */
using System.Linq;
using System.ServiceProcess;
using Microsoft.Practices.ServiceLocation;
using Ninject;
using Ninject.Modules;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.PatientNotes;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataControls;
using MelriRel.DataExchange;
using WinApp.DataAccess;
using WinApp.Editors.DXUtil;
using WinApp.Editors.Forms;
using WinApp.GeneralModules;
using WinApp.UICommon;
using WinApp.UpdateUtil;

namespace MelriRel
{
    public static class NinjectionHelper
    {
        public static IKernel InjectWindowService(NinjectModule entryAssemblyModule)
        {
            var kernel = InjectWinForm(EmptyNoteFactory.Instance, EmptyCommandPopup.Instance, EmptyFormFactory.Instance, entryAssemblyModule);
            // Rebind drops any IMainWaitFormHelper binding the loaded modules made, so resolving
            // it yields only the empty helper.
            kernel.Rebind<IMainWaitFormHelper>().To<EmptyMainWaitFormHelper>();

            return kernel;

        }

        public static IKernel InjectWinForm(INoteFactory noteFactory, ICommandPopupWindow commandPopup, IFormFactory formFactory, params NinjectModule[] otherModules)
        {
            //create kernel
            IKernel kernel = new StandardKernel(new NinjectWinUICommonModule(), new WinAppDataAccessNinjectModule(), new WinAppUpdateUtilNinjectModule(), new WinAppGeneralNinjectModule(), new BelneTorDataAccessNinjectModule(),
                new MelriRelDataExchangeNinjectModule(), new DataControlNinjectModule(), new BussinessManagerNinjectModule());
            // A null or empty array adds nothing; null entries are skipped, so InjectWindowService
            // may pass a null module.
            if (otherModules != null && otherModules.Length > 0)
            {
                kernel.Load(otherModules.Where(x => x != null));
            }

            kernel.Bind<IFormFactory>().ToConstant(formFactory);
            kernel.Bind<INoteFactory>().ToConstant(noteFactory);
            kernel.Bind<ICommandPopupWindow>().ToConstant(commandPopup);

            // Each later call replaces the global provider, so ServiceLocator resolves from the
            // most recently built kernel.
            ServiceLocator.SetLocatorProvider((() => new NinjectServiceLocator(kernel)));

            return kernel;
        }
    }
}
