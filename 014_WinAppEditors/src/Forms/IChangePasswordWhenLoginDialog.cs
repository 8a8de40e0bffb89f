/*
 * Login-time password-change dialog that exposes the newly entered password.
 */
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public interface IChangePasswordWhenLoginDialog : IShowDialog
    {
        string NewPassword { get; }
    }
}
