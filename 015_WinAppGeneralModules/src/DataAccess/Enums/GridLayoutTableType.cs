/*
 * The table a grid layout belongs to: chart summary or dashboard.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum GridLayoutTableType
    {
        ChartSummary = 0,
        Dashboard = 1,
    }
}
