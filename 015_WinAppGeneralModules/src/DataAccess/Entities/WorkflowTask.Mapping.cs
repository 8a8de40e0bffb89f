/*
 * Maps dbo.Tol_WorkflowTask rows. Each is tied to one Workflow by WorkflowID and holds a TaskID, a
 * Sequence, an optional assignee group or user, an optional due-in-days count and a description.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_WorkflowTask")]
    public partial class WorkflowTask
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int WorkflowID { get; set; }

        [Column]
        public int TaskID { get; set; }

        [Column]
        public int Sequence { get; set; }

        [Column]
        public int? AssignedToUserGroupID { get; set; }

        [Column]
        public Guid? AssignedToUserID { get; set; }

        [Column]
        public int? DueInDays { get; set; }

        [Column]
        public string Description { get; set; }

        private EntityRef<Workflow> _Workflow;

        /// <summary>
        /// DeleteOnNull deletes the row on submit once Workflow becomes null, for instance after
        /// removal from the workflow's WorkflowTasks. A workflow that is not yet inserted passes ID
        /// 0.
        /// </summary>
        [Association(Storage = "_Workflow", ThisKey = "WorkflowID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Workflow Workflow
        {
            get { return _Workflow.Entity; }
            set
            {
                _Workflow.Entity = value;
                if (value != null) WorkflowID = value.ID;
            }
        }
    }
}
