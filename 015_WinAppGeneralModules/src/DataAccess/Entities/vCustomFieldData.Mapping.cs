/*
 * Maps dbo.vCustomFieldData rows, each holding custom field Data for an entity type, tab, field
 * and optional row, together with the field name, data type, Inactive flag and tab name.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.vCustomFieldData")]
    public partial class vCustomFieldData
    {
        /// <summary>
        /// ID is the key for identity tracking but is not generated by the database. Within one
        /// DataContext, two rows with the same ID resolve to the same object.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int ID { get; set; }

        [Column]
        public int EntityTypeID { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public int TabID { get; set; }

        [Column]
        public int FieldID { get; set; }

        [Column]
        public int? RowID { get; set; }

        [Column(UpdateCheck = UpdateCheck.Never)]
        public string Data { get; set; }

        [Column]
        public bool IsDefault { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Column]
        public string FieldName { get; set; }

        [Column]
        public int DataTypeID { get; set; }

        [Column]
        public bool Inactive { get; set; }

        [Column]
        public string TabName { get; set; }
    }
}
