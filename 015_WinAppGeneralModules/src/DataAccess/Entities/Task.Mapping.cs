/*
 * Maps dbo.Tol_Task rows. A task can hang off a WorkflowInstanceTask through the nullable
 * WorkflowInstanceTaskID, and it owns the TaskUser rows that refer to it by TaskID. The
 * constructor wires the TaskUsers set and gives each new task a not-started status, normal
 * priority, the current local time and the current user's GUID as creator.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_Task")]
    public partial class Task
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public string Subject { get; set; }

        [Column]
        public string Description { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public int StatusID { get; set; }

        [Column]
        public int PriorityID { get; set; }

        [Column]
        public decimal PercentCompleted { get; set; }

        [Column]
        public DateTime? StartDate { get; set; }

        [Column]
        public DateTime? DueDate { get; set; }

        /// <summary>
        /// The creator is kept as a user GUID, not a user name, and there is no CreatedBy column.
        /// </summary>
        [Column]
        public Guid CreatorID { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        [Column]
        public int? WorkflowInstanceTaskID { get; set; }

        private EntityRef<WorkflowInstanceTask> _WorkflowInstanceTask;

        [Association(Storage = "_WorkflowInstanceTask", ThisKey = "WorkflowInstanceTaskID", OtherKey = "ID", IsForeignKey = true)]
        public WorkflowInstanceTask WorkflowInstanceTask
        {
            get { return _WorkflowInstanceTask.Entity; }
            set
            {
                _WorkflowInstanceTask.Entity = value;
                // Copies the instance task's current ID. Null clears only the reference and leaves
                // WorkflowInstanceTaskID unchanged.
                if (value != null) WorkflowInstanceTaskID = value.ID;
            }
        }

        private EntitySet<TaskUser> _TaskUsers;

        [Association(Storage = "_TaskUsers", ThisKey = "ID", OtherKey = "TaskID")]
        public EntitySet<TaskUser> TaskUsers
        {
            get { return _TaskUsers; }
            set { _TaskUsers.Assign(value); }
        }

        public Task()
        {
            // Adding a TaskUser points its Task here. Removing one sets it to null, and
            // DeleteOnNull on TaskUser then deletes that row on submit.
            _TaskUsers = new EntitySet<TaskUser>(e => e.Task = this, e => e.Task = null);

            StatusID = (int)Enums.TaskStatus.NotStarted;
            PriorityID = (int)Enums.TaskPriority.Normal;
            CreatedDate = System.DateTime.Now;
            CreatorID = App.UserGID;
        }
    }
}
