// The kinds of C-CDA document the program writes, and the sections a document may hold.
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.DataAccess.Enums
{
    /// <summary>
    /// The numbers are what CCDASchedulerTrigger.CCDAType and vCCDASchedulerTrigger.CCDAType hold
    /// as a plain int, so renumbering a member changes how saved triggers read.
    /// </summary>
    public enum CCDAType { Summary = 0, Referral = 1 }

    /// <summary>
    /// A closed set of sections: the constructor is private, so the eighteen static fields below
    /// are the only instances, each with a fixed ID and display name.
    /// </summary>
    public sealed class CCDASectionType
    {
        /// <summary>
        /// This field must stay above the section fields, because static initializers run in the
        /// order they are written; declared after them, it would still be null when each
        /// constructor calls Add.
        /// </summary>
        private static readonly List<CCDASectionType> s_items = new List<CCDASectionType>();

        public static readonly CCDASectionType Problem = new CCDASectionType(1, "Problems");
        public static readonly CCDASectionType Result = new CCDASectionType(2, "Results");
        public static readonly CCDASectionType EncounterDiagnosis = new CCDASectionType(3, "Encounter Diagnoses");
        public static readonly CCDASectionType Encounter = new CCDASectionType(4, "Encounters");
        public static readonly CCDASectionType VitalSign = new CCDASectionType(5, "Vital Signs");
        public static readonly CCDASectionType SocialHistory = new CCDASectionType(6, "Social History");
        public static readonly CCDASectionType Procedure = new CCDASectionType(7, "Procedures");
        public static readonly CCDASectionType CarePlan = new CCDASectionType(8, "Plan of Treatment");
        public static readonly CCDASectionType Instruction = new CCDASectionType(9, "Instructions");
        public static readonly CCDASectionType Medication = new CCDASectionType(10, "Medications");
        public static readonly CCDASectionType Immunization = new CCDASectionType(11, "Immunizations");
        public static readonly CCDASectionType Allergy = new CCDASectionType(12, "Allergies");
        public static readonly CCDASectionType FunctionalStatus = new CCDASectionType(13, "Functional Status");
        public static readonly CCDASectionType Referral = new CCDASectionType(14, "Reason for Referral");
        public static readonly CCDASectionType AdministeredMedication = new CCDASectionType(15, "Medications Administered");
        public static readonly CCDASectionType FamilyMember = new CCDASectionType(16, "Family History");
        public static readonly CCDASectionType Implantable = new CCDASectionType(17, "Medical Equipment");
        public static readonly CCDASectionType ProgressNote = new CCDASectionType(18, "Progress Notes");

        /// <summary>
        /// Each instance adds itself to s_items as it is built, so Items lists the sections in the
        /// order they are declared, IDs 1 through 18.
        /// </summary>
        private CCDASectionType(int id, string name)
        {
            ID = id;
            Name = name;
            s_items.Add(this);
        }

        public int ID { get; }

        public string Name { get; }

        public static IReadOnlyList<CCDASectionType> Items => s_items;

        /// <summary>
        /// Builds a new list on each call, in declaration order: 1, 2, ... 18.
        /// </summary>
        public static IList<int> GetItemIDs() => s_items.Select(x => x.ID).ToList();
    }
}
