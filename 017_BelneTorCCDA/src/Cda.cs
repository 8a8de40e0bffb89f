/*
 * Gathers the constants that the CDA writer and the parsers share: XML namespaces, OIDs for value
 * sets and identifier roots, document and section template ids, and section LOINC codes. It also
 * holds a table that maps each ClinicalNoteType to a LOINC code and a display name. Callers read
 * these as plain strings, and NoteType is the one lookup, turning an enum value into its table
 * row.
 */
using System.Linq;
using System.Xml.Linq;

namespace BelneTor.CCDA
{
    // Names, OIDs and template ids shared by the writer and the parser.
    internal static class Cda
    {
        public static readonly XNamespace V3 = "urn:hl7-org:v3";
        public static readonly XNamespace Sdtc = "urn:hl7-org:sdtc";
        public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// Root namespace of ASTM CCR documents; the CCR reader in CCDAParser qualifies every
        /// element name with it.
        /// </summary>
        public static readonly XNamespace Ccr = "urn:astm-org:CCR";

        public const string LocalRoot = "2.16.840.1.113883.19.5";
        public const string ActCode = "2.16.840.1.113883.5.4";
        public const string Ucum = "2.16.840.1.113883.6.8";
        public const string NciRoute = "2.16.840.1.113883.3.26.1.1";
        public const string RoleCode = "2.16.840.1.113883.5.111";
        public const string Gender = "2.16.840.1.113883.5.1";
        public const string Marital = "2.16.840.1.113883.5.2";
        public const string Race = "2.16.840.1.113883.6.238";
        public const string Udi = "2.16.840.1.113883.3.3719";

        public const string UsRealmHeader = "2.16.840.1.113883.10.20.22.1.1";
        public const string CcdDocument = "2.16.840.1.113883.10.20.22.1.2";
        public const string ReferralDocument = "2.16.840.1.113883.10.20.22.1.14";
        public const string C32Document = "2.16.840.1.113883.3.88.11.32.1";
        public const string Ccd1Document = "2.16.840.1.113883.10.20.1";
        public const string NotesSection = "2.16.840.1.113883.10.20.22.2.65";

        // Section LOINC codes; CDA documents (C-CDA and C32 alike) are read by these.
        public const string Allergies = "48765-2";
        public const string Medications = "10160-0";
        public const string AdministeredMedications = "29549-3";
        public const string Problems = "11450-4";
        public const string Procedures = "47519-4";
        public const string Results = "30954-2";
        public const string VitalSigns = "8716-3";
        public const string SocialHistory = "29762-2";
        public const string Immunizations = "11369-6";
        public const string Encounters = "46240-8";
        public const string PlanOfTreatment = "18776-5";
        public const string Goals = "61146-7";
        public const string HealthConcerns = "75310-3";
        public const string Assessment = "51848-0";
        public const string FunctionalStatus = "47420-5";
        public const string FamilyHistory = "10157-6";
        public const string MedicalEquipment = "46264-8";
        public const string ReasonForReferral = "42349-1";
        public const string Instructions = "69730-0";
        public const string ChiefComplaint = "10154-3";
        public const string DischargeInstructions = "8653-8";

        /// <summary>
        /// Each row is {ClinicalNoteType member name, LOINC code, display name}. Column 0 is
        /// written with nameof, so renaming an enum member updates its row too.
        /// </summary>
        public static readonly string[][] NoteTypes =
        {
            new[] { nameof(ClinicalNoteType.Consultations), "11488-4", "Consult note" },
            new[] { nameof(ClinicalNoteType.Progress), "28570-0", "Procedure note" },
            new[] { nameof(ClinicalNoteType.ExamCustomizable), "11506-3", "Progress note" },
            new[] { nameof(ClinicalNoteType.Laboratory), "11502-2", "Laboratory report" },
            new[] { nameof(ClinicalNoteType.Lifestyle), "34117-2", "History and physical note" },
            new[] { nameof(ClinicalNoteType.TestsCustomizable), "18748-4", "Diagnostic imaging study" },
        };

        /// <summary>
        /// Finds the row whose first column equals the enum name. First throws
        /// InvalidOperationException when no row matches. This happens for any value cast from an
        /// int outside the six defined members, because ToString then gives a number.
        /// </summary>
        public static string[] NoteType(ClinicalNoteType type)
        {
            return NoteTypes.First(p => p[0] == type.ToString());
        }
    }
}
