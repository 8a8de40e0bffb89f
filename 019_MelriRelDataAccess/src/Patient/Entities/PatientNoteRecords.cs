// LINQ to SQL mappings of the practice database, patient and clinical records: PatientNoteRecords.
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
    [Table(Name = "dbo.Dic_PatientNoteSignature")]
    public partial class PatientNoteSignature : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientNoteSignature>
    {

        /// <summary>
        /// The database generates ID on insert (IsDbGenerated), so LINQ to SQL does not send a
        /// value set before the insert and reads the new key back after SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientNoteID { get; set; }
        [Column] public bool IsCosign { get; set; }
        [Column] public int SignProviderID { get; set; }
        [Column] public bool? IsCosignRequired { get; set; }
        [Column] public int? CosignProviderID { get; set; }
        [Column] public DateTime? SignDate { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Map copies this record's column values onto target through EntityMapper.Copy, which is
        /// the route by which one signature row is carried into another instance.
        /// </summary>
        public void Map(PatientNoteSignature target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// LINQ to SQL finds an OnValidate(ChangeAction) method by name, even a private one, and
        /// calls it for each changed entity during SubmitChanges. This one passes the kind of
        /// change (insert, update or delete) to EntityMapper.Stamp before the row is written.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_PatientNoteAudit")]
    public partial class PatientNoteAudit : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<PatientNoteAudit>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int PatientNoteID { get; set; }
        /// <summary>
        /// Unlike PatientNoteID, AuditRecordID and Session are nullable, so an audit row can be
        /// saved without them.
        /// </summary>
        [Column] public int? AuditRecordID { get; set; }
        [Column] public Guid? Session { get; set; }
        /// <summary>
        /// Binary is LINQ to SQL's wrapper over a byte array. The property is null when the column
        /// is NULL, so callers must check it before calling ToArray.
        /// </summary>
        [Column] public Binary Notes { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Map copies the audit row onto target through EntityMapper.Copy, the same as
        /// PatientNoteSignature.Map.
        /// </summary>
        public void Map(PatientNoteAudit target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// This is picked up by name during SubmitChanges and passes the change kind to
        /// EntityMapper.Stamp, so the audit row goes through the same stamping as signatures.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}
