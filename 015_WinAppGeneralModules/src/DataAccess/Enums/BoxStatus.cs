/*
 * Box item status: none at zero, replied, or forwarded.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum BoxStatus
    {
        None = 0,
        Replied = 1,
        Forwarded = 2
    }
}
