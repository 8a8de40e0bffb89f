// Plain data carried between the patient record managers and their screens (not tables).
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.BizEntities
{
    public class PatientMedicationIndicationData
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ICD10Code { get; set; }
        public string SnomedCode { get; set; }
    }

    public class ContentCreatedBy
    {
        public string Content { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
    }

    // A patient of the same guarantor family.
    public class FamilyMember
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public DateTime? Birthday { get; set; }
        public string Sex { get; set; }
    }

    // What a C-CDA import brings to merge into the chart.
    public class CCDAMergeData
    {
        public bool IsToBeMerged { get; set; }
        /// <summary>
        /// Allergies, Medications and Problems have no initialiser, so each stays null until
        /// something sets it, and readers must check for null before they enumerate it.
        /// </summary>
        public IList<PatientAllergy> Allergies { get; set; }
        public IList<PatientMedication> Medications { get; set; }
        public IList<PatientProblem> Problems { get; set; }
    }

    public class PatientTeleHealthAttachmentData
    {
        public int ID { get; set; }
        public int PatientTeleHealthID { get; set; }
        public string AttachmentID { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string ModifiedBy { get; set; }
    }

    // The group and kind of the lab results a save wrote.
    public class GroupIDLabType
    {
        /// <summary>
        /// Both values are null here. The properties are get-only and set only in the constructor,
        /// so this single instance cannot change and can be shared as the result that carries no
        /// group and no type.
        /// </summary>
        public static readonly GroupIDLabType Empty = new GroupIDLabType(null, null);

        public GroupIDLabType(Guid? groupID, int? labResultType)
        {
            GroupID = groupID;
            LabResultType = labResultType;
        }

        public Guid? GroupID { get; }
        public int? LabResultType { get; }
    }

    // The reason a medication was discontinued, as stored.
    public static class DiscontinuingReason
    {
        public static string Format(string reason)
        {
            // Null, empty or whitespace-only text becomes null, and anything else is trimmed: "
            // Side effects " gives "Side effects", and "   " gives null.
            return string.IsNullOrWhiteSpace(reason) ? null : reason.Trim();
        }
    }

    // The provider's signature put on prescriptions saved with it.
    public class ProviderSignature
    {
        public ProviderSignature(int providerID, string providerName)
        {
            ProviderID = providerID;
            ProviderName = providerName;
        }

        public int ProviderID { get; }
        public string ProviderName { get; }

        /// <summary>
        /// Only the provider ID and a time are written onto the medication. ProviderName stays on
        /// this object and is not copied, and a null medication is ignored.
        /// </summary>
        public void AddRxSignature(PatientMedication medication)
        {
            if (medication == null)
            {
                return;
            }
            medication.SignedProviderID = ProviderID;
            // The stamp is the local clock's time at the moment of this call.
            medication.SignedDate = DateTime.Now;
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    public class SlimPatientFamilyMember
    {
        public int ID { get; set; }
        public int PatientID { get; set; }
        /// <summary>
        /// ReferencedPatientID and RelationshipID are nullable, so a family member row can exist
        /// with no linked patient and no relationship set.
        /// </summary>
        public int? ReferencedPatientID { get; set; }
        public int? RelationshipID { get; set; }
    }
}

namespace MelriRel.DataAccess.Adapter
{
    // A care team member as a drop-down lists it.
    public class SlimCarePlanProvider
    {
        public int ID { get; set; }
        public int MemberType { get; set; }
        public string MemberTypeName { get; set; }
        public string Name { get; set; }
    }
}
