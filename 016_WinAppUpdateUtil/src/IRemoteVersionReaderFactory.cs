/*
 * Builds an IRemoteVersionReader for the given update settings.
 */
namespace WinApp.UpdateUtil
{
    public interface IRemoteVersionReaderFactory
    {
        IRemoteVersionReader CreateRemoteVersionReader(IUpdateSettingData setting);
    }
}
