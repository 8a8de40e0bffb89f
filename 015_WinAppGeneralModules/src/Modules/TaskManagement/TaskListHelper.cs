/*
 * Name lookups for the task list. They turn an entity ID, or a task's assigned users, into display
 * text and return null where no match is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.TaskManagement
{
    public static class TaskListHelper
    {
        /// <summary>
        /// FirstOrDefault on the IQueryable takes the first entity with this ID, and null is
        /// returned when there is none.
        /// </summary>
        public static string GetEntityName(IQueryable<IDName> entities, int entityID)
        {
            var entity = entities.FirstOrDefault(e => e.ID == entityID);
            if (entity != null)
                return entity.Name;

            return null;
        }

        /// <summary>
        /// Adds one name per TaskUser, in order, with null for any user ID that is unknown.
        /// CollectionHelper.GetItems then turns the list into the returned text.
        /// </summary>
        public static string GetAssignedTo(List<InactiveGuidName> users, IEnumerable<TaskUser> taskUsers)
        {
            var names = new List<string>();

            foreach (var user in taskUsers)
            {
                names.Add(GetUserName(users, user.UserID));
            }

            return CollectionHelper.GetItems(names);
        }

        private static string GetUserName(List<InactiveGuidName> users, Guid userGID)
        {
            // A null user list gives null for every user instead of throwing.
            if (users == null)
                return null;

            var user= users.FirstOrDefault(u => u.Guid == userGID);
            if(user!=null)
                return user.Name;

            return null;
        }
    }
}
