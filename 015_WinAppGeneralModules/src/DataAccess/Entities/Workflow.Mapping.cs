/*
 * Maps dbo.Tol_Workflow rows, coded and named workflows that own the WorkflowTask rows pointing
 * back by WorkflowID. The constructor wires that set and stamps new objects with the current user
 * and the local time. TimeStamp guards updates against concurrent changes.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_Workflow")]
    public partial class Workflow
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Description { get; set; }

        [Column]
        public bool Inactive { get; set; }

        private EntitySet<WorkflowTask> _WorkflowTasks;

        [Association(Storage = "_WorkflowTasks", ThisKey = "ID", OtherKey = "WorkflowID")]
        public EntitySet<WorkflowTask> WorkflowTasks
        {
            get { return _WorkflowTasks; }
            // Assign refills the existing set instead of replacing it, so the hooks set up in the
            // constructor stay in place.
            set { _WorkflowTasks.Assign(value); }
        }

        public Workflow()
        {
            // Adding a WorkflowTask sets its Workflow to this object. Removing one sets it to
            // null, so DeleteOnNull on WorkflowTask deletes that row on submit.
            _WorkflowTasks = new EntitySet<WorkflowTask>(e => e.Workflow = this, e => e.Workflow = null);

            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
