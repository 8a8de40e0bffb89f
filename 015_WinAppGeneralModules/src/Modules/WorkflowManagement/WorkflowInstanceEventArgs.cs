/*
 * Event data carrying the comma-separated workflow instance IDs that MultiWorkflowInstanceDialog
 * sends after saving.
 */
using System;

namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    public sealed class WorkflowInstanceEventArgs : EventArgs
    {
        public string WorkflowInstanceIDs { get; }

        public WorkflowInstanceEventArgs(string workflowInstanceIDs)
        {
            this.WorkflowInstanceIDs = workflowInstanceIDs;
        }
    }
}
