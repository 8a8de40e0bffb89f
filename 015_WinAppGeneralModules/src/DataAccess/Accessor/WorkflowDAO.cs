/*
 * Starts workflow instances and maintains Workflow records. Starting an instance first validates
 * its tasks, then creates a Task for each through the instance task's CreateTask. It marks the
 * instance in process, submits everything at once, then calls TaskHelper.SendMessage for the first
 * created task. The lookups resolve workflows from schedule reason/status mappings and from ID
 * strings parsed by GetIDCollection. Add, Update and Delete set MainAuditedTable on the context
 * before submitting.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.TaskManagement;
using WinApp.Objects;
using WinApp.UICommon;
using Task = WinApp.GeneralModules.DataAccess.Entities.Task;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    internal static class WorkflowDAO
    {
        /// <summary>
        /// Starts each instance named in the ID string on the same dc; the per-instance error flags
        /// are not collected, so one failure does not stop the rest.
        /// </summary>
        public static void StartWorkflow(IGMDataContextWrapper dc, string workflowInstanceIDs, Form form)
        {
            IList<WorkflowInstance> workflowInstances = WorkflowInstanceDAO.GetList(dc, workflowInstanceIDs);

            foreach (WorkflowInstance workflowInstance in workflowInstances)
            {
                StartWorkflow(dc, workflowInstance, form);
            }
        }

        /// <summary>
        /// return true while error has occured
        /// </summary>
        public static bool StartWorkflow(IGMDataContextWrapper dc, WorkflowInstance workflowInstance, Form form)
        {
            return StartWorkflow(dc, workflowInstance, workflowInstance.WorkflowInstanceTasks, form);
        }
        
        public static bool StartWorkflow(IGMDataContextWrapper dc, WorkflowInstance workflowInstance, EntitySet<WorkflowInstanceTask> workflowInstanceTasks, Form form)
        {
            // A new instance (ID zero or less) is queued for insert before validation, so it stays
            // pending on dc if a check below returns early.
            if (workflowInstance.ID <= 0)
            {
                dc.InsertOnSubmit<WorkflowInstance>(workflowInstance);
            }

            if (workflowInstanceTasks == null)
            {
                Messager.ShowOk(form, "There is no data in the grid");
                return true;
            }

            // Every task is checked before any Task is created, so a missing assignment leaves no
            // partly created tasks.
            foreach (var workflowInstanceTask in workflowInstanceTasks)
            {
                if (!workflowInstanceTask.AssignedToUserGroupID.HasValue && !workflowInstanceTask.AssignedToUserID.HasValue)
                {
                    Messager.ShowOk(form, "At least one task does not assign to a user group or a user");
                    return true;
                }
            }

            // Entity type and name come from the current entity detail helper and are passed to
            // each CreateTask; RelatedEntityID must have a value.
            string entityTypeName = Entry.Instance.EntityDetailHelper.EntityTypeName;
            string entityName = Entry.Instance.EntityDetailHelper.GetEntityName(workflowInstance.RelatedEntityID.Value);
            // The task list is fetched once and shared by all CreateTask calls.
            var tasks = L.Get<IWorkflowHelper>().GetTasks();
            foreach (var workflowInstanceTask in workflowInstanceTasks)
            {
                var task = workflowInstanceTask.CreateTask(dc, tasks, workflowInstance, entityTypeName, entityName);
                workflowInstanceTask.Tasks.Add(task);
            }

            // Status and local start time are set before the single SubmitChanges, so they are
            // saved together with the new tasks.
            workflowInstance.StatusID = (int)WorkflowStatus.InProcess;
            workflowInstance.StartedDate = DateTime.Now;

            dc.SubmitChanges();

            // Only the first instance task's first created task gets a message, sent after the
            // submit.
            if (workflowInstanceTasks.Count > 0)
            {
                var task = workflowInstanceTasks[0].Tasks[0];
                TaskHelper.SendMessage(dc, null, task, true);
            }

            return false;
        }

        public static Workflow GetSingle(GMDataContext dc, int id)
        {
            Workflow entity = dc.Workflows.FirstOrDefault(s => s.ID == id);
            return entity;
        }


        /// <summary>
        /// Opens its own context; the query runs when enumerated.
        /// </summary>
        public static IQueryable<Workflow> GetList()
        {
            GMDataContext dc = new GMDataContext();
            return dc.Workflows;
        }


        public static IList<Workflow> GetList(IGMDataContextWrapper dc, int? scheduleReasonID, int? scheduleStatusID)
        {
            // With neither filter the result is empty rather than every workflow.
            if (!scheduleReasonID.HasValue && !scheduleStatusID.HasValue)
                return new List<Workflow>();

            IList<string> joinedIDs = new List<string>();
            
            // With both IDs a mapping must match both; with only one, it matches on that one
            // alone.
            if (scheduleStatusID.HasValue)
            {
                if (scheduleReasonID.HasValue)
                    joinedIDs = dc.ScheduleReasonWorkflowMappings.Where(x => x.ScheduleReasonID == scheduleReasonID && x.ScheduleStatusID == scheduleStatusID).Select(x => x.WorkflowIDs).ToList();
                else
                    joinedIDs = dc.ScheduleReasonWorkflowMappings.Where(x => x.ScheduleStatusID == scheduleStatusID).Select(x => x.WorkflowIDs).ToList();
            }
            else
            {
                joinedIDs = dc.ScheduleReasonWorkflowMappings.Where(x => x.ScheduleReasonID == scheduleReasonID).Select(x => x.WorkflowIDs).ToList();
            }


            // Each mapping stores its workflow IDs as one string. If two mappings yield 1,3 and
            // 3,5, the array is [1,3,3,5] and the query returns workflows 1, 3 and 5 once each.
            int[] workflowIDs = joinedIDs.SelectMany(x => x.GetIDCollection()).ToArray();
            IList<Workflow> list = dc.Workflows.Where(x => workflowIDs.Contains(x.ID)).ToList();
            
            return list;
        }

        
        public static IList<FlagIDNameCode> GetSelectedWorkflow(IGMDataContextWrapper dc, string selectedWorkflowIDs)
        {
            IQueryable<Workflow> list = dc.Workflows;
            // Every workflow is loaded with Flag false, then those listed in selectedWorkflowIDs
            // are flagged, giving a full checklist.
            IList<FlagIDNameCode> items = list.Select(x => new FlagIDNameCode { Code = x.Code, Flag = false, ID = x.ID, Name = x.Name }).ToList();

            IList<int> items2 = selectedWorkflowIDs.GetIDCollection();
            foreach (FlagIDNameCode item in items)
            {
                if (items2.Contains(item.ID))
                {
                    item.Flag = true;
                }
            }

            return items;
        }


        public static string GetJoinedNames(IGMDataContextWrapper dc, string joinedIDs)
        {
            int[] workflowIDs = joinedIDs.GetIDCollection().ToArray();
            // Names follow the order the query returns them, not the order of joinedIDs; IDs with
            // no workflow are skipped.
            string joinedNames = string.Join(",", dc.Workflows.Where(x => workflowIDs.Contains(x.ID)).Select(x => x.Name).ToArray());
            return joinedNames;
        }


        public static Workflow GetSingleByCode(string code)
        {
            Workflow entity = GetList().FirstOrDefault(entity2 => entity2.Code == code);
            return entity;
        }


        /// <summary>
        /// Returns -1 for null or for an entity that already has an ID; otherwise it returns the ID
        /// read back after the submit.
        /// </summary>
        public static int Add(GMDataContext dc, Workflow entity)
        {
            if (entity == null)
            {
                return -1;
            }

            if (entity.ID > 0)
            {
                return -1;
            }

            MainAuditedTable mainAuditedTableForInsert = new MainAuditedTable
            {
                TableType = typeof(Workflow),
                Action = AuditAction.Insert,
                Entity = entity
            };
            dc.MainAuditedTable = mainAuditedTableForInsert;

            dc.Workflows.InsertOnSubmit(entity);
            dc.SubmitChanges();

            return entity.ID;
        }

        /// <summary>
        /// Nothing is attached here: the submit saves whatever changes dc already tracks, with this
        /// entity named in MainAuditedTable.
        /// </summary>
        public static void Update(GMDataContext dc, Workflow entity)
        {
            MainAuditedTable mainAuditedTableForUpdate = new MainAuditedTable
            {
                TableType = typeof(Workflow),
                Action = AuditAction.Update,
                Entity = entity
            };
            dc.MainAuditedTable = mainAuditedTableForUpdate;

            dc.SubmitChanges();
        }


        public static void Delete(int id)
        {
            // Uses its own context created with isAudit set; an unknown ID is a no-op.
            GMDataContext dc = new GMDataContext(isAudit: true);

            Workflow entity = GetSingle(dc, id);

            if (entity == null)
            {
                return;
            }

            MainAuditedTable mainAuditedTableForDelete = new MainAuditedTable
            {
                TableType = typeof(Workflow),
                Action = AuditAction.Remove,
                Entity = entity
            };
            dc.MainAuditedTable = mainAuditedTableForDelete;

            dc.Workflows.DeleteOnSubmit(entity);
            dc.SubmitChanges();
        }
    }
}
