// LINQ to SQL mappings of the practice database, patient and clinical records: SharedSettings.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Interfaces;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HIESetting")]
    public partial class HIESetting : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<HIESetting>
    {

        /// <summary>
        /// Same generated key, UpdateCheck.Always concurrency and OnValidate hook as the entities
        /// in ReferenceEntities; ID reads 0 until SubmitChanges writes the database's value back.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Url { get; set; }
        [Column] public bool IsAutoExport { get; set; }
        /// <summary>
        /// A plain column: nothing in this mapping keeps inactive settings out of query results.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(HIESetting target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// LINQ to SQL finds this method by name and runs it for each insert, update or delete of
        /// an HIESetting during SubmitChanges, before the SQL executes; the ChangeAction goes to
        /// EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.UserPreferenceHeaderFooter")]
    public partial class UserPreferenceHeaderFooter : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<UserPreferenceHeaderFooter>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Guid is non-nullable, so a NULL stored in this column cannot be loaded into the entity.
        /// </summary>
        [Column] public Guid UserID { get; set; }
        [Column] public bool HasHeader { get; set; }
        [Column] public bool HasFooter { get; set; }
        /// <summary>
        /// Each flag is its own bool column. The six header and footer texts below are stored
        /// whatever the flags say, and nothing in this mapping clears a text when its flag is
        /// false.
        /// </summary>
        [Column] public bool IsDifferenctFirstPage { get; set; }
        [Column] public bool IsDifferentOddEvenPage { get; set; }
        [Column] public string FirstPageHeader { get; set; }
        [Column] public string OddPageHeader { get; set; }
        [Column] public string EvenPageHeader { get; set; }
        [Column] public string FirstPageFooter { get; set; }
        [Column] public string OddPageFooter { get; set; }
        [Column] public string EvenPageFooter { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(UserPreferenceHeaderFooter target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}
