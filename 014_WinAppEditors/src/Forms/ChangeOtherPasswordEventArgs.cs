/*
 * Event data that carries a new password in clear text and whether it must be changed at next
 * login; both values are fixed by the constructor.
 */
using System;

namespace WinApp.Editors.Forms
{
    public class ChangeOtherPasswordEventArgs : EventArgs
    {
        private readonly string _clearNewPassword;
        private readonly bool _changeAtNextLogin;

        public string ClearNewPassword
        {
            get => _clearNewPassword;
        }

        public bool ChangeAtNextLogin
        {
            get => _changeAtNextLogin;
        }

        public ChangeOtherPasswordEventArgs(string clearNewPassword, bool changeAtNextLogin)
        {
            _clearNewPassword = clearNewPassword;
            _changeAtNextLogin = changeAtNextLogin;
        }
    }
}
