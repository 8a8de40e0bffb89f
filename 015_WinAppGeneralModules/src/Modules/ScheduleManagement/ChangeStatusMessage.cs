/*
 * Works out which workflow instances are waiting to start for a schedule status change and turns
 * them into user prompts. CreateInstance either filters the schedule's existing instances, named
 * by an ID string, down to those with NotStarted status, or asks WorkflowInstanceDAO to create
 * not-started instances for the reason and status. An empty result becomes the shared Empty
 * instance. TryConfirm then blocks with a warning if any task is unassigned, asks a yes/no
 * question otherwise, and passes straight through when nothing is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ninject;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScheduleManagement {
    public class ChangeStatusMessage {
        public List<WorkflowInstance> NotStartedWorkflowInstances { get; } = new List<WorkflowInstance>();

        /// <summary>
        /// Empty is shared by every caller that gets no pending instances, so its list must stay
        /// empty; anything added to it would be seen by all of them.
        /// </summary>
        public static readonly ChangeStatusMessage Empty = new ChangeStatusMessage();

        public string ConfirmationMessage {
            get {
                if(NotStartedWorkflowInstances.Count == 0) {
                    return string.Empty;
                }
                // For instances named A and B this gives "Would you like to start the
                // workflows(A,B).".
                return string.Format("Would you like to start the workflows({0}).", string.Join(",", NotStartedWorkflowInstances.Select(x => x.WorkFlowName).ToArray()));
            }
        }

        public string NotAssignToUserGroupOrUserMessage {
            get {
                if(NotStartedWorkflowInstances.Count == 0) {
                    return string.Empty;
                }
                string message = "The following workflows' tasks have not been assigned to a user group or a user." + Environment.NewLine;
                // Flattens all tasks, keeps the ones flagged as unassigned and maps each back to
                // its workflow's name. Distinct lists a workflow with several unassigned tasks
                // only once.
                IList<string> workflowNames = NotStartedWorkflowInstances
                    .SelectMany(x => x.WorkflowInstanceTasks)
                    .Where(x => x.NotAssignedToUserOrUserGroup)
                    .Select(x => x.WorkflowInstance)
                    .Select(x => x.WorkFlowName)
                    .Distinct()
                    .ToList();
                if(workflowNames.Count == 0) {
                    return string.Empty;
                }
                return message + string.Join(",", workflowNames.ToArray());
            }
        }

        private ChangeStatusMessage() : this(new List<WorkflowInstance>()) {
        }

        public ChangeStatusMessage(List<WorkflowInstance> notStartedWorkflowInstances) {
            NotStartedWorkflowInstances = notStartedWorkflowInstances;
        }

        internal static ChangeStatusMessage CreateInstance(IGMDataContextWrapper dc, int? reasonID, int statusID, string workflowInstanceIDs) {
            // A non-blank ID string means the schedule already has instances, so no new ones are
            // created. If all of them have started, Empty is returned.
            if(!StringHelper.IsBlank(workflowInstanceIDs)) { //existed instances
                List<WorkflowInstance> notStartedWorkflowInstances = WorkflowInstanceDAO.GetList(dc, workflowInstanceIDs)
                    .Where(x => x.Status == WorkflowStatus.NotStarted).ToList();
                if(notStartedWorkflowInstances.Count > 0) {
                    return new ChangeStatusMessage(notStartedWorkflowInstances);
                }
                return Empty;
            }

            //schedule active new workflow instances
            List<WorkflowInstance> workflowInstances = WorkflowInstanceDAO.CreateNotStartWorkflowInstances(dc, reasonID, statusID);
            if(workflowInstances.Count == 0) {
                return ChangeStatusMessage.Empty;
            }
            return new ChangeStatusMessage(workflowInstances);
        }

        /// <summary>
        /// Returns true when nothing is pending or the user answers Yes. Returns false after
        /// showing the unassigned-task warning or when the user declines.
        /// </summary>
        public bool TryConfirm(Form frm) {
            if(NotStartedWorkflowInstances.Count > 0) {//We should have to offer the workflows to the user
                if(!StringHelper.IsBlank(this.NotAssignToUserGroupOrUserMessage)) {
                    Messager.ShowWarning(frm, this.NotAssignToUserGroupOrUserMessage);
                    return false;
                } else if(Messager.ShowConfirm(frm, this.ConfirmationMessage) == DialogResult.Yes) {
                    return true;
                } else {
                    return false;
                }
            } else {
                return true;
            }
        }
    }
}
