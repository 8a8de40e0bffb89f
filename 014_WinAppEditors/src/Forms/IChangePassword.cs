/*
 * Exposes a PasswordRule and a method to validate a password against it.
 */
using WinApp.Objects;

namespace WinApp.Editors.Forms
{
    public interface IChangePassword
    {
        PasswordRule PasswordRule { get; }
        void ValidatePasswordRule();
    }
}
