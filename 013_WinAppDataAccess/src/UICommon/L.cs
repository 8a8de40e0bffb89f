using System;
using System.Diagnostics;
using System.Windows.Forms;
using CommonServiceLocator;
using Ninject;

namespace WinApp.UICommon
{
    // L and ExceptionHelper stand here, below the editors, because this library calls them too.
    // Short access to the services registered in the container behind the service locator.
    public static class L
    {
        public static T Get<T>()
        {
            return ServiceLocator.Current.GetInstance<T>();
        }
    }

    public class NinjectServiceLocator : ServiceLocatorImplBase
    {
        private readonly IKernel _kernel;

        public NinjectServiceLocator(IKernel kernel)
        {
            _kernel = kernel;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _kernel.Get(serviceType);
        }

        protected override System.Collections.Generic.IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _kernel.GetAll(serviceType);
        }
    }

    public static class ExceptionHelper
    {
        // Records an exception that the caller has caught and handled: traced, and logged by the exception policy of the
        // program's Enterprise Library configuration (the client's Log.config), in the category Logging Settings picks.
        public static void HandleCatched(this Exception ex)
        {
            if (ex == null)
                return;
            Trace.TraceError(ex.ToString());
            Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "Policy");
        }

        public static void ShowAndLogException(IWin32Window owner, Exception ex)
        {
            HandleCatched(ex);
            MessageBox.Show(owner, ex?.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void HandleUI(IWin32Window owner, Exception ex)
        {
            ShowAndLogException(owner, ex);
        }
    }
}
