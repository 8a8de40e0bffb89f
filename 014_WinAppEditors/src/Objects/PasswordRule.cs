namespace WinApp.Objects
{
    // The password rule a change-password form enforces.
    public class PasswordRule
    {
    }
}
