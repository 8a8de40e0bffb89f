/*
 * LINQ to SQL mapping of the stored values of custom fields: one row per field value for an entity
 * of a given type, on a given tab and optionally in a given row, with audit columns for the last
 * change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Com_CustomFieldData")]
    public partial class CustomFieldData
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int EntityTypeID { get; set; }

        /// <summary>
        /// Nullable, as is RowID, so a value can exist without a specific entity or row.
        /// </summary>
        [Column]
        public int? EntityID { get; set; }

        [Column]
        public int TabID { get; set; }

        [Column]
        public int FieldID { get; set; }

        [Column]
        public int? RowID { get; set; }

        /// <summary>
        /// Excluded from the optimistic concurrency check, so an update does not fail only because
        /// another user changed this value in the meantime.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never)]
        public string Data { get; set; }

        [Column]
        public bool IsDefault { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }
}
