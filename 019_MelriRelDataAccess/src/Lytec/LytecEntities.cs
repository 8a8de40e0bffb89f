// Lytec sync tables: links of Lytec rows to local entities, per-type sync filters, the Lytec database setting, column and value mappings.
using System;
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.DataAccess;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Lytec_Entity")]
    public partial class LytecEntity
    {
        /// <summary>
        /// Database-generated, so 0 until the row is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// Holds a LytecEntityType.ID; the explicit cast (LytecEntityType)id turns it back, giving
        /// null for an ID that no type has.
        /// </summary>
        [Column]
        public int EntityTypeID { get; set; }

        /// <summary>
        /// A string, which can hold values of any of the key columns LytecEntityType names ([Code],
        /// [ID], [Chart Number]).
        /// </summary>
        [Column]
        public string LytecEntityID { get; set; }

        [Column]
        public string EntityID { get; set; }
    }

    [Table(Name = "dbo.Lytec_LytecTableFilter")]
    public partial class LytecTableFilter
    {
        /// <summary>
        /// New filters start stamped with the current time and user;
        /// LytecDatabaseSettingDAO.SaveOrUpdateTableFilter restamps the modified pair on each save.
        /// </summary>
        public LytecTableFilter()
        {
            CreatedDate = ModifiedDate = DateTime.Now;
            CreatedBy = ModifiedBy = App.UserName;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// A LytecEntityType.ID, as in LytecEntity.
        /// </summary>
        [Column]
        public int EntityTypeID { get; set; }

        // Lytec rows modified after this time are synced next.
        [Column]
        public DateTime? FilterDate { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }

    [Table(Name = "dbo.Lytec_LytecDatabaseSetting")]
    public partial class LytecDatabaseSetting
    {
        /// <summary>
        /// Same creation stamps as the other sync tables; LytecDatabaseSettingDAO.SaveOrUpdate
        /// restamps the modified pair.
        /// </summary>
        public LytecDatabaseSetting()
        {
            CreatedDate = ModifiedDate = DateTime.Now;
            CreatedBy = ModifiedBy = App.UserName;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        // The Lytec database's connection string, stored encrypted.
        [Column]
        public string ConnectionString { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// It has no Column attribute, so LINQ to SQL does not store it; it decrypts
        /// ConnectionString again on every read.
        /// </summary>
        public string DecryptedConnectionString => PracticeDBHelper.DecryptConnectionString(ConnectionString);
    }

    [Table(Name = "dbo.Lytec_LytecColumnMap")]
    public partial class LytecColumnMap
    {
        /// <summary>
        /// Stamps creation and modification with the current time and user;
        /// LytecColumnMapDAO.Update later refreshes only the modified pair.
        /// </summary>
        public LytecColumnMap()
        {
            CreatedDate = ModifiedDate = DateTime.Now;
            CreatedBy = ModifiedBy = App.UserName;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }

    [Table(Name = "dbo.Lytec_LytecValueMapping")]
    public partial class LytecValueMapping
    {
        /// <summary>
        /// Same stamps as the other sync tables; LytecValueMappingDAO.Update refreshes only the
        /// modified pair.
        /// </summary>
        public LytecValueMapping()
        {
            CreatedDate = ModifiedDate = DateTime.Now;
            CreatedBy = ModifiedBy = App.UserName;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        // The Lytec value a local value is mapped to; blank means not mapped.
        [Column]
        public string LytecValue { get; set; }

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
        /// Typed query roots for the two link tables, so callers need not call GetEntities with a
        /// type argument.
        /// </summary>
        IQueryable<LytecEntity> LytecEntities { get; }

        IQueryable<LytecTableFilter> LytecTableFilters { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each read calls GetEntities again rather than keeping a query.
        /// </summary>
        public IQueryable<LytecEntity> LytecEntities => GetEntities<LytecEntity>();

        public IQueryable<LytecTableFilter> LytecTableFilters => GetEntities<LytecTableFilter>();
    }
}
