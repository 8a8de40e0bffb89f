// Table dbo.Com_SchedulerTrigger: when a background job (CCDA export, Lytec sync) runs.
using System;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Com_SchedulerTrigger")]
    public partial class SchedulerTrigger
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// Holds a ScheduleUseType as an int; SchedulerTriggerDAO.GetSingle compares it with
        /// (int)type.
        /// </summary>
        [Column]
        public int UseType { get; set; }

        /// <summary>
        /// Holds a ScheduleEnableType as an int; a trigger is found by UseType and EnableType
        /// together.
        /// </summary>
        [Column]
        public int EnableType { get; set; }

        [Column]
        public bool HasEnabled { get; set; }

        /// <summary>
        /// SchedulerTriggerDAO.SaveOrUpdate sets this on every save.
        /// </summary>
        [Column]
        public DateTime? ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<SchedulerTrigger> SchedulerTriggers { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each access builds a new query through GetEntities.
        /// </summary>
        public IQueryable<SchedulerTrigger> SchedulerTriggers => GetEntities<SchedulerTrigger>();
    }
}
