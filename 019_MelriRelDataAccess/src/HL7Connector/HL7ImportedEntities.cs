// What the HL7 import needs of the patient records it writes: IEntity (row version, validation), the HL7 file of a lab result, a text lab's description.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataAccess.Tooler;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    public partial class Patient : IEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        // Gives a patient without a code the next number of the "Patient" sequence, then validates.
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            if (PersOrg != null)
            {
                PersOrg.Code = CodeGenerator.Generate(dc, "Patient", PersOrg.Code);
            }
            return Validate_WillNotGenerateCodeIfEmpty(dc);
        }

        public ModelStateDictionary Validate_WillNotGenerateCodeIfEmpty(IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();
            if (PersOrg == null)
            {
                ms.AddModelError("Name", "Patient name is required.");
                return ms;
            }
            if (string.IsNullOrWhiteSpace(PersOrg.LastName))
            {
                ms.AddModelError("LastName", "Last name is required.");
            }
            if (string.IsNullOrWhiteSpace(PersOrg.FirstName))
            {
                ms.AddModelError("FirstName", "First name is required.");
            }
            if (!string.IsNullOrWhiteSpace(PersOrg.Code) && dc.GetEntities<Patient>().Any(x => x.ID != ID && x.PersOrg.Code == PersOrg.Code))
            {
                ms.AddModelError("Code", "Patient code " + PersOrg.Code + " is already used.");
            }
            return ms;
        }
    }

    public partial class PatientProblem : IEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => new ModelStateDictionary();
    }

    public partial class PatientLabResult : IEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        // The file an ED (encapsulated data) result of the HL7 message carries.
        public bool HasHL7File { get; set; }

        public string HL7FileName { get; set; }

        public string HL7FileDisplayName { get; set; }

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();
            if (!LabNameID.HasValue && LabName == null && !HasHL7File)
            {
                ms.AddModelError("LabName", "Lab name is required.");
            }
            return ms;
        }
    }

    public partial class PatientTextLabResult : IEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        // The report as HTML; it is the stored content.
        public string Description
        {
            get { return Content; }
            set { Content = value; }
        }

        // The report as plain text, as the HL7 message brings it.
        public string DescriptionText { get; set; }

        // The category by name, as the HL7 message brings it.
        public string TextLabCategoryName { get; set; }

        // When the report reached the practice; the date of the result when the message gives none.
        public DateTime? ReceivedDate
        {
            get { return OnDate; }
            set { if (!OnDate.HasValue) OnDate = value; }
        }

        // The set category, else the category with the name from the message.
        public int? GetTextLabCategoryID(IGetSequenceNumber dc)
        {
            if (TextLabCategoryID.HasValue)
            {
                return TextLabCategoryID;
            }
            if (string.IsNullOrWhiteSpace(TextLabCategoryName))
            {
                return null;
            }
            string name = TextLabCategoryName.Trim();
            return dc.GetEntities<TextLabCategory>().Where(x => x.Name == name).Select(x => (int?)x.ID).FirstOrDefault();
        }

        public ModelStateDictionary Validate(IGetSequenceNumber dc) => Validate(false);

        public ModelStateDictionary Validate(bool allowEmptyDescriptionAndCategory)
        {
            var ms = new ModelStateDictionary();
            if (!allowEmptyDescriptionAndCategory)
            {
                if (string.IsNullOrWhiteSpace(DescriptionText) && string.IsNullOrWhiteSpace(Content))
                {
                    ms.AddModelError("Description", "Description is required.");
                }
                if (TextLabCategory == null && !TextLabCategoryID.HasValue)
                {
                    ms.AddModelError("TextLabCategory", "Text lab category is required.");
                }
            }
            return ms;
        }

        // A result that is not saved lets go of its patient, category and facility, so it is not inserted through them.
        public void ClearRelationIfNew()
        {
            if (ID > 0) return;
            Patient = null;
            TextLabCategory = null;
            LabFacility = null;
        }
    }

    public static class PatientLabResultListExtensions
    {
        // A result that is not saved lets go of its patient and lab name, so it is not inserted through them.
        public static void ClearRelationIfNew(this IEnumerable<PatientLabResult> labResults)
        {
            foreach (var labResult in labResults.Where(x => x.ID <= 0))
            {
                labResult.Patient = null;
                labResult.LabName = null;
            }
        }
    }
}
