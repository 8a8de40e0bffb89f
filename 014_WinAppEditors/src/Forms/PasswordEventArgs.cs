/*
 * Carries an old and a new password, exactly as passed in, to handlers of a password-related
 * event; both values are fixed at construction and only readable afterwards.
 */
using System;

namespace WinApp.Editors.Forms
{
    public class PasswordEventArgs : EventArgs
    {
        private readonly string _clearNewPassword;
        private readonly string _clearOldPassword;

        public string ClearNewPassword
        {
            get { return _clearNewPassword; }
        }

        public string ClearOldPassword
        {
            get { return _clearOldPassword; }
        }

        /// <summary>
        /// Old password comes first, new second.
        /// </summary>
        public PasswordEventArgs(string clearOldPassword, string clearNewPassword)
        {
            _clearNewPassword = clearNewPassword;
            _clearOldPassword = clearOldPassword;
        }
    }
}
