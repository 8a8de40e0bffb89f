// Groups of the fixed fields (note macros, HL7 mapping, Lytec sync); IDs are stored in the database.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.DataAccess.FieldIDs
{
    /// <summary>
    /// There is no Equals override, so groups compare by reference. The static fields below are the
    /// only intended instances, and FieldCatalog deduplicates against them by reference.
    /// </summary>
    public class FieldGroupID
    {
        /// <summary>
        /// Built on the first read of AllFieldGroupIDs and then kept for the process. There is no
        /// lock, so two simultaneous first reads may each scan, and the later assignment is the one
        /// stored.
        /// </summary>
        private static IList<FieldGroupID> _all;

        /// <summary>
        /// A null parent makes a top-level group. For example, CCHPI is built with CC as its parent
        /// and shows as "HPI".
        /// </summary>
        public FieldGroupID(int id, string name, FieldGroupID parent = null)
        {
            ID = id;
            Name = name;
            Parent = parent;
        }

        public int ID { get; }

        public string Name { get; }

        public FieldGroupID Parent { get; }

        public override string ToString() => Name;

        /// <summary>
        /// Casting a null group throws NullReferenceException, because the operator reads group.ID
        /// directly.
        /// </summary>
        public static explicit operator int(FieldGroupID group) => group.ID;

        // Every group declared as a public static field of a class of this namespace.
        public static IList<FieldGroupID> AllFieldGroupIDs
        {
            // The reflection scan runs once. It includes WelnenixFieldGroupID.Schedule and
            // Provider. LytecFieldGroupID.Schedule is the same instance as
            // WelnenixFieldGroupID.Schedule, so it appears only once. Demographic_Practice is
            // excluded because its declared type is a list, not FieldGroupID.
            get { return _all ?? (_all = FieldCatalog.Collect<FieldGroupID>().AsReadOnly()); }
        }

        public static readonly FieldGroupID Demographic = new FieldGroupID(1, "Demographic");
        public static readonly FieldGroupID Practice = new FieldGroupID(2, "Practice");
        public static readonly FieldGroupID CC = new FieldGroupID(3, "Chief Complaint");
        /// <summary>
        /// Static fields initialise in textual order, so a parent must be declared above its
        /// children. CC on the line above already exists when CCHPI passes it in.
        /// </summary>
        public static readonly FieldGroupID CCHPI = new FieldGroupID(4, "HPI", CC);
        public static readonly FieldGroupID ChiefComplainReview = new FieldGroupID(5, "Review of Systems", CC);
        public static readonly FieldGroupID Problem = new FieldGroupID(6, "Problem");
        public static readonly FieldGroupID PatientMedication = new FieldGroupID(7, "Medication");
        public static readonly FieldGroupID PatientAllergy = new FieldGroupID(8, "Allergy");
        public static readonly FieldGroupID PatientImmunization = new FieldGroupID(9, "Immunization");
        public static readonly FieldGroupID LabResult = new FieldGroupID(10, "Lab Result");
        public static readonly FieldGroupID TextLab = new FieldGroupID(11, "Text Lab Result");
        public static readonly FieldGroupID Vital = new FieldGroupID(12, "Vital");
        public static readonly FieldGroupID Order = new FieldGroupID(13, "Order");
        public static readonly FieldGroupID OrderCustomField = new FieldGroupID(14, "Order Custom Field", Order);
        public static readonly FieldGroupID FamilyHistory = new FieldGroupID(15, "Family History");
        public static readonly FieldGroupID FamilyHistoryCondition = new FieldGroupID(16, "Family History Condition", FamilyHistory);
        public static readonly FieldGroupID PastIllness = new FieldGroupID(17, "Past Illness");
        public static readonly FieldGroupID PastSurgery = new FieldGroupID(18, "Past Surgery");
        public static readonly FieldGroupID SocialHistory = new FieldGroupID(19, "Social History");
        public static readonly FieldGroupID Smoking = new FieldGroupID(20, "Smoking");
        public static readonly FieldGroupID AlcoholUse = new FieldGroupID(21, "Alcohol Use");
        public static readonly FieldGroupID DrugUse = new FieldGroupID(22, "Drug Use");
        public static readonly FieldGroupID Diet = new FieldGroupID(23, "Diet");
        public static readonly FieldGroupID Exercise = new FieldGroupID(24, "Exercise");
        public static readonly FieldGroupID ClinicalEncounter = new FieldGroupID(25, "Clinical Encounter");
        public static readonly FieldGroupID ClinicalAssessment = new FieldGroupID(26, "Clinical Assessment");
        public static readonly FieldGroupID CarePlan = new FieldGroupID(27, "Care Plan");
        public static readonly FieldGroupID CarePlanGoal = new FieldGroupID(28, "Care Plan Goal", CarePlan);
        public static readonly FieldGroupID CarePlanHealthConcern = new FieldGroupID(29, "Care Plan Health Concern", CarePlan);
        public static readonly FieldGroupID CarePlanTreatment = new FieldGroupID(30, "Care Plan Treatment", CarePlan);
        /// <summary>
        /// Although the name starts with "Care Plan", this group has no parent, unlike Goal, Health
        /// Concern and Treatment above.
        /// </summary>
        public static readonly FieldGroupID CarePlanReferral = new FieldGroupID(31, "Care Plan Referral");
        public static readonly FieldGroupID CarePlanProvider = new FieldGroupID(32, "Care Plan Provider");
        public static readonly FieldGroupID CarePlanInstruction = new FieldGroupID(33, "Care Plan Instruction");
        public static readonly FieldGroupID TeleHealth = new FieldGroupID(34, "TeleHealth");
        public static readonly FieldGroupID Amendment = new FieldGroupID(35, "Amendment");
        public static readonly FieldGroupID NextPendingSchedule = new FieldGroupID(36, "Next Pending Schedule");
        public static readonly FieldGroupID SuperBill = new FieldGroupID(37, "SuperBill");
        public static readonly FieldGroupID SuperBillDiagnosisCode = new FieldGroupID(38, "SuperBill Diagnosis Code", SuperBill);
        public static readonly FieldGroupID SuperBillProcedureCode = new FieldGroupID(39, "SuperBill Procedure Code", SuperBill);
        public static readonly FieldGroupID EmbededSystem = new FieldGroupID(40, "System");

        // The groups a field outside every scope of a note may come from.
        public static readonly IList<FieldGroupID> Demographic_Practice = new List<FieldGroupID> { Demographic, Practice }.AsReadOnly();
    }

    // Groups that only the HL7 interface maps.
    public static class WelnenixFieldGroupID
    {
        /// <summary>
        /// IDs 101 and 102 sit above the 1–40 range used by FieldGroupID's own groups.
        /// </summary>
        public static readonly FieldGroupID Schedule = new FieldGroupID(101, "Schedule");
        public static readonly FieldGroupID Provider = new FieldGroupID(102, "Provider");
    }

    // Groups that only the Lytec synchronisation maps; a Lytec schedule is the HL7 schedule group.
    public static class LytecFieldGroupID
    {
        /// <summary>
        /// This is the same object, not a copy. Reference comparisons with
        /// WelnenixFieldGroupID.Schedule therefore succeed, and Collect lists it once.
        /// </summary>
        public static readonly FieldGroupID Schedule = WelnenixFieldGroupID.Schedule;
    }

    // Collects the static FieldGroupID/FieldID instances declared in this namespace, each once.
    internal static class FieldCatalog
    {
        /// <summary>
        /// The scan covers every type in this assembly whose namespace equals this one exactly, so
        /// sub-namespaces are excluded. It reads each public static field whose declared type is T
        /// or derives from it and keeps each instance at its first appearance. The resulting order
        /// follows GetTypes and GetFields, which reflection does not promise to keep stable.
        /// </summary>
        internal static List<T> Collect<T>() where T : class
        {
            var result = new List<T>();
            foreach (Type type in typeof(FieldCatalog).Assembly.GetTypes().Where(t => t.Namespace == typeof(FieldCatalog).Namespace))
            {
                // The filter tests the field's declared type, not its value. With T as FieldID,
                // fields typed PatientFieldID or NestedFieldID qualify, but a field typed object
                // holding a FieldID is skipped.
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(f => typeof(T).IsAssignableFrom(f.FieldType)))
                {
                    // GetValue(null) runs the declaring type's static initialiser if it has not
                    // run yet. Null values fail the pattern and are skipped. Contains compares by
                    // reference here, so two distinct instances sharing an ID would both be kept.
                    if (field.GetValue(null) is T value && !result.Contains(value))
                    {
                        result.Add(value);
                    }
                }
            }
            // Returns an empty list, not null, when no field matches.
            return result;
        }
    }
}
