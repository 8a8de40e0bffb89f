/*
 * Exposes user and group lookups as delegates bound to UserMgr and UserGroupMgr methods, and each
 * property read returns a new delegate.
 */
using System;
using System.Collections.Generic;
using MelriRel.BussinessManager.Configuration;
using WinApp;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    public class MelriRelUserDataHelper : IUserDataHelper
    {
        public Func<IGetSequenceNumber, List<InactiveGuidName>> GetUserNames => UserMgr.GetUserNames;

        public Func<int, List<string>> GetUsersInGroup => UserGroupMgr.GetUsersInGroup;

        public Func<IGetSequenceNumber, List<IDName>> GetUserGroups => UserGroupMgr.GetRoles;

        /// <summary>
        /// Takes the sequence-number source and a group ID, and returns that group's user GUIDs.
        /// </summary>
        public Func<IGetSequenceNumber, int, List<Guid>> GetUserGuidsInGroup => UserGroupMgr.GetUserGuidsInGroup;
    }
}
