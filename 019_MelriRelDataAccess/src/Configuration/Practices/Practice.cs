// Table dbo.Practice: the one practice record of a practice database.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using MelriRel.DataAccess.Interfaces;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Practice")]
    public partial class Practice : IIDEntity, IPersOrg
    {
        /// <summary>
        /// Holds the associated PersOrg row; LINQ to SQL fills it through the association below
        /// when PersOrg is read.
        /// </summary>
        private EntityRef<PersOrg> _PersOrg;

        [Association(Name = "PersOrg_Practice_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            // Setting a PersOrg copies its ID into PersOrgID so the foreign key column follows the
            // object; setting null clears the reference but leaves PersOrgID as it was.
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string TaxID { get; set; }

        /// <summary>
        /// The join key of the PersOrg association (ThisKey), matched against PersOrg.ID.
        /// </summary>
        [Column]
        public int PersOrgID { get; set; }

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
        IQueryable<Practice> Practices { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<Practice> Practices => GetEntities<Practice>();
    }
}
