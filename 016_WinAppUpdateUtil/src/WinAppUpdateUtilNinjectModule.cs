/*
 * Registers the default bindings for the remote version reader factory and the update setting
 * helper.
 */
using Ninject.Modules;

namespace WinApp.UpdateUtil
{
	public class WinAppUpdateUtilNinjectModule : NinjectModule
	{
		public override void Load()
		{
			Bind<IRemoteVersionReaderFactory>().To<RemoteVersionReaderFactory>();
			Bind<IUpdateSettingHelper>().To<CompositeUpdateSettingHelper>();
		}
	}
}
