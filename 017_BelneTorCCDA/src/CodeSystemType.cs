/*
 * Defines a fixed set of code systems, each an OID paired with a display name, and lets callers
 * look one up by OID. The file also holds the ClinicalNoteType enum, whose member names key the
 * rows of Cda.NoteTypes.
 */
using System.Collections.Generic;
using System.Linq;

namespace BelneTor.CCDA
{
    public class CodeSystemType
    {
        public static readonly CodeSystemType LOINC = new CodeSystemType("2.16.840.1.113883.6.1", "LOINC");
        public static readonly CodeSystemType SNOMEDCT = new CodeSystemType("2.16.840.1.113883.6.96", "SNOMED CT");
        public static readonly CodeSystemType CPT = new CodeSystemType("2.16.840.1.113883.6.12", "CPT-4");
        public static readonly CodeSystemType ICD9CM = new CodeSystemType("2.16.840.1.113883.6.103", "ICD-9-CM");
        public static readonly CodeSystemType ICD10CM = new CodeSystemType("2.16.840.1.113883.6.90", "ICD-10-CM");
        public static readonly CodeSystemType RxNorm = new CodeSystemType("2.16.840.1.113883.6.88", "RxNorm");
        public static readonly CodeSystemType CVX = new CodeSystemType("2.16.840.1.113883.12.292", "CVX");

        /// <summary>
        /// Lookups search only this list, so any new static instance must also be added here before
        /// GetCodeSystemType can find it by OID.
        /// </summary>
        private static readonly List<CodeSystemType> All = new List<CodeSystemType> { LOINC, SNOMEDCT, CPT, ICD9CM, ICD10CM, RxNorm, CVX };

        /// <summary>
        /// The constructor is private, so outside code cannot make new instances and the seven
        /// static fields are the values it works with.
        /// </summary>
        private CodeSystemType(string oid, string name)
        {
            OID = oid;
            Name = name;
        }

        public string OID { get; private set; }

        public string Name { get; private set; }

        // Null when the OID is not one of the known code systems.
        public static CodeSystemType GetCodeSystemType(string oid)
        {
            // Matching is an exact ordinal string comparison, so an OID with extra whitespace, or
            // a null oid, matches nothing.
            return All.FirstOrDefault(p => p.OID == oid);
        }

        public static string GetName(string oid)
        {
            // Null both for an unknown OID and for null input.
            return GetCodeSystemType(oid)?.Name;
        }
    }

    /// <summary>
    /// Member names must stay equal to the first column of Cda.NoteTypes, because Cda.NoteType
    /// finds rows by ToString().
    /// </summary>
    public enum ClinicalNoteType
    {
        Consultations,
        Progress,
        ExamCustomizable,
        Laboratory,
        Lifestyle,
        TestsCustomizable
    }
}
