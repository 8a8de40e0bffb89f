// The dictionary entries whose name and address live in a PersOrg row (IPersOrg, used by PersOrgMgr/PersOrgDAO).
using System.Data.Linq;
using System.Data.Linq.Mapping;
using MelriRel.DataAccess.Interfaces;

namespace MelriRel.DataAccess.Entities
{
    public partial class Attorney : IPersOrg
    {
        /// <summary>
        /// LINQ to SQL reaches this field through the Storage name in the association, so the field
        /// name must stay "_PersOrg".
        /// </summary>
        private EntityRef<PersOrg> _PersOrg;

        [Column]
        public int PersOrgID { get; set; }

        /// <summary>
        /// ThisKey and OtherKey join PersOrgID to PersOrg.ID, and IsForeignKey marks this side as
        /// the one holding the key.
        /// </summary>
        [Association(Name = "PersOrg_Attorney", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            // Setting a PersOrg copies its ID into PersOrgID; for an unsaved PersOrg that ID is
            // still 0 at this point. Setting null leaves PersOrgID unchanged.
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }
    }

    public partial class Employer : IPersOrg
    {
        /// <summary>
        /// Employer repeats Attorney's pattern: backing EntityRef, key column, association and a
        /// setter that copies the ID.
        /// </summary>
        private EntityRef<PersOrg> _PersOrg;

        [Column]
        public int PersOrgID { get; set; }

        /// <summary>
        /// Each class gives its association its own name, so every relationship maps separately.
        /// </summary>
        [Association(Name = "PersOrg_Employer", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }
    }

    public partial class Facility : IPersOrg
    {
        private EntityRef<PersOrg> _PersOrg;

        [Column]
        public int PersOrgID { get; set; }

        [Association(Name = "PersOrg_Facility", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }
    }

    public partial class Location : IPersOrg
    {
        /// <summary>
        /// Location follows the same pattern as Attorney.
        /// </summary>
        private EntityRef<PersOrg> _PersOrg;

        [Column]
        public int PersOrgID { get; set; }

        [Association(Name = "PersOrg_Location", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }
    }

    public partial class LabFacility : IPersOrg
    {
        /// <summary>
        /// LabFacility follows the same pattern as Attorney.
        /// </summary>
        private EntityRef<PersOrg> _PersOrg;

        [Column]
        public int PersOrgID { get; set; }

        [Association(Name = "PersOrg_LabFacility", Storage = "_PersOrg", ThisKey = "PersOrgID", OtherKey = "ID", IsForeignKey = true)]
        public PersOrg PersOrg
        {
            get { return _PersOrg.Entity; }
            set { _PersOrg.Entity = value; if (value != null) PersOrgID = value.ID; }
        }
    }
}
