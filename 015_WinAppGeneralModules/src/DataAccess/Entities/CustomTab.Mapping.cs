/*
 * LINQ to SQL mapping of a custom tab with its audit columns, a rowversion used for concurrency
 * checks, a display-way text computed by the database, and the set of its fields. The constructor
 * wires the field set so that adding or removing a field updates that field's back reference to
 * the tab, and stamps the creation and modification columns with the current time and user.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_CustomTab")]
    public partial class CustomTab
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

        /// <summary>
        /// A rowversion that the database changes on every write. It is read back after each insert
        /// and update, and an update fails when the stored value no longer matches.
        /// </summary>
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int EntityTypeID { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public int DisplayWayID { get; set; }

        // Computed by the database from DisplayWayID.
        [Column(IsDbGenerated = true, AutoSync = AutoSync.Always, UpdateCheck = UpdateCheck.Never)]
        public string DisplayWay { get; private set; }

        [Column]
        public int Sequence { get; set; }

        [Column]
        public bool Inactive { get; set; }

        [Column]
        public int? Width { get; set; }

        [Column]
        public int? Height { get; set; }

        /// <summary>
        /// Left out of the concurrency check, like the stored custom field data.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)]
        public string LayoutXml { get; set; }

        private EntitySet<CustomTabField> _CustomTabFields;

        [Association(Storage = "_CustomTabFields", ThisKey = "ID", OtherKey = "TabID")]
        public EntitySet<CustomTabField> CustomTabFields
        {
            get { return _CustomTabFields; }
            // Assign replaces the contents of the existing set rather than replacing the set, so
            // the callbacks wired in the constructor stay in place.
            set { _CustomTabFields.Assign(value); }
        }

        public CustomTab()
        {
            // The add callback sets each field's CustomTab, and that setter also copies this tab's
            // ID into the field's TabID. The remove callback clears the reference.
            _CustomTabFields = new EntitySet<CustomTabField>(e => e.CustomTab = this, e => e.CustomTab = null);

            // When LINQ to SQL loads a row, it calls this constructor first, so the stored values
            // then replace these stamps.
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
