/*
 * LINQ to SQL mapping of the selectable list values of a custom field, each one linked to its
 * field by FieldID through an association that keeps that key in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Con_CustomFieldListData")]
    public partial class CustomFieldListData
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int FieldID { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string Name { get; set; }

        [Column]
        public bool IsPrivate { get; set; }

        [Column]
        public int Sequence { get; set; }

        private EntityRef<CustomTabField> _CustomTabField;

        /// <summary>
        /// DeleteOnNull means that detaching this value from its field deletes the row on submit
        /// instead of leaving an orphan.
        /// </summary>
        [Association(Storage = "_CustomTabField", ThisKey = "FieldID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public CustomTabField CustomTabField
        {
            get { return _CustomTabField.Entity; }
            set
            {
                _CustomTabField.Entity = value;
                // Setting the field also copies its ID into FieldID. Setting null clears only the
                // reference and leaves FieldID as it was.
                if (value != null) FieldID = value.ID;
            }
        }
    }
}
