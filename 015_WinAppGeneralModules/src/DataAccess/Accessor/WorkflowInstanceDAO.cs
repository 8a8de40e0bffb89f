using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    #region WorkflowInstanceDAO
    /// <summary>
    /// The data access object class for <see cref="WorkflowInstance"/> entity. 
    /// </summary>
    internal static class WorkflowInstanceDAO
    {
        #region Grid
        /// <summary>
        /// Returns WorkflowInstances based on parameters. If existing instances is blank returns newly created instance based on the parameters
        /// </summary>
        /// <param name="reasonID">Unjoined must be passed</param>
        /// <param name="relatedEntityID">Unjoined must be passed</param>
        /// <param name="workflowInstanceIDs">Workflow instance ids with * delimeter</param>
        /// <returns></returns>
        public static IList<WorkflowInstance> GetWorkflowInstances(IGMDataContextWrapper dc, int? reasonID, int? relatedEntityID, string workflowInstanceIDs)
        {
            // A blank ID string means nothing has been saved yet, so unsaved instances are built
            // from the workflows for the reason instead of being read.
            if (StringHelper.IsBlank(workflowInstanceIDs)) //No WorkflowInstances > Newly Created
                return CreateNotStartWorkflowInstances(dc, reasonID, relatedEntityID);

            return GetList(dc, workflowInstanceIDs); //There are some WorkflowInstances created before             
        }

        /// <summary>
        /// Returns a newly created <see cref="Workflow"/> instances based on the parameters.
        /// </summary>
        /// <param name="reasonID">Unjoined must be passed</param>
        /// <param name="relatedEntityID">Unjoined must be passed</param>
        public static List<WorkflowInstance> CreateNotStartWorkflowInstances(IGMDataContextWrapper dc, int? reasonID, int? relatedEntityID)
        {
            // Passing null as the second filter leaves it unapplied, so every workflow matching
            // the reason yields one instance.
            var workflows = WorkflowDAO.GetList(dc, reasonID, null);

            // Each instance here has ID 0 until SaveOrUpdate inserts it.
            return workflows.Select(x => x.CreateNotStartedWorkflowInstance(relatedEntityID)).ToList();
        }
        #endregion

        #region CRUD
        public static void Delete(IGMDataContextWrapper dc, string ids)
        {
            foreach (var item in GetList(dc, ids))
            {
                // Only rows with a positive ID are marked for deletion. Any unsaved entries are
                // skipped.
                if (item.ID > 0)
                    dc.DeleteOnSubmit<WorkflowInstance>(item);
            }

            // Nothing is removed before this submit, and an empty ID string still submits with no
            // deletes.
            dc.SubmitChanges();
        }

        public static List<WorkflowInstance> GetList(IGMDataContextWrapper dc, string joinedIDs)
        {
            var ids = CollectionHelper.GetIDCollection(joinedIDs).ToArray();
            // The IDs are copied into an array first so the Contains call can be turned into a SQL
            // IN list.
            return dc.WorkflowInstances.Where(x => ids.Contains(x.ID)).ToList();
        }

        public static void SaveOrUpdate(IGMDataContextWrapper dc, IList<WorkflowInstance> workflowInstances)
        {
            foreach (var item in workflowInstances)
            {
                // Only new instances with ID 0 are inserted. Existing ones are not re-added, so
                // their changes are written only if this context already tracks them.
                if (item.ID == 0)
                {
                    dc.InsertOnSubmit<WorkflowInstance>(item);
                    // Tasks are inserted explicitly together with their new parent so that both
                    // are written in the same submit.
                    foreach (var workflowInstanceTask in item.WorkflowInstanceTasks)
                    {
                        dc.InsertOnSubmit<WorkflowInstanceTask>(workflowInstanceTask);
                    }
                }
            }

            dc.SubmitChanges();
        }
        #endregion
    }
    #endregion WorkflowInstanceDAO
}
