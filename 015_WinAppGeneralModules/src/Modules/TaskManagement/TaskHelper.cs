/*
 * Builds one notification about a new or changed task, with a link that opens the task's detail
 * form, and queues a copy for each recipient through MessageDAO before committing the data context
 * once. When no recipient list is given, the task's assigned users are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.TaskManagement
{
    public static class TaskHelper
    {
        public static void SendMessage(IGMDataContextWrapper dc, List<Guid> userIDs, Task task, bool isNewTask)
        {
            var msg = new Message();
            msg.PriorityID = (int)MessagePriorities.Normal;
            if (isNewTask)
            {
                msg.Subject = "New Task:" + task.Subject;
            }
            else 
            {
                msg.Subject = "Task changed:" + task.Subject;
            }
            
            // The link carries the task's ID and subject; only the subject prefix and the sentence
            // around the link depend on isNewTask.
            var href = RichTextControlLinkHelper.CreateFormHref(typeof (TaskDetailForm), task.ID, task.Subject);
            if (isNewTask)
            {
                msg.Content = "A new task " + href + " has been created, please check it.";
            }
            else
            {
                msg.Content = "The task " + href + " has been changed, please check it.";
            }

            msg.SentOn = DateTime.Now;
            msg.IsSent = true;
            msg.EntityID = task.EntityID;

            // All user names are loaded once, before the loop, and each recipient ID is matched
            // against them by Guid.
            var users = L.Get<Interfaces.IUserDataHelper>().GetUserNames(dc);
            // Only null triggers this fallback; an empty list sends nothing, though SubmitChanges
            // still runs.
            if (userIDs == null)
            {
                userIDs = task.TaskUsers.Select(u => u.UserID).ToList();
            }

            foreach (var id in userIDs)
            {
                // Single throws if a recipient ID has no matching user name, or more than one. The
                // same Message instance is passed on each pass, with only To changed.
                msg.To = users.Single(u => u.Guid == id).Name;
                MessageDAO.SendMessage(dc, msg, MessageBoxType.Pending);
            }

            // Runs once, after every message is queued, so the whole batch is committed together.
            dc.SubmitChanges();
        }
    }
}
