// Providers of the practice, referring physicians and schools; the person or organisation data sit in dbo.PersOrg.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using MelriRel.DataAccess.Interfaces;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Dic_Provider")]
    public partial class Provider : IIDEntity, IPersOrg
    {
        private EntityRef<PersOrg> _PersOrg;

        /// <summary>
        /// The association joins PersOrgID here to PersOrg.ID, and IsForeignKey marks this side as
        /// holding the key.
        /// </summary>
        [Association(Name = "PersOrg_Provider_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            // Assigning a PersOrg also writes its ID to PersOrgID; assigning null drops the
            // reference without touching PersOrgID.
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public int PersOrgID { get; set; }

        [Column]
        public string NPI { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        /// <summary>
        /// LINQ to SQL calls a private OnValidate(ChangeAction) during SubmitChanges for each
        /// inserted, updated or deleted entity, before its SQL runs; the action is passed on to
        /// EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_ReferringPhysician")]
    public partial class ReferringPhysician : IIDEntity, IPersOrg
    {
        private EntityRef<PersOrg> _PersOrg;

        /// <summary>
        /// Same shape as Provider's association: PersOrgID joins to PersOrg.ID and the name and
        /// data stay in dbo.PersOrg.
        /// </summary>
        [Association(Name = "PersOrg_ReferringPhysician_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            // As with Provider, only a non-null value updates the key column.
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public int PersOrgID { get; set; }

        [Column]
        public string NPI { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        private void OnValidate(ChangeAction action)
        {
            // Runs on each SubmitChanges that touches this row, with the insert, update or delete
            // action handed to EntityMapper.Stamp.
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_School")]
    public partial class School : IIDEntity, IPersOrg
    {
        private EntityRef<PersOrg> _PersOrg;

        [Association(Name = "PersOrg_School_PersOrgID", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            // As with Provider, only a non-null value updates PersOrgID.
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Code { get; set; }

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

    // View dbo.vProvider: providers with their display name.
    [Table(Name = "dbo.vProvider")]
    public partial class vProvider
    {
        /// <summary>
        /// The view has no generated key; marking ID as the key lets the DataContext track rows of
        /// the view by identity.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }

        [Column]
        public string Code { get; set; }

        /// <summary>
        /// The display name, under the upper-case column name the view uses.
        /// </summary>
        [Column]
        public string NAME { get; set; }

        /// <summary>
        /// Carried through from the view; vProviders below does not filter on it.
        /// </summary>
        [Column]
        public bool Inactive { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    public partial interface IDataContextWrapper
    {
        /// <summary>
        /// Exposing these queries on the interface lets code that takes an IDataContextWrapper
        /// reach providers, referring physicians, schools and the view alike.
        /// </summary>
        IQueryable<Provider> Providers { get; }
        IQueryable<ReferringPhysician> ReferringPhysicians { get; }
        IQueryable<School> Schools { get; }
        IQueryable<vProvider> vProviders { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each property returns a fresh query from GetEntities, which rows it reads being set by
        /// whatever the caller composes onto it.
        /// </summary>
        public IQueryable<Provider> Providers => GetEntities<Provider>();
        public IQueryable<ReferringPhysician> ReferringPhysicians => GetEntities<ReferringPhysician>();
        public IQueryable<School> Schools => GetEntities<School>();
        public IQueryable<vProvider> vProviders => GetEntities<vProvider>();
    }
}
