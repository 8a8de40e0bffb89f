/*
 * Lock state: not locked, locked by the current user, or locked by another.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum LockMode
    {
        NotLocked = 0,
        LockedBySelf = 1,
        LockedByOther = 2,
    }
}
