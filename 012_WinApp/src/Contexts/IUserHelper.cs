namespace WinApp.Contexts
{
    public interface IUserHelper
    {
        bool IsAdmin();
    }
}
