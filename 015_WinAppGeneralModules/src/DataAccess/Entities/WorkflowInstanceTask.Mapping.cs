/*
 * Maps dbo.Tol_WorkflowInstanceTask rows. Each belongs to one WorkflowInstance through
 * WorkflowInstanceID and owns the Task rows that point back by WorkflowInstanceTaskID. Its columns
 * repeat those of WorkflowTask and add OrderNo and StatusID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_WorkflowInstanceTask")]
    public partial class WorkflowInstanceTask
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int WorkflowInstanceID { get; set; }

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

        [Column]
        public int OrderNo { get; set; }

        [Column]
        public int? StatusID { get; set; }

        private EntityRef<WorkflowInstance> _WorkflowInstance;

        /// <summary>
        /// DeleteOnNull deletes the row on submit when WorkflowInstance is set to null, as happens
        /// after removal from the instance's WorkflowInstanceTasks.
        /// </summary>
        [Association(Storage = "_WorkflowInstance", ThisKey = "WorkflowInstanceID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public WorkflowInstance WorkflowInstance
        {
            get { return _WorkflowInstance.Entity; }
            set
            {
                _WorkflowInstance.Entity = value;
                if (value != null) WorkflowInstanceID = value.ID;
            }
        }

        private EntitySet<Task> _Tasks;

        [Association(Storage = "_Tasks", ThisKey = "ID", OtherKey = "WorkflowInstanceTaskID")]
        public EntitySet<Task> Tasks
        {
            get { return _Tasks; }
            set { _Tasks.Assign(value); }
        }

        public WorkflowInstanceTask()
        {
            // Adding a Task sets its WorkflowInstanceTask to this object. Removing one sets it to
            // null, but the Task side has no DeleteOnNull and its setter ignores null, so the task
            // row keeps its old WorkflowInstanceTaskID.
            _Tasks = new EntitySet<Task>(e => e.WorkflowInstanceTask = this, e => e.WorkflowInstanceTask = null);
        }
    }
}
