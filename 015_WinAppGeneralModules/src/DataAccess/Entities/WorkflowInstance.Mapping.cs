/*
 * Maps dbo.Tol_WorkflowInstance rows and owns the WorkflowInstanceTask rows that refer to it by
 * WorkflowInstanceID. The constructor only wires that set and fills in no audit values, so
 * CreatedDate and CreatedBy stay null unless the caller sets them.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_WorkflowInstance")]
    public partial class WorkflowInstance
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        /// <summary>
        /// WorkflowID and WorkFlowName are plain columns with no association to Workflow, so the
        /// name is stored with the instance instead of being read through a link.
        /// </summary>
        [Column]
        public int? WorkflowID { get; set; }

        [Column]
        public string WorkFlowName { get; set; }

        [Column]
        public int? RelatedEntityID { get; set; }

        [Column]
        public int StatusID { get; set; }

        [Column]
        public DateTime? StartedDate { get; set; }

        [Column]
        public DateTime? CompletedDate { get; set; }

        [Column]
        public DateTime? CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        private EntitySet<WorkflowInstanceTask> _WorkflowInstanceTasks;

        [Association(Storage = "_WorkflowInstanceTasks", ThisKey = "ID", OtherKey = "WorkflowInstanceID")]
        public EntitySet<WorkflowInstanceTask> WorkflowInstanceTasks
        {
            get { return _WorkflowInstanceTasks; }
            set { _WorkflowInstanceTasks.Assign(value); }
        }

        public WorkflowInstance()
        {
            _WorkflowInstanceTasks = new EntitySet<WorkflowInstanceTask>(e => e.WorkflowInstance = this, e => e.WorkflowInstance = null);
        }
    }
}
