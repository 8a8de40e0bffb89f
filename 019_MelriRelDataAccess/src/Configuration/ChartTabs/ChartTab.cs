// Tables dbo.ChartTab and dbo.ChartSummary: named layouts of the patient chart, picked by code.
using System;
using System.Data.Linq.Mapping;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.ChartTab")]
    public partial class ChartTab : IIDNameEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// ChartTabDAO.GetSingleByCode picks a tab by this value, and ConfigDAOHelper.CopyForInsert
        /// leaves it empty on a copy.
        /// </summary>
        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// The layout is kept as text.
        /// </summary>
        [Column]
        public string Layout { get; set; }

        /// <summary>
        /// Inactive is a plain column; ChartTabDAO.GetList does not filter on it.
        /// </summary>
        [Column]
        public bool Inactive { get; set; }

        /// <summary>
        /// ConfigDAOHelper.Stamp sets CreatedDate and CreatedBy only when a row is added.
        /// </summary>
        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        /// <summary>
        /// ConfigDAOHelper.Stamp sets ModifiedDate and ModifiedBy on every add and update.
        /// </summary>
        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }

    [Table(Name = "dbo.ChartSummary")]
    public partial class ChartSummary : IIDNameEntity
    {
        /// <summary>
        /// ChartSummary has the same columns as ChartTab and is handled by ChartSummaryDAO in the
        /// same way.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// ChartSummaryDAO.GetSingleByCode picks a summary by this value.
        /// </summary>
        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Layout { get; set; }

        [Column]
        public bool Inactive { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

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
        /// <summary>
        /// Both are exposed as queries so callers can filter them further before anything runs.
        /// </summary>
        IQueryable<ChartTab> ChartTabs { get; }
        IQueryable<ChartSummary> ChartSummaries { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each access builds a new query through GetEntities.
        /// </summary>
        public IQueryable<ChartTab> ChartTabs => GetEntities<ChartTab>();
        public IQueryable<ChartSummary> ChartSummaries => GetEntities<ChartSummary>();
    }
}
