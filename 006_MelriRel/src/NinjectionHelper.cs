/*
 * Builds the Ninject kernel. InjectWinForm loads a fixed set of application modules plus any extra
 * ones, binds three caller-supplied objects as constants, and registers the kernel as the global
 * service locator. InjectWindowService reuses that path with the Empty instances and the caller's
 * module, then swaps the wait-form helper for an empty one.
 */
using Ninject;
using Ninject.Modules;
using System.Linq;

namespace MelriRel
{
    public static class NinjectionHelper
    {
        public static IKernel InjectWindowService(NinjectModule entryAssemblyModule)
        {
            var kernel = InjectWinForm(MelriRel.BussinessManager.PatientNotes.EmptyNoteFactory.Instance, MelriRel.BussinessManager.PatientNotes.EmptyCommandPopup.Instance, MelriRel.DataAccess.Interfaces.EmptyFormFactory.Instance, entryAssemblyModule);
            // Rebind replaces the binding the loaded modules gave IMainWaitFormHelper, where a
            // plain Bind would leave two bindings.
            kernel.Rebind<WinApp.Editors.Forms.IMainWaitFormHelper>().To<WinApp.Editors.Forms.EmptyMainWaitFormHelper>();
            return kernel;
        }

        /// <summary>
        /// The inject win form.
        /// </summary>
        /// <returns>
        /// The <see cref="IKernel"/>.
        /// </returns>
        public static IKernel InjectWinForm(MelriRel.BussinessManager.PatientNotes.INoteFactory noteFactory,
            MelriRel.DataAccess.PatientNotes.ICommandPopupWindow commandPopup, MelriRel.DataAccess.Interfaces.IFormFactory formFactory,
            params NinjectModule[] otherModules)
        {
            var kernel = new StandardKernel(new WinApp.UICommon.NinjectWinUICommonModule(),
                new WinApp.DataAccess.WinAppDataAccessNinjectModule(), new WinApp.UpdateUtil.WinAppUpdateUtilNinjectModule(),
                new WinApp.GeneralModules.WinAppGeneralNinjectModule(), new DataAccess.BelneTorDataAccessNinjectModule(),
                new MelriRel.DataExchange.MelriRelDataExchangeNinjectModule(), new DataControls.DataControlNinjectModule(),
                new MelriRel.BussinessManager.BussinessManagerNinjectModule());

            if (otherModules != null)
            {
                if (otherModules.Length != 0)
                {
                    // Null entries are filtered out, and a null or empty array loads nothing
                    // extra.
                    kernel.Load(otherModules.Where(x => x != null));
                }
            }

            // ToConstant makes every resolution return these same instances.
            kernel.Bind<MelriRel.DataAccess.Interfaces.IFormFactory>().ToConstant<MelriRel.DataAccess.Interfaces.IFormFactory>(formFactory);
            kernel.Bind<MelriRel.BussinessManager.PatientNotes.INoteFactory>().ToConstant<MelriRel.BussinessManager.PatientNotes.INoteFactory>(noteFactory);
            kernel.Bind<MelriRel.DataAccess.PatientNotes.ICommandPopupWindow>().ToConstant<MelriRel.DataAccess.PatientNotes.ICommandPopupWindow>(commandPopup);

            // The provider captures this kernel, so the latest call decides what global lookups
            // resolve against.
            global::CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => new WinApp.UICommon.NinjectServiceLocator(kernel));
            return kernel;
        }
    }
}
