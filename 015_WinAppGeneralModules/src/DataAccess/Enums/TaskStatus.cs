namespace WinApp.GeneralModules.DataAccess.Enums
{
    // The IDs task rows store (ConstantList.TaskStatuses gives their names).
    public enum TaskStatus
    {
        NotStarted = 1,
        InProgress = 2,
        Completed = 3,
        WaitingOnSomeoneElse = 4,
        Deferred = 5
    }
}
