/*
 * Checks a password for a connection string and saves a replacement; both return success.
 */
namespace WinApp.Editors.Forms
{
    public interface ILoginHelper
    {
        bool ValidatePassword(string connectionString, string password);
        bool SavePassword(string connectionString, string newPassword);
    }
}
