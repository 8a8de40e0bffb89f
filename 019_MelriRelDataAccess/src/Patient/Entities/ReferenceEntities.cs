// LINQ to SQL mappings of the practice database, patient and clinical records: ReferenceEntities.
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
    [Table(Name = "dbo.Dic_Attorney")]
    public partial class Attorney : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Attorney>
    {

        /// <summary>
        /// The database assigns this key on insert, and LINQ to SQL writes the generated value back
        /// into ID during SubmitChanges. A new Attorney therefore reads 0 until it is submitted,
        /// and a value set before the insert is not sent in the INSERT.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string Address2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string Email { get; set; }
        /// <summary>
        /// Non-nullable bool, so LINQ to SQL cannot load a row whose column holds NULL; a new
        /// record starts as false unless it is set.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// No member sets IsVersion or UpdateCheck, so LINQ to SQL uses UpdateCheck.Always. Each
        /// UPDATE or DELETE compares every original column value, and a row changed by anyone since
        /// it was loaded makes SubmitChanges raise a ChangeConflictException.
        /// </summary>
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// Fulfils IMapEntity&lt;Attorney&gt; by handing this record and target to
        /// EntityMapper.Copy; the dc parameter is part of the interface signature and is not read
        /// here.
        /// </summary>
        public void Map(Attorney target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        /// <summary>
        /// LINQ to SQL finds this private method by its name and ChangeAction parameter. During
        /// SubmitChanges it calls it for each changed Attorney with Insert, Update or Delete,
        /// before the SQL runs, and EntityMapper.Stamp gets that action. Renaming the method or
        /// changing its parameter drops the call without any error.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_Employer")]
    public partial class Employer : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Employer>
    {

        /// <summary>
        /// Same database-generated key, UpdateCheck.Always concurrency, Map and OnValidate
        /// arrangement as Attorney, with an identical column set mapped to dbo.Dic_Employer.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string Address2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string Email { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(Employer target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_Facility")]
    public partial class Facility : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Facility>
    {

        /// <summary>
        /// Same key, hook and Map scheme as Attorney; the column set differs only in carrying NPI
        /// where Attorney has Email.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string Address2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string NPI { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(Facility target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_InsuranceCompany")]
    public partial class InsuranceCompany : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<InsuranceCompany>
    {

        /// <summary>
        /// Same scheme, with PayerID in Email's place. InsuranceCompanyDAO.Add and Update write
        /// these rows together with custom field values, and the record becomes the main entity of
        /// the audit.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string Address2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string PayerID { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(InsuranceCompany target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_Location")]
    public partial class Location : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Location>
    {

        /// <summary>
        /// Same as Attorney minus Email. In every class here that has an Inactive flag, the flag is
        /// a plain column, and nothing in the mapping keeps inactive rows out of query results.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string Address2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(Location target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_Guarantor")]
    public partial class Guarantor : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Guarantor>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string MiddleName { get; set; }
        /// <summary>
        /// DateTime? maps a NULL birthday to null, unlike CreatedDate and ModifiedDate, which must
        /// hold a value to load.
        /// </summary>
        [Column] public DateTime? Birthday { get; set; }
        [Column] public string Sex { get; set; }
        [Column] public string SSN { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string Address2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string HomePhone { get; set; }
        [Column] public string WorkPhone { get; set; }
        [Column] public string Email { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(Guarantor target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }

        /// <summary>
        /// Joins LastName and FirstName with ", " after dropping null or empty parts. Smith/Ann
        /// gives "Smith, Ann", LastName "Smith" alone gives "Smith", and both empty give "".
        /// MiddleName is left out. With no [Column] and no setter it is never stored, and in a LINQ
        /// to SQL query it has no SQL translation and throws.
        /// </summary>
        public string Name { get { return string.Join(", ", new[] { LastName, FirstName }.Where(x => !string.IsNullOrEmpty(x))); } }
    }

    [Table(Name = "dbo.Dic_LabFacility")]
    public partial class LabFacility : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<LabFacility>
    {

        /// <summary>
        /// Same key and hook scheme as Attorney, but with a narrower column set: one address line
        /// and no Fax or Email, plus CLIA.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Address1 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string State { get; set; }
        [Column] public string ZipCode { get; set; }
        [Column] public string Phone { get; set; }
        [Column] public string CLIA { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(LabFacility target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_DiagnosisCode")]
    public partial class DiagnosisCode : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<DiagnosisCode>
    {

        /// <summary>
        /// DiagnosisCodeDAO.Add and Update write these rows together with custom field values,
        /// within one SubmitChanges per call.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string ICD9Code { get; set; }
        [Column] public string ICD10Code { get; set; }
        [Column] public string SnomedCode { get; set; }
        /// <summary>
        /// A plain nullable int with no Association mapped, so no related record is loaded with it,
        /// and null means the column holds NULL.
        /// </summary>
        [Column] public int? CategoryID { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public bool IsMedicationIndication { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(DiagnosisCode target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Dic_DiagnosisCategories")]
    public partial class DiagnosisCategories : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<DiagnosisCategories>
    {

        /// <summary>
        /// Carries no Inactive or Code column, so queries cannot filter categories on either; only
        /// name, description and the audit columns are mapped.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(DiagnosisCategories target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.vSlimDiagnosisCode")]
    public partial class vSlimDiagnosisCode
    {

        /// <summary>
        /// IsPrimaryKey without IsDbGenerated: LINQ to SQL uses ID for identity tracking and would
        /// send it in any INSERT. The class implements none of the audit or mapping interfaces and
        /// has no OnValidate, so SubmitChanges stamps nothing for it. Its columns are a subset of
        /// DiagnosisCode's.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string ICD9Code { get; set; }
        [Column] public string ICD10Code { get; set; }
        [Column] public string SnomedCode { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    [Table(Name = "dbo.Gui_TextLabCategory")]
    public partial class TextLabCategory : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<TextLabCategory>
    {

        /// <summary>
        /// Same key and hook scheme as Attorney, but without a Code column; the category is
        /// identified only by ID and Name.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(TextLabCategory target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_SpecimenSource")]
    public partial class SpecimenSource : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<SpecimenSource>
    {

        /// <summary>
        /// A minimal lookup row: code, name, the Inactive flag and the four audit columns, under
        /// the usual generated key.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(SpecimenSource target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_LabName")]
    public partial class LabName : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<LabName>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Nullable here, while LabDataTypeData.DataTypeID is a non-nullable int. A LabName may
        /// hold no type value, but every LabDataTypeData row carries one. No association joins the
        /// two in this mapping.
        /// </summary>
        [Column] public int? DataTypeID { get; set; }
        [Column] public bool IsNumeric { get; set; }
        [Column] public string Unit { get; set; }
        /// <summary>
        /// Stored as free text rather than as numeric bounds, whatever IsNumeric holds.
        /// </summary>
        [Column] public string Range { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(LabName target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_LabDataTypeData")]
    public partial class LabDataTypeData : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<LabDataTypeData>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>
        /// Non-nullable, so a new row sends 0 unless it is set. LINQ to SQL does not check that the
        /// value matches any existing row.
        /// </summary>
        [Column] public int DataTypeID { get; set; }
        [Column] public string Data { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(LabDataTypeData target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_ClinicalAssessment")]
    public partial class ClinicalAssessment : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<ClinicalAssessment>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// ClinicalAssessmentDAO fills this from the CustomTab it saves just before the assessment;
        /// it stays as it was when no tab is passed.
        /// </summary>
        [Column] public int? CustomTabID { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(ClinicalAssessment target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_ClinicalAssessmentSystem")]
    public partial class ClinicalAssessmentSystem : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<ClinicalAssessmentSystem>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// ClinicalAssessmentSystemDAO sets each of the three tab IDs from its own CustomTab. A
        /// null tab leaves its ID unchanged, so the three slots change independently.
        /// </summary>
        [Column] public int? PositiveCustomTabID { get; set; }
        [Column] public int? NegativeCustomTabID { get; set; }
        [Column] public int? OtherCustomTabID { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(ClinicalAssessmentSystem target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_RosGuide")]
    public partial class RosGuide : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<RosGuide>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Same tab columns as ClinicalAssessmentSystem, and RosGuideDAO fills them the same way.
        /// </summary>
        [Column] public int? PositiveCustomTabID { get; set; }
        [Column] public int? NegativeCustomTabID { get; set; }
        [Column] public int? OtherCustomTabID { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(RosGuide target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_OrderTemplate")]
    public partial class OrderTemplate : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<OrderTemplate>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// OrderContentTypeID is non-nullable, so a new template sends 0 unless it is set;
        /// PrintLayoutID below may stay NULL.
        /// </summary>
        [Column] public int OrderContentTypeID { get; set; }
        [Column] public string Content { get; set; }
        [Column] public int? PrintLayoutID { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(OrderTemplate target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    [Table(Name = "dbo.Gui_Note")]
    public partial class Note : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<Note>
    {

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool IsNote { get; set; }
        [Column] public int TypeID { get; set; }
        [Column] public string Content { get; set; }
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(Note target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }

        // The note or letter type by name, as an imported template carries it.
        public NoteLetterType TypeName { get; set; }
        // The note codes an imported template brings along.
        public List<NoteCode> NoteCodes { get; set; }
        // Copies the columns; with withImportData the type and note codes an import carries go along too.
        public void Map(Note target, IGetSequenceNumber dc, bool withImportData)
        {
            // This overload is the one that carries import data; with withImportData false it does
            // the same as Map(target, dc).
            EntityMapper.Copy(this, target);
            if (withImportData)
            {
                // TypeName and NoteCodes have no [Column] attribute, so they are assigned here as
                // plain references. target shares the same NoteLetterType and the same list
                // object, and LINQ to SQL neither loads nor stores them.
                target.TypeName = TypeName;
                target.NoteCodes = NoteCodes;
            }
        }
    }

    [Table(Name = "dbo.Gui_NoteLetterType")]
    public partial class NoteLetterType : IIDEntity, IRecordHistory, IModifiedDateEntity, IMapEntity<NoteLetterType>
    {

        /// <summary>
        /// No Inactive or Code column; a type is known by ID, Name and the IsNote flag.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool IsNote { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        public void Map(NoteLetterType target, IGetSequenceNumber dc)
        {
            EntityMapper.Copy(this, target);
        }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}
