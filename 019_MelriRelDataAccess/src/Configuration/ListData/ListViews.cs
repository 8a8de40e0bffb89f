// Views and small tables the patient lists (ListData) read.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    // View dbo.vPatientClinicalAssessmentSystem: one answer of a review of systems, with its attribute.
    [Table(Name = "dbo.vPatientClinicalAssessmentSystem")]
    public partial class vPatientClinicalAssessmentSystem
    {
        /// <summary>
        /// Rows from views are keyed by ID without IsDbGenerated, since they are only read.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int PatientClinicalAssessmentID { get; set; }
        /// <summary>
        /// RowID is nullable, so readers must handle rows without it.
        /// </summary>
        [Column] public int? RowID { get; set; }
        [Column] public int TabTypeID { get; set; }
        [Column] public int? ClinicalAssessmentSystemID { get; set; }
        [Column] public string SystemName { get; set; }
        [Column] public string AttributeName { get; set; }
        [Column] public string AttributeDescription { get; set; }
        [Column] public int FieldDateTypeID { get; set; }
        /// <summary>
        /// The raw answer is kept as text.
        /// </summary>
        [Column] public string Data { get; set; }
        [Column] public string Note { get; set; }
        /// <summary>
        /// Deleted answers are kept in the view, so readers filter on this flag.
        /// </summary>
        [Column] public bool IsDeleted { get; set; }
    }

    // View dbo.vPatientChiefComplaintList: a patient's chief complaints with the template name.
    [Table(Name = "dbo.vPatientChiefComplaintList")]
    public partial class vPatientChiefComplaintList : IIDEntity
    {
        /// <summary>
        /// Keyed by ID like the other views.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Nullable, so a complaint row can exist without a template ID.
        /// </summary>
        [Column] public int? ChiefComplaintID { get; set; }
        [Column] public DateTime ComplaintDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string CCName { get; set; }

        // Filled by the caller with the complaint's HPI answers.
        public EntitySet<vPatientChiefComplaintHPIList> HPIItems { get; set; }
    }

    // View dbo.vPatientChiefComplaintHPIList: the HPI answers of a chief complaint.
    [Table(Name = "dbo.vPatientChiefComplaintHPIList")]
    public partial class vPatientChiefComplaintHPIList
    {
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        /// <summary>
        /// Links each answer to vPatientChiefComplaintList.ID.
        /// </summary>
        [Column] public int PatientChiefComplaintID { get; set; }
        [Column] public int HPIID { get; set; }
        [Column] public string HPIName { get; set; }
        /// <summary>
        /// Gives the order in which the answers are listed.
        /// </summary>
        [Column] public int SortNumber { get; set; }
        /// <summary>
        /// The stored answer, from which the caller builds Value.
        /// </summary>
        [Column] public string Data { get; set; }

        // The answer as shown, worked out from Data by the caller.
        public string Value { get; set; }
    }

    // View dbo.vPatientNote: notes and letters with their patient, provider and signing state.
    [Table(Name = "dbo.vPatientNote")]
    public partial class vPatientNote
    {
        /// <summary>
        /// Each note or letter is one row keyed by ID.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientCode { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string City { get; set; }
        [Column] public int? StateID { get; set; }
        [Column] public string ZipCode { get; set; }
        /// <summary>
        /// Sex is a nullable byte.
        /// </summary>
        [Column] public byte? Sex { get; set; }
        [Column] public DateTime? DOB { get; set; }
        [Column] public int TypeID { get; set; }
        [Column] public DateTime NoteDate { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int? ChiefComplaintID { get; set; }
        [Column] public string CCName { get; set; }
        /// <summary>
        /// NoteID is nullable.
        /// </summary>
        [Column] public int? NoteID { get; set; }
        [Column] public bool IsNote { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public bool IsSign { get; set; }
        [Column] public int? SignProviderID { get; set; }
        [Column] public string ProviderName { get; set; }
        /// <summary>
        /// SignStatus is an int next to the IsSign flag.
        /// </summary>
        [Column] public int SignStatus { get; set; }
        [Column] public bool IsCosigned { get; set; }
        /// <summary>
        /// IsCosignRequired and IsCosigned are separate flags, so a row can require a cosign that
        /// has not been given.
        /// </summary>
        [Column] public bool IsCosignRequired { get; set; }
        [Column] public DateTime? CosignDate { get; set; }
        [Column] public string CosignName { get; set; }
        [Column] public int? CosignProviderID { get; set; }
        [Column] public string CosignProviderName { get; set; }
        /// <summary>
        /// The four record history columns come from the view and are read, not set, here.
        /// </summary>
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }
    }

    // Views dbo.vPatientPastIllnessList and dbo.vPatientPastSurgeryList: past history entries; a deleted
    // entry shows its name as DeletedName.
    [Table(Name = "dbo.vPatientPastIllnessList")]
    public partial class vPatientPastIllnessList : IIDEntity
    {
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Holds the name of an entry once it is deleted.
        /// </summary>
        [Column] public string DeletedName { get; set; }
        [Column] public bool IsDeleted { get; set; }
        /// <summary>
        /// IsWrongChart is a flag separate from IsDeleted.
        /// </summary>
        [Column] public bool IsWrongChart { get; set; }
        /// <summary>
        /// DeleteDate is nullable.
        /// </summary>
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
    }

    [Table(Name = "dbo.vPatientPastSurgeryList")]
    public partial class vPatientPastSurgeryList : IIDEntity
    {
        /// <summary>
        /// Same columns as vPatientPastIllnessList, read from the surgery view.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string DeletedName { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public bool IsWrongChart { get; set; }
        [Column] public DateTime? DeleteDate { get; set; }
        [Column] public string DeleteReason { get; set; }
    }

    // Table dbo.Dic_PreferredLanguage: languages a patient may prefer.
    [Table(Name = "dbo.Dic_PreferredLanguage")]
    public partial class PreferredLanguage : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Code is a text column beside the generated ID.
        /// </summary>
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Inactive is a plain column; the PreferredLanguages queries do not filter on it.
        /// </summary>
        [Column] public bool Inactive { get; set; }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // A patient's past illnesses and surgeries.
    public class PatientPastIllnessSurgery
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them straight away.
        /// </summary>
        public List<vPatientPastIllnessList> PastIllnesses { get; set; } = new List<vPatientPastIllnessList>();

        public List<vPatientPastSurgeryList> PastSurgeries { get; set; } = new List<vPatientPastSurgeryList>();
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;

    public partial class MelriRelDataContext
    {
        /// <summary>
        /// Gives the data context a typed table for the languages.
        /// </summary>
        public Table<PreferredLanguage> PreferredLanguages => GetTable<PreferredLanguage>();
    }

    public partial interface IDataContextWrapper
    {
        IQueryable<PreferredLanguage> PreferredLanguages { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each access builds a new query through GetEntities.
        /// </summary>
        public IQueryable<PreferredLanguage> PreferredLanguages => GetEntities<PreferredLanguage>();
    }
}
