/*
 * Row type for the task list view, with two ways to load the rows. The first overload queries Task
 * entities through a data context, optionally keeping only tasks assigned to one user. It builds
 * each row's AssignedTo text in memory from the caller's user list. The second overload calls a
 * stored procedure whose rows already carry AssignedTo. In both, a null or empty user Guid means
 * no user filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.TaskManagement
{
    using Accessor = WinApp.GeneralModules.DataAccess.Accessor;
    public class TaskList:UIListData
    {
        public Guid CreatorID { get; set; }
        public string AssignedTo { get; set; }
        public int PriorityID { get; set; }
        public int StatusID { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? DueDate { get; set; }
        public int? EntityID { get; set; }
        public string EntityName { get; set; }

        /// <summary>
        /// isPermissionAndAudit is passed straight to the data context constructor. liUsers
        /// supplies the names used for AssignedTo, and may be null.
        /// </summary>
        public static List<TaskList> GetList(bool isPermissionAndAudit, Guid? userGid, List<InactiveGuidName> liUsers)
        {
            IQueryable<Task> query = null;
            var dc = new GMDataContext(isPermissionAndAudit);

            // Null and Guid.Empty are treated alike, so callers can pass either to mean all tasks.
            if (userGid == null || userGid == Guid.Empty)
            {
                query = Accessor.TaskDAO.GetList(dc);
            }
            else
            {
                // Keeps a task if any of its TaskUsers rows has the given user ID. The condition
                // stays part of the IQueryable, so it runs with the query rather than over loaded
                // rows.
                query =
                    Accessor.TaskDAO.GetList(dc)
                        .Where(task => task.TaskUsers.Any(tu => tu.UserID == userGid.Value));
            }

            // ToList runs the query here. The loop below then works on materialised rows,
            // including each task's TaskUsers.
            var tasks = query.Select(t => new 
            {
                ID = t.ID,
                CreatorID = t.CreatorID, 
                Subject = t.Subject,
                PriorityID = t.PriorityID,
                EntityID = t.EntityID,
                TaskUsers = t.TaskUsers,
                Description = t.Description,
                CreatedDate=t.CreatedDate,
                DueDate = t.DueDate,
                StatusID = t.StatusID
            }).ToList();

            var list = new List<TaskList>();
            // AssignedTo is resolved per task in memory. Users missing from liUsers contribute
            // null names.
            foreach (var task in tasks)
            {
                list.Add(new TaskList
                {
                    ID = task.ID,
                    CreatorID = task.CreatorID,
                    Name = task.Subject,
                    EntityID=task.EntityID,
                    AssignedTo = TaskListHelper.GetAssignedTo(liUsers, task.TaskUsers),
                    CreatedDate = task.CreatedDate,
                    DueDate = task.DueDate,
                    PriorityID = task.PriorityID,
                    StatusID = task.StatusID
                });
            }

            return list;
        }

        public static List<TaskList> GetList(Guid? userGID)
        {
            var dc = new GMDataContext();
            System.Data.Linq.ISingleResult<sp_TaskResult> tasks;
            // Guid.Empty is turned into null before the procedure call, matching the filter rule
            // of the other overload.
            if (userGID == null || userGID == Guid.Empty)
                tasks = dc.sp_Task(null);
            else
                tasks = dc.sp_Task(userGID);

            // A single result from a LINQ to SQL procedure call can be enumerated only once, so
            // ToList materialises it immediately into TaskList rows.
            return tasks.Select(c => new TaskList
            {
                ID = c.ID,
                CreatorID = c.CreatorID,
                Name = c.Subject,
                EntityID = c.EntityID,
                AssignedTo = c.AssignedTo,
                CreatedDate = c.CreatedDate,
                DueDate = c.DueDate,
                PriorityID = c.PriorityID,
                StatusID = c.StatusID
            }).ToList();
        }
    }
}
