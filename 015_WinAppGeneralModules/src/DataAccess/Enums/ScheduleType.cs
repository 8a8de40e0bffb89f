/*
 * Two schedule kinds, Normal and UnNormal, numbered one and two.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum ScheduleType
    {
        Normal = 1,
        UnNormal = 2,
    }
}
