/*
 * Task priorities rising from Low at 1 to OnFire at 5.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum TaskPriority
    {
        Low = 1,
        Normal = 2,
        High = 3,
        SystemDown = 4,
        OnFire = 5
    }
}
