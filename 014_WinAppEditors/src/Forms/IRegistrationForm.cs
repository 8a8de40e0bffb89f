/*
 * Registration window exposing a System.Timers.Timer and two ChangeRegisterButtonVisibility
 * overloads, one of which takes an AppRegistrationHelper.DataStoreBase.
 */
using System.Timers;
using System.Windows.Forms;
using WinApp.Editors.Forms;

namespace WinApp.Editors.Forms
{
    public interface IRegistrationForm : IWin32Window
    {
        System.Timers.Timer Timer { get; }
        void ChangeRegisterButtonVisibility();
        void ChangeRegisterButtonVisibility(AppRegistrationHelper.DataStoreBase ds);
    }
}
