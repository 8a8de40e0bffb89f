/*
 * Flag state: zero for unflagged and one for flagged.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum FlagType
    {
        UnFlag = 0,
        Flag = 1,
    }
}
