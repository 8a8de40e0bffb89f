namespace WinApp.GeneralModules.DataAccess.Enums
{
    // The direction of a fax exchanged through Updox.
    public enum UpdoxFaxType
    {
        In = 1,
        Out = 2
    }
}
