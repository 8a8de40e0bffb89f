using Ninject.Modules;

namespace WinApp.UICommon
{
    // The UI service every program of the client binds: message boxes (015's module binds the main wait form).
    public class NinjectWinUICommonModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IMessagerWrapper>().To<MessagerWrapper>();
        }
    }
}
