/*
 * Builds the Ninject kernel for the application and makes it the global service locator.
 * InjectWinForm loads a fixed set of library modules and then any extra modules passed in. It
 * binds the given note factory, command popup and form factory as constants and points
 * ServiceLocator at the kernel. InjectWindowService calls InjectWinForm with empty UI
 * implementations and an empty wait-form helper. Because each call sets the locator provider
 * again, the kernel from the latest call is the one ServiceLocator resolves from.
 */
using WinApp.UICommon;
using NinjectServiceLocator = WinApp.UICommon.NinjectServiceLocator;
using System.Linq;
using Microsoft.Practices.ServiceLocation;
using Ninject;
using MelriRel.DataAccess.Interfaces;
using MelriRel.DataAccess.PatientNotes;
using Ninject.Modules;
using MelriRel.BussinessManager;
using MelriRel.DataAccess;
using MelriRel.DataControls;
using MelriRel.DataExchange;
using WinApp.DataAccess;
using WinApp.GeneralModules;
using WinApp.UpdateUtil;
using WinApp.Editors.Forms;
using MelriRel.BussinessManager.PatientNotes;

namespace MelriRel
{
    public static class NinjectionHelper
    {
        public static IKernel InjectWindowService(NinjectModule entryAssemblyModule)
        {
            // The single entry module is passed as a one-element params array, so it loads after
            // all the built-in modules.
            var kernal = InjectWinForm(EmptyNoteFactory.Instance, EmptyCommandPopup.Instance, EmptyFormFactory.Instance, entryAssemblyModule);
            // Rebind replaces whatever IMainWaitFormHelper binding the loaded modules registered.
            kernal.Rebind<IMainWaitFormHelper>().To<EmptyMainWaitFormHelper>();
            return kernal;
        }

        /// <summary>
        /// Inject (load) modules needed in the windows application and
        /// return the <see cref="IKernel"/> instance for customization.
        /// </summary>
        /// <returns><see cref="IKernel"/> instance</returns>
        public static IKernel InjectWinForm(INoteFactory noteFactory, ICommandPopupWindow commandPopup, IFormFactory formFactory, params NinjectModule[] otherModules)
        {
            IKernel kernel = new StandardKernel(
                new NinjectWinUICommonModule(),                             // WinAppUICommon
                new WinAppDataAccessNinjectModule(),                        // WinAppDataAccess
                new WinAppUpdateUtilNinjectModule(),                        // WinAppUpdateUtil
                new WinAppGeneralNinjectModule(),                           // WinAppGeneralModules
                new BelneTorDataAccessNinjectModule(),             			// MelriRelDataAccess
                new MelriRelDataExchangeNinjectModule(),        			    // MelriRelDataExchange
                new DataControlNinjectModule(),                   		    // MelriRelDataControls
                new BussinessManagerNinjectModule()                 	    // MelriRelBussinessManager
            );

            // A null array or null entries are ignored, so callers may pass nothing or leave gaps.
            if (otherModules != null && otherModules.Length > 0)
            {
                kernel.Load(
                    from x in otherModules
                    where x != null
                    select x);
            }

            // ToConstant returns the same caller-supplied instance on every resolve rather than
            // creating new ones.
            kernel.Bind<IFormFactory>().ToConstant(formFactory);
            kernel.Bind<INoteFactory>().ToConstant(noteFactory);
            kernel.Bind<ICommandPopupWindow>().ToConstant(commandPopup);
            // The lambda captures this kernel, so each locator it creates resolves from it.
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            return kernel;
        }
    }
}
