/*
 * Either print directly or show a preview first.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum PrintAction
    {
        Print = 0,
        Preveiw = 1,
    }
}
