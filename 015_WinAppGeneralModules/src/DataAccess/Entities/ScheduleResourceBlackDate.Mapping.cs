/*
 * Maps dbo.Tol_ScheduleResourceBlackDate rows, each a date and a description owned by one
 * ScheduleResource through ScheduleResourceId.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Tol_ScheduleResourceBlackDate")]
    public partial class ScheduleResourceBlackDate
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int ScheduleResourceId { get; set; }

        [Column]
        public DateTime BlackDate { get; set; }

        [Column]
        public string Description { get; set; }

        private EntityRef<ScheduleResource> _ScheduleResource;

        /// <summary>
        /// DeleteOnNull deletes this row on submit once ScheduleResource becomes null, which
        /// happens when the date is removed from its resource's set. The setter copies the
        /// resource's current ID, which is 0 if the resource is not yet inserted.
        /// </summary>
        [Association(Storage = "_ScheduleResource", ThisKey = "ScheduleResourceId", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public ScheduleResource ScheduleResource
        {
            get { return _ScheduleResource.Entity; }
            set
            {
                _ScheduleResource.Entity = value;
                if (value != null) ScheduleResourceId = value.ID;
            }
        }
    }
}
