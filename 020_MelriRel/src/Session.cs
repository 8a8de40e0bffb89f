// The logged-in user of the client: sets 012's App (user, admin role, permission cache) after a practice login.
using System;
using System.Linq;
using System.Web.Security;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using WinApp;
using WinApp.Contexts;
using WinApp.DataAccess.Connection;

namespace MelriRel
{
    public class ClientSession : App
    {
        /// <summary>
        /// The admin answer is fixed when the session logs on, so a change to the user's groups
        /// shows only after the next LogOn.
        /// </summary>
        private class UserHelper : IUserHelper
        {
            private readonly bool _isAdmin;
            public UserHelper(bool isAdmin) { _isAdmin = isAdmin; }
            public bool IsAdmin() => _isAdmin;
        }

        // The membership account of the practice database, its user row, its administrator groups and permissions.
        public static void LogOn(string userName)
        {
            MembershipUser account = Membership.GetUser(userName);
            // Membership.GetUser gives null for an unknown name, so such a login throws here
            // before any session state is set.
            Guid userGID = (Guid)account.ProviderUserKey;
            var dc = new DataContextWrapper(false);
            var user = UserMgr.GetSingle(dc, userGID);
            // True when the user belongs to at least one group flagged IsAdmin.
            bool isAdmin = (from ugu in dc.UserGroupUsers
                            join g in dc.UserGroups on ugu.UserGroupID equals g.ID
                            where ugu.UserID == userGID && g.IsAdmin
                            select g.ID).Any();
            // A membership account with no user row still starts the session, with UserID 0.
            SetUser(account.UserName, userGID, user?.ID ?? 0, new UserHelper(isAdmin));
            // Runs after SetUser, so the cache is rebuilt for the user that was just set.
            RefreshUserPermissionCache(ConfigHelper.ConnString, userGID);
        }

        public static void LogOff()
        {
            SetUser(null, Guid.Empty, 0, null);
            _isStarted = false;
        }

        protected static void SetUser(string userName, Guid userGID, int userID, IUserHelper userHelper)
        {
            _userName = userName;
            UserGID = userGID;
            UserID = userID;
            _userHelper = userHelper;
            // A session counts as started exactly when a user name is given, so LogOff's null name
            // stops it.
            _isStarted = userName != null;
        }
    }
}
