namespace WinApp.Editors.Forms
{
    // A sizable window of the application (list and detail screens).
    public class BaseForm : BaseWindow
    {
        // The screen's name in its caption; screens give their own.
        protected virtual string FormName => Name;
    }
}
