// Table dbo.HL7OutHistory: which entities went out in which exported HL7 file.
using System;
using System.Data.Linq.Mapping;
using WinApp;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7OutHistory")]
    public partial class HL7OutHistory
    {
        /// <summary>
        /// Only creation is stamped: the table has no modified columns.
        /// </summary>
        public HL7OutHistory()
        {
            CreatedDate = DateTime.Now;
            CreatedBy = App.UserName;
        }

        /// <summary>
        /// Assigned by the database on submit.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int EntityID { get; set; }

        /// <summary>
        /// Holds an HL7EntityTypes value cast to int, as HL7OutHistoryDAO.Save writes it.
        /// </summary>
        [Column]
        public int EntityTypeID { get; set; }

        /// <summary>
        /// Every row that one HL7OutHistoryDAO.Save call writes shares this value, taken from the
        /// collection's GroupID, so the entities of one file can be found together.
        /// </summary>
        [Column]
        public Guid GroupID { get; set; }

        [Column]
        public string FilePath { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<HL7OutHistory> HL7OutHistorys { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<HL7OutHistory> HL7OutHistorys => GetEntities<HL7OutHistory>();
    }
}
