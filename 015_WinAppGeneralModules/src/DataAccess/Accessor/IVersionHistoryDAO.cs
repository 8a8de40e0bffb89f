/*
 * Contract for reading the latest version string from version history.
 */
using Ninject;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public interface IVersionHistoryDAO
    {
        string GetLatestVersion();
    }
}
