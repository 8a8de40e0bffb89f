/*
 * Changes a password at login from the user ID and the old and new passwords, returning a bool.
 */
using System;

namespace MelriRel.BussinessManager.Configuration
{
    public interface IUserMgr
    {
        bool ChangePasswordAtLogin(Guid userID, string oldPassword, string newPassword);
    }
}
