/*
 * Maps dbo.Tol_TaskUser rows, each linking one Task by TaskID to one user GUID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_TaskUser")]
    public partial class TaskUser
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int TaskID { get; set; }

        [Column]
        public Guid UserID { get; set; }

        private EntityRef<Task> _Task;

        /// <summary>
        /// With DeleteOnNull, the row is deleted on submit once Task becomes null, for example
        /// after removal from the task's TaskUsers. A task that is not yet inserted passes ID 0 to
        /// TaskID.
        /// </summary>
        [Association(Storage = "_Task", ThisKey = "TaskID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Task Task
        {
            get { return _Task.Entity; }
            set
            {
                _Task.Entity = value;
                if (value != null) TaskID = value.ID;
            }
        }
    }
}
