namespace WinApp.GeneralModules.DataAccess.Enums
{
    // The state a workflow instance (WorkflowInstance.StatusID) is in.
    public enum WorkflowStatus
    {
        NotStarted = 1,
        InProcess = 2,
        Completed = 3
    }
}
