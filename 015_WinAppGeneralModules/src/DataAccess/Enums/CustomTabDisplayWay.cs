/*
 * A custom tab is shown either as a general view or as a grid.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum CustomTabDisplayWay
    {
        General = 1,
        Grid = 2
    }
}
