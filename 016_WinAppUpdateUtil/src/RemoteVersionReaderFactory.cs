/*
 * Creates a RemoteVersionReader for the given update settings.
 */
namespace WinApp.UpdateUtil
{
	public class RemoteVersionReaderFactory : IRemoteVersionReaderFactory
	{
		public IRemoteVersionReader CreateRemoteVersionReader(IUpdateSettingData setting)
		{
			return new RemoteVersionReader(setting);
		}
	}
}
