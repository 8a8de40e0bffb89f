// User groups (roles) of users.
using System;
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Configuration;

namespace MelriRel.BussinessManager.Configuration
{
    public static partial class UserGroupMgr
    {
        /// <summary>
        /// Passes straight through to UserGroupDAO and returns the list of group IDs it builds for
        /// the user's GUID.
        /// </summary>
        public static List<int> GetUserRoles(IDataContextWrapper dc, Guid userID)
        {
            return UserGroupDAO.GetUserRoles(dc, userID);
        }

        /// <summary>
        /// Also delegates to UserGroupDAO, with no user argument.
        /// </summary>
        public static List<int> GetAdminRoles(IDataContextWrapper dc)
        {
            return UserGroupDAO.GetAdminRoles(dc);
        }
    }
}
