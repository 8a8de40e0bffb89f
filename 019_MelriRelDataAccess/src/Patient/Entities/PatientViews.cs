// LINQ to SQL mappings of the practice database, patient and clinical records: PatientViews.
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
    [Table(Name = "dbo.vPatientAllergyList")]
    public partial class vPatientAllergyList
    {

        /// <summary>
        /// ID is marked as the primary key of a view so that LINQ to SQL can track identity. Within
        /// one DataContext, rows with the same ID come back as the same object, so the view must
        /// return each ID once.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        /// <summary>
        /// Columns mapped to non-nullable types such as int, bool and DateTime must never be NULL
        /// in the view. If one is, LINQ to SQL throws while it builds the object.
        /// </summary>
        [Column] public int TypeID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Reaction { get; set; }
        [Column] public string Severity { get; set; }
        [Column] public DateTime? OnsetDate { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    [Table(Name = "dbo.vPatientImmunizationList")]
    public partial class vPatientImmunizationList
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public DateTime? InjectionDate { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    [Table(Name = "dbo.vPatientMedicationList")]
    public partial class vPatientMedicationList
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int TypeID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Sig { get; set; }
        [Column] public DateTime? StartDate { get; set; }
        [Column] public DateTime? StopDate { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    [Table(Name = "dbo.vPatientOrderList")]
    public partial class vPatientOrderList
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string ProviderIDs { get; set; }
        [Column] public int? StatusID { get; set; }
        [Column] public int? OrderContentTypeID { get; set; }
        [Column] public Guid? AssignToUserID { get; set; }
        [Column] public int? AssignToUserGroupID { get; set; }
        /// <summary>
        /// IsDeleted is bool? in this view. A query needs IsDeleted == false rather than
        /// !IsDeleted, and in SQL that comparison also leaves out rows where the column is NULL.
        /// </summary>
        [Column] public bool? IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }

        /// <summary>
        /// This property has no Column attribute, so LINQ to SQL neither loads nor saves it. It
        /// stays null until PopulateProviderNames is called.
        /// </summary>
        public string ProviderNames { get; set; }
        // Resolves the comma separated ProviderIDs into names from the given providers.
        public void PopulateProviderNames(IList<IDName> providers)
        {
            // A null ProviderIDs becomes an empty list. Each part is trimmed and empty parts are
            // dropped, so "3, 7,,12" gives "3", "7" and "12".
            var ids = (ProviderIDs ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            // Each id is matched against the text of p.ID, and the first matching provider wins.
            // Ids with no match are skipped, the order follows ProviderIDs and repeated ids repeat
            // the name. With providers 3 = "A" and 7 = "B", "3, 7,,12" gives "A, B". Because the
            // match compares text, "07" does not match ID 7. If no id matches, the result is an
            // empty string.
            ProviderNames = string.Join(", ", ids.Select(id => providers.FirstOrDefault(p => p.ID.ToString() == id)).Where(p => p != null).Select(p => p.Name));
        }
    }

    [Table(Name = "dbo.vPatientProblemList")]
    public partial class vPatientProblemList
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public int TypeID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Code { get; set; }
        [Column] public int? PrimaryDiagnosisCodeID { get; set; }
        [Column] public DateTime? OnsetDate { get; set; }
        [Column] public DateTime? ResolvedDate { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    [Table(Name = "dbo.vPatientCarePlan")]
    public partial class vPatientCarePlan
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string Name { get; set; }
        /// <summary>
        /// Date is not nullable, so every care plan row must have a date.
        /// </summary>
        [Column] public DateTime Date { get; set; }
        [Column] public bool IsDeleted { get; set; }
    }

    [Table(Name = "dbo.vPatientTeleHealth")]
    public partial class vPatientTeleHealth
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string UpdoxCallID { get; set; }
        [Column] public string ProviderName { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// Both call times are nullable. Code that works out a duration from them must handle
        /// either one being null.
        /// </summary>
        [Column] public DateTime? CallTimeFrom { get; set; }
        [Column] public DateTime? CallTimeTo { get; set; }
        [Column] public bool IsDeleted { get; set; }
    }

    [Table(Name = "dbo.vPatientTextLabResultList")]
    public partial class vPatientTextLabResultList
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string CategoryName { get; set; }
        [Column] public string LabFacilityName { get; set; }
        [Column] public DateTime? OnDate { get; set; }
        [Column] public bool IsSigned { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    [Table(Name = "dbo.vPatientVitalList")]
    public partial class vPatientVitalList
    {

        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int PatientID { get; set; }
        [Column] public DateTime? VitalDate { get; set; }
        /// <summary>
        /// Each measurement is nullable and is null when the view column is NULL. The view supplies
        /// BMI, and it is not worked out here from Height and Weight.
        /// </summary>
        [Column] public decimal? Height { get; set; }
        [Column] public decimal? Weight { get; set; }
        [Column] public decimal? BMI { get; set; }
        [Column] public int? Systolic { get; set; }
        [Column] public int? Diastolic { get; set; }
        [Column] public int? Pulse { get; set; }
        [Column] public decimal? Temperature { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    [Table(Name = "dbo.vHMTemplateDetailWithRule")]
    public partial class vHMTemplateDetailWithRule
    {

        /// <summary>
        /// Each row is one template detail together with its rule. RuleID and the age, sex,
        /// interval and group columns are nullable, so a detail can come back with no rule values.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public int TemplateID { get; set; }
        [Column] public string TemplateName { get; set; }
        [Column] public int ItemTypeID { get; set; }
        [Column] public int HMItemNameID { get; set; }
        [Column] public string ItemText { get; set; }
        [Column] public string TriggerName { get; set; }
        [Column] public string RuleText { get; set; }
        [Column] public int? RuleID { get; set; }
        /// <summary>
        /// AgeFrom and AgeTo are separate nullable columns. Either one can be missing, so code that
        /// uses them as a range must handle an open end.
        /// </summary>
        [Column] public int? AgeFrom { get; set; }
        [Column] public int? AgeTo { get; set; }
        [Column] public string Sex { get; set; }
        [Column] public int? IntervalDays { get; set; }
        [Column] public int? UserGroupID { get; set; }
        [Column] public int? TriggerEntityID { get; set; }
    }
}
