// Table dbo.Dic_ProcedureCode: CPT procedure codes with their default modifiers.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Dic_ProcedureCode")]
    public partial class ProcedureCode : IIDEntity, IRecordHistory, IModifiedDateEntity
    {
        /// <summary>
        /// Filled in by the database on insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string CPTCode { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string M1 { get; set; }
        [Column] public string M2 { get; set; }
        [Column] public string M3 { get; set; }
        [Column] public string M4 { get; set; }
        /// <summary>
        /// Inactive codes stay in the table; GetSingle below does not filter on this flag.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Called by LINQ to SQL during SubmitChanges for each inserted, updated or deleted code,
        /// passing the change action to EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    public partial class DiagnosisCode
    {
        // The ICD-10 code under the name the super bill and lists use.
        public string ICDCode10 { get { return ICD10Code; } set { ICD10Code = value; } }
    }
}

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    using MelriRel.DataAccess.Entities;
    using WinApp;

    public partial class ProcedureCodeDAO
    {
        /// <summary>
        /// A single shared instance; GetSingle works only from its arguments, so one instance
        /// serves all callers.
        /// </summary>
        public static readonly ProcedureCodeDAO Instance = new ProcedureCodeDAO();

        public ProcedureCode GetSingle(IGetSequenceNumber dc, int id)
        {
            // The lookup by ID is left to DAOHelper.GetSingle, which also decides what comes back
            // for an ID with no row.
            return DAOHelper.GetSingle<ProcedureCode>(dc, id);
        }
    }
}
