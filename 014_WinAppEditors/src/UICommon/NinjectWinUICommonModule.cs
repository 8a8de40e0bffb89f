using Ninject.Modules;
using WinApp.Editors.Forms;

namespace WinApp.UICommon
{
    // The UI services every program of the client binds: message boxes and the main wait form.
    public class NinjectWinUICommonModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IMessagerWrapper>().To<MessagerWrapper>();
            Bind<IMainWaitFormHelper>().To<MainWaitFormHelper>();
        }
    }
}
