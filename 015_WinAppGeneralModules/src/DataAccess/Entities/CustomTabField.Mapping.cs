/*
 * LINQ to SQL mapping of a custom tab field: its prompt, data type, value range, order, position
 * and size on the tab. It has two associations: one up to its tab and one down to its list values.
 * Both are kept in step by the property setter and by callbacks wired in the constructor.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_CustomTabField")]
    public partial class CustomTabField
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int TabID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Prompt { get; set; }

        [Column]
        public string Description { get; set; }

        [Column]
        public int DataTypeID { get; set; }

        [Column]
        public int? Length { get; set; }

        [Column]
        public string RangeStart { get; set; }

        [Column]
        public string RangeEnd { get; set; }

        [Column]
        public int Sequence { get; set; }

        [Column]
        public int? SortNumber { get; set; }

        [Column]
        public int? ParentID { get; set; }

        [Column]
        public int? LocationX { get; set; }

        [Column]
        public int? LocationY { get; set; }

        [Column]
        public int? Width { get; set; }

        [Column]
        public int? Height { get; set; }

        [Column]
        public bool Inactive { get; set; }

        private EntityRef<CustomTab> _CustomTab;

        /// <summary>
        /// DeleteOnNull means a field removed from its tab's set is deleted on submit.
        /// </summary>
        [Association(Storage = "_CustomTab", ThisKey = "TabID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public CustomTab CustomTab
        {
            get { return _CustomTab.Entity; }
            set
            {
                _CustomTab.Entity = value;
                // Copies the tab's ID into TabID. For a tab that has not been inserted yet, that
                // ID is still 0 at this point.
                if (value != null) TabID = value.ID;
            }
        }

        private EntitySet<CustomFieldListData> _CustomFieldListDatas;

        [Association(Storage = "_CustomFieldListDatas", ThisKey = "ID", OtherKey = "FieldID")]
        public EntitySet<CustomFieldListData> CustomFieldListDatas
        {
            get { return _CustomFieldListDatas; }
            // Assign refills the existing set, which keeps the constructor's callbacks.
            set { _CustomFieldListDatas.Assign(value); }
        }

        public CustomTabField()
        {
            // The add callback sets each list value's CustomTabField, which also writes this
            // field's ID into the value's FieldID. The remove callback clears the reference, and
            // DeleteOnNull then deletes the value.
            _CustomFieldListDatas = new EntitySet<CustomFieldListData>(e => e.CustomTabField = this, e => e.CustomTabField = null);
        }
    }
}
