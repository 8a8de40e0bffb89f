/*
 * Defines a struct of numbered command identifiers for the note editor. Each one is built on
 * demand by a static property and holds an ID (1000 plus an offset), a display name and a
 * placeholder. GetItems collects them by reflection, keeping only values with a nonzero ID and a
 * non-null placeholder. GetCommandIDByPlaceHolder matches text against the placeholders with their
 * spaces removed. Equality, hashing, ToString and the explicit integer conversion use only the ID,
 * so two values with the same number are equal even when their names differ.
 */
namespace MelriRel.BussinessManager.PatientNotes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using DevExpress.Utils;

    /// <summary>
    /// <see cref="DevExpress.XtraRichEdit.Commands.CommandId"/>
    /// </summary>
    public struct NoteRichEditCommandID : IConvertToInt<NoteRichEditCommandID>, IEquatable<NoteRichEditCommandID>
    {
        /// <summary>
        /// Every ID below is this base plus an offset, e.g. Vital is 1000 + 2 = 1002.
        /// </summary>
        private const int BASE = 1000;

        /// <summary>
        /// None is never assigned, so it keeps the default struct value: ID 0 with null Name and
        /// PlaceHolder. GetItems drops it on both counts.
        /// </summary>
        public static NoteRichEditCommandID None { get; private set; }
        /// <summary>
        /// Each getter builds a new value on every read. Because equality compares IDs, two reads
        /// of the same property still compare equal.
        /// </summary>
        public static NoteRichEditCommandID History { get { return new NoteRichEditCommandID(BASE+1, "History"); } }

        public static NoteRichEditCommandID Vital { get { return new NoteRichEditCommandID(BASE + 2, "Vital"); } }
        public static NoteRichEditCommandID VitalAll { get { return new NoteRichEditCommandID(BASE + 3, "Vital All"); } }
        public static NoteRichEditCommandID VitalToday { get { return new NoteRichEditCommandID(BASE + 4, "Vital Today"); } }

        /// <summary>
        /// C# has no octal literals, so the leading zeros in offsets such as 005 are plain decimal
        /// and this ID is 1005.
        /// </summary>
        public static NoteRichEditCommandID Medication { get { return new NoteRichEditCommandID(BASE + 005, "Medication"); } }
        /// <summary>
        /// The three-argument form keeps the short Name "Current" apart from the PlaceHolder
        /// "CurrentMedication". Only the placeholder takes part in lookup by text.
        /// </summary>
        public static NoteRichEditCommandID CurrentMedication { get { return new NoteRichEditCommandID(BASE + 136, "Current", "CurrentMedication"); } }
        public static NoteRichEditCommandID CurrentMedicationAll { get { return new NoteRichEditCommandID(BASE + 137, "Current All", "CurrentMedication All"); } }
        public static NoteRichEditCommandID CurrentMedicationToday { get { return new NoteRichEditCommandID(BASE + 138, "Current Today", "CurrentMedication Today"); } }
        public static NoteRichEditCommandID HistoricalMedication { get { return new NoteRichEditCommandID(BASE + 140, "Historical", "HistoricalMedication"); } }
        public static NoteRichEditCommandID HistoricalMedicationAll { get { return new NoteRichEditCommandID(BASE + 141, "Historical All", "HistoricalMedication All"); } }
        public static NoteRichEditCommandID HistoricalMedicationToday { get { return new NoteRichEditCommandID(BASE + 142, "Historical Today", "HistoricalMedication Today"); } }

        public static NoteRichEditCommandID IneffectiveMedication { get { return new NoteRichEditCommandID(BASE + 143, "Ineffective", "IneffectiveMedication"); } }
        public static NoteRichEditCommandID IneffectiveMedicationAll { get { return new NoteRichEditCommandID(BASE + 144, "Ineffective All", "IneffectiveMedication All"); } }
        public static NoteRichEditCommandID IneffectiveMedicationToday { get { return new NoteRichEditCommandID(BASE + 145, "Ineffective Today", "IneffectiveMedication Today"); } }

        public static NoteRichEditCommandID RefillHistoryMedication { get { return new NoteRichEditCommandID(BASE + 146, "RefillHistory", "RefillHistoryMedication"); } }
        public static NoteRichEditCommandID RefillHistoryMedicationAll { get { return new NoteRichEditCommandID(BASE + 147, "RefillHistory All", "RefillHistoryMedication All"); } }
        public static NoteRichEditCommandID RefillHistoryMedicationToday { get { return new NoteRichEditCommandID(BASE + 148, "RefillHistory Today", "RefillHistoryMedication Today"); } }

        /// <summary>
        /// Allergy resumes at 1008, and no property here uses 1006 or 1007, so a new ID must be
        /// checked against every offset in this list.
        /// </summary>
        public static NoteRichEditCommandID Allergy { get { return new NoteRichEditCommandID(BASE + 008, "Allergy"); } }
        public static NoteRichEditCommandID AllergyAll { get { return new NoteRichEditCommandID(BASE + 009, "Allergy All"); } }
        public static NoteRichEditCommandID AllergyToday { get { return new NoteRichEditCommandID(BASE + 010, "Allergy Today"); } }

        public static NoteRichEditCommandID ChiefComplaint { get { return new NoteRichEditCommandID(BASE + 011, "Chief Complaint"); } }
        public static NoteRichEditCommandID ChiefComplaintAll { get { return new NoteRichEditCommandID(BASE + 012, "Chief Complaint All"); } }
        public static NoteRichEditCommandID ChiefComplaintToday { get { return new NoteRichEditCommandID(BASE + 013, "Chief Complaint Today"); } }

        public static NoteRichEditCommandID FamilyHistory { get { return new NoteRichEditCommandID(BASE + 014, "Family History"); } }
        public static NoteRichEditCommandID FamilyHistoryAll { get { return new NoteRichEditCommandID(BASE + 015, "Family History All"); } }
        public static NoteRichEditCommandID FamilyHistoryToday { get { return new NoteRichEditCommandID(BASE + 016, "Family History Today"); } }

        public static NoteRichEditCommandID Order { get { return new NoteRichEditCommandID(BASE + 017, "Order"); } }
        public static NoteRichEditCommandID OrderAll { get { return new NoteRichEditCommandID(BASE + 018, "Order All"); } }
        public static NoteRichEditCommandID OrderToday { get { return new NoteRichEditCommandID(BASE + 019, "Order Today"); } }

        public static NoteRichEditCommandID Problem { get { return new NoteRichEditCommandID(BASE + 020, "Problem"); } }
        public static NoteRichEditCommandID SocialHistory { get { return new NoteRichEditCommandID(BASE + 021, "Social History"); } }

        public static NoteRichEditCommandID TextLabResult { get { return new NoteRichEditCommandID(BASE + 022, "Text Lab Result"); } }
        public static NoteRichEditCommandID TextLabResultAll { get { return new NoteRichEditCommandID(BASE + 023, "Text Lab Result All"); } }
        public static NoteRichEditCommandID TextLabResultToday { get { return new NoteRichEditCommandID(BASE + 024, "Text Lab Result Today"); } }

        public static NoteRichEditCommandID LabResult { get { return new NoteRichEditCommandID(BASE + 025, "Lab Result"); } }
        public static NoteRichEditCommandID LabResultAll { get { return new NoteRichEditCommandID(BASE + 026, "Lab Result All"); } }
        public static NoteRichEditCommandID LabResultToday { get { return new NoteRichEditCommandID(BASE + 027, "Lab Result Today"); } }

        public static NoteRichEditCommandID ClinicalAssessment { get { return new NoteRichEditCommandID(BASE + 028, "Clinical Assessment"); } }
        public static NoteRichEditCommandID ClinicalAssessmentAll { get { return new NoteRichEditCommandID(BASE + 029, "Clinical Assessment All"); } }
        public static NoteRichEditCommandID ClinicalAssessmentToday { get { return new NoteRichEditCommandID(BASE + 030, "Clinical Assessment Today"); } }

        /// <summary>
        /// The DrFirst sub-items reuse names such as "Medication" and "Allergy". Their PlaceHolder
        /// values, like "DrFirst Medication", are what set them apart from Medication (1005) and
        /// Allergy (1008) in lookup by placeholder.
        /// </summary>
        public static NoteRichEditCommandID DrFirst { get { return new NoteRichEditCommandID(BASE + 031, "DrFirst"); } }
        public static NoteRichEditCommandID DrFirstPrescription { get { return new NoteRichEditCommandID(BASE + 032, "Prescription", "DrFirst Prescription"); } }
        public static NoteRichEditCommandID DrFirstMedication { get { return new NoteRichEditCommandID(BASE + 033, "Medication", "DrFirst Medication"); } }
        public static NoteRichEditCommandID DrFirstAllergy { get { return new NoteRichEditCommandID(BASE + 034, "Allergy", "DrFirst Allergy"); } }
        public static NoteRichEditCommandID DrFirstProblem { get { return new NoteRichEditCommandID(BASE + 035, "Problem", "DrFirst Problem"); } }

        public static NoteRichEditCommandID ActiveProblem { get { return new NoteRichEditCommandID(BASE + 036, "Active", "ActiveProblem"); } }
        public static NoteRichEditCommandID ActiveProblemAll { get { return new NoteRichEditCommandID(BASE + 037, "Active All", "ActiveProblem All"); } }
        public static NoteRichEditCommandID ActiveProblemToday { get { return new NoteRichEditCommandID(BASE + 038, "Active Today", "ActiveProblem Today"); } }

        /// <summary>
        /// The placeholder keeps its inner space, but TrimmedPlaceHolder strips it, so lookup
        /// compares against "OtherDiagnosisProblem". Offset 039 is skipped, which puts this item at
        /// 1040.
        /// </summary>
        public static NoteRichEditCommandID OtherDiagnosisProblem { get { return new NoteRichEditCommandID(BASE + 040, "Other Diagnosis", "Other DiagnosisProblem"); } }
        public static NoteRichEditCommandID OtherDiagnosisProblemAll { get { return new NoteRichEditCommandID(BASE + 041, "Other Diagnosis All", "Other DiagnosisProblem All"); } }
        public static NoteRichEditCommandID OtherDiagnosisProblemToday { get { return new NoteRichEditCommandID(BASE + 042, "Other Diagnosis Today", "Other DiagnosisProblem Today"); } }

        public static NoteRichEditCommandID ProcedureProblem { get { return new NoteRichEditCommandID(BASE + 043, "Procedure", "ProcedureProblem"); } }
        public static NoteRichEditCommandID ProcedureProblemAll { get { return new NoteRichEditCommandID(BASE + 044, "Procedure All", "ProcedureProblem All"); } }
        public static NoteRichEditCommandID ProcedureProblemToday { get { return new NoteRichEditCommandID(BASE + 045, "Procedure Today", "ProcedureProblem Today"); } }

        public static NoteRichEditCommandID HospitalizationProblem { get { return new NoteRichEditCommandID(BASE + 046, "Hospitalization", "HospitalizationProblem"); } }
        public static NoteRichEditCommandID HospitalizationProblemAll { get { return new NoteRichEditCommandID(BASE + 047, "Hospitalization All", "HospitalizationProblem All"); } }
        public static NoteRichEditCommandID HospitalizationProblemToday { get { return new NoteRichEditCommandID(BASE + 048, "Hospitalization Today", "HospitalizationProblem Today"); } }

        public static NoteRichEditCommandID ResolvedProblem { get { return new NoteRichEditCommandID(BASE + 049, "Resolved", "ResolvedProblem"); } }
        public static NoteRichEditCommandID ResolvedProblemAll { get { return new NoteRichEditCommandID(BASE + 050, "Resolved All", "ResolvedProblem All"); } }
        public static NoteRichEditCommandID ResolvedProblemToday { get { return new NoteRichEditCommandID(BASE + 051, "Resolved Today", "ResolvedProblem Today"); } }

        public static NoteRichEditCommandID RisksProblem { get { return new NoteRichEditCommandID(BASE + 052, "Risks", "RisksProblem"); } }
        public static NoteRichEditCommandID RisksProblemAll { get { return new NoteRichEditCommandID(BASE + 053, "Risks All", "RisksProblem All"); } }
        public static NoteRichEditCommandID RisksProblemToday { get { return new NoteRichEditCommandID(BASE + 054, "Risks Today", "RisksProblem Today"); } }

        public static NoteRichEditCommandID Diet { get { return new NoteRichEditCommandID(BASE + 055, "Diet"); } }
        public static NoteRichEditCommandID DietAll { get { return new NoteRichEditCommandID(BASE + 056, "Diet All"); } }
        public static NoteRichEditCommandID DietToday { get { return new NoteRichEditCommandID(BASE + 057, "Diet Today"); } }

        public static NoteRichEditCommandID DrugUse { get { return new NoteRichEditCommandID(BASE + 058, "Drug Use"); } }
        public static NoteRichEditCommandID DrugUseAll { get { return new NoteRichEditCommandID(BASE + 059, "Drug Use All"); } }
        public static NoteRichEditCommandID DrugUseToday { get { return new NoteRichEditCommandID(BASE + 060, "Drug Use Today"); } }

        public static NoteRichEditCommandID AlcoholUse { get { return new NoteRichEditCommandID(BASE + 061, "Alcohol Use"); } }
        public static NoteRichEditCommandID AlcoholUseAll { get { return new NoteRichEditCommandID(BASE + 062, "Alcohol Use All"); } }
        public static NoteRichEditCommandID AlcoholUseToday { get { return new NoteRichEditCommandID(BASE + 063, "Alcohol Use Today"); } }

        public static NoteRichEditCommandID TobaccoUse { get { return new NoteRichEditCommandID(BASE + 064, "Tobacco Use"); } }
        public static NoteRichEditCommandID TobaccoUseAll { get { return new NoteRichEditCommandID(BASE + 065, "Tobacco Use All"); } }
        public static NoteRichEditCommandID TobaccoUseToday { get { return new NoteRichEditCommandID(BASE + 066, "Tobacco Use Today"); } }

        public static NoteRichEditCommandID Exercise { get { return new NoteRichEditCommandID(BASE + 067, "Exercise"); } }
        public static NoteRichEditCommandID ExerciseAll { get { return new NoteRichEditCommandID(BASE + 068, "Exercise All"); } }
        public static NoteRichEditCommandID ExerciseToday { get { return new NoteRichEditCommandID(BASE + 069, "Exercise Today"); } }

        /// <summary>
        /// The text here is "Past Medical History", so lookup matches "PastMedicalHistory", not the
        /// property name.
        /// </summary>
        public static NoteRichEditCommandID PastMedicationHistory { get { return new NoteRichEditCommandID(BASE + 070, "Past Medical History"); } }

        public static NoteRichEditCommandID PastIllness { get { return new NoteRichEditCommandID(BASE + 071, "Past Illness"); } }
        public static NoteRichEditCommandID PastIllnessAll { get { return new NoteRichEditCommandID(BASE + 072, "Past Illness All"); } }
        public static NoteRichEditCommandID PastIllnessToday { get { return new NoteRichEditCommandID(BASE + 073, "Past Illness Today"); } }

        public static NoteRichEditCommandID PastSurgery { get { return new NoteRichEditCommandID(BASE + 074, "Past Surgery"); } }
        public static NoteRichEditCommandID PastSurgeryAll { get { return new NoteRichEditCommandID(BASE + 075, "Past Surgery All"); } }
        public static NoteRichEditCommandID PastSurgeryToday { get { return new NoteRichEditCommandID(BASE + 076, "Past Surgery Today"); } }

        /// <summary>
        /// IDs jump to 1100 here; no property uses offsets 077 through 099.
        /// </summary>
        public static NoteRichEditCommandID HistoryPlaceHolder { get { return new NoteRichEditCommandID(BASE + 100, "History Placeholder"); } }
        public static NoteRichEditCommandID HistoryPlaceHolderAuto { get { return new NoteRichEditCommandID(BASE + 101, "History Placeholder Auto"); } }

        public static NoteRichEditCommandID Immunization { get { return new NoteRichEditCommandID(BASE + 102, "Immunization"); } }
        /// <summary>
        /// This item uses the two-argument form, so its placeholder is just "Current".
        /// GetCommandIDByPlaceHolder("Current") therefore returns this item and not
        /// CurrentMedication, whose placeholder is "CurrentMedication".
        /// </summary>
        public static NoteRichEditCommandID CurrentImmunization { get { return new NoteRichEditCommandID(BASE + 103, "Current"); } }
        public static NoteRichEditCommandID CurrentImmunizationAll { get { return new NoteRichEditCommandID(BASE + 104, "CurrentImmunization All"); } }
        public static NoteRichEditCommandID CurrentImmunizationToday { get { return new NoteRichEditCommandID(BASE + 105, "CurrentImmunization Today"); } }
        public static NoteRichEditCommandID HistoricalImmunization { get { return new NoteRichEditCommandID(BASE + 106, "Historical"); } }
        public static NoteRichEditCommandID HistoricalImmunizationAll { get { return new NoteRichEditCommandID(BASE + 107, "HistoricalImmunization All"); } }
        public static NoteRichEditCommandID HistoricalImmunizationToday { get { return new NoteRichEditCommandID(BASE + 108, "HistoricalImmunization Today"); } }

        /// <summary>
        /// Removing spaces leaves the hyphen in place, so the trimmed placeholder stays
        /// "Tele-Health" and a lookup of "TeleHealth" finds nothing.
        /// </summary>
        public static NoteRichEditCommandID TeleHealth { get { return new NoteRichEditCommandID(BASE + 109, "Tele-Health", "Tele-Health"); } }
        public static NoteRichEditCommandID TeleHealthAll { get { return new NoteRichEditCommandID(BASE + 110, "Tele-Health All", "Tele-Health All"); } }
        public static NoteRichEditCommandID TeleHealthToday { get { return new NoteRichEditCommandID(BASE + 111, "Tele-Health Today", "Tele-Health Today"); } }

        public static NoteRichEditCommandID CarePlan { get { return new NoteRichEditCommandID(BASE + 112, "Care Plan", "Care Plan"); } }
        public static NoteRichEditCommandID CarePlanAll { get { return new NoteRichEditCommandID(BASE + 113, "Care Plan All", "Care Plan All"); } }
        public static NoteRichEditCommandID CarePlanToday { get { return new NoteRichEditCommandID(BASE + 114, "Care Plan Today", "Care Plan Today"); } }

        public static NoteRichEditCommandID CarePlanProvider { get { return new NoteRichEditCommandID(BASE + 115, "Care Plan Provider", "Care Plan Provider"); } }
        public static NoteRichEditCommandID CarePlanProviderAll { get { return new NoteRichEditCommandID(BASE + 116, "Care Plan Provider All", "Care Plan Provider All"); } }
        public static NoteRichEditCommandID CarePlanProviderToday { get { return new NoteRichEditCommandID(BASE + 117, "Care Plan Provider Today"); } }

        /// <summary>
        /// The placeholder reads "Care Plan Instruction", so lookup of "CarePlanInstruction"
        /// returns this item even though the property is named PatientInstruction.
        /// </summary>
        public static NoteRichEditCommandID PatientInstruction { get { return new NoteRichEditCommandID(BASE + 118, "Care Plan Instruction", "Care Plan Instruction"); } }
        public static NoteRichEditCommandID PatientInstructionAll { get { return new NoteRichEditCommandID(BASE + 119, "Care Plan Instruction All", "Care Plan Instruction All"); } }
        public static NoteRichEditCommandID PatientInstructionToday { get { return new NoteRichEditCommandID(BASE + 120, "Care Plan Instruction Today", "Care Plan Instruction Today"); } }

        public static NoteRichEditCommandID PatientEducation { get { return new NoteRichEditCommandID(BASE + 121, "Care Plan Education"); } }
        public static NoteRichEditCommandID PatientEducationAll { get { return new NoteRichEditCommandID(BASE + 122, "Care Plan Education All"); } }
        public static NoteRichEditCommandID PatientEducationToday { get { return new NoteRichEditCommandID(BASE + 123, "Care Plan Education Today"); } }

        public static NoteRichEditCommandID Referrals { get { return new NoteRichEditCommandID(BASE + 124, "Care Plan Referral"); } }
        public static NoteRichEditCommandID ReferralsAll { get { return new NoteRichEditCommandID(BASE + 125, "Care Plan Referral All"); } }
        public static NoteRichEditCommandID ReferralsToday { get { return new NoteRichEditCommandID(BASE + 126, "Care Plan Referral Today"); } }

        /// <summary>
        /// Reads every public static property of this struct and calls its getter. Any public
        /// static property added to the struct must therefore be of this type, or the cast throws.
        /// Values with ID 0 or a null placeholder are dropped. Reflection does not promise any
        /// property order, so the list order should not be relied on. Each call repeats the
        /// reflection and builds fresh values.
        /// </summary>
        public static IList<NoteRichEditCommandID> GetItems()
        {
            return typeof(NoteRichEditCommandID)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Select(x => (NoteRichEditCommandID)x.GetValue(null))
                .Where(x => x.ID != default(int) && x.PlaceHolder != null).ToList();
        }

        /// <summary>
        /// Compares each item's space-stripped placeholder with the input trimmed only at its ends,
        /// ignoring case under the current culture. Inner spaces in the input are kept, so
        /// "vitalall" matches Vital All (1003) but "Vital All" does not. A null input gives a null
        /// argument to Equals, which returns false. When nothing matches, the default value with ID
        /// 0 is returned.
        /// </summary>
        public static NoteRichEditCommandID GetCommandIDByPlaceHolder(string placeHolder)
        {
            return GetItems().
                FirstOrDefault(x => x.TrimmedPlaceHolder.Equals(placeHolder?.Trim(), 
                                                                   System.StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// The ID is the only field used for equality, hashing, ToString and integer conversion.
        /// </summary>
        public int ID { get; }

        /// <summary>
        /// Display names can repeat across items, e.g. "Medication" is the name of both 1005 and
        /// 1033.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Returns the placeholder, not Name; for CurrentMedication it is "CurrentMedication"
        /// rather than "Current".
        /// </summary>
        public string HistoryBarItemCaption => PlaceHolder;

        public string PlaceHolder { get; }

        /// <summary>
        /// Removes every space, not just those at the ends: "Chief Complaint All" becomes
        /// "ChiefComplaintAll". A null placeholder stays null.
        /// </summary>
        public string TrimmedPlaceHolder => PlaceHolder?.Replace(" ", string.Empty);

        /// <summary>
        /// The name doubles as the placeholder when none is given separately.
        /// </summary>
        private NoteRichEditCommandID(int value, string name)
        {
            this.ID = value;
            this.Name = name;
            this.PlaceHolder = name;
        }

        /// <summary>
        /// Chains to the two-argument form first, then replaces the placeholder copied from the
        /// name.
        /// </summary>
        private NoteRichEditCommandID(int value, string name, string placeHolder) : this(value, name)
        {
            this.PlaceHolder = placeHolder;
        }

        /// <summary>
        /// Names and placeholders play no part in the comparison; only IDs count.
        /// </summary>
        public static bool operator ==(NoteRichEditCommandID id1, NoteRichEditCommandID id2)
        {
            return id1.ID == id2.ID;
        }

        public static bool operator !=(NoteRichEditCommandID id1, NoteRichEditCommandID id2)
        {
            return id1.ID != id2.ID;
        }

        /// <summary>
        /// Any object that is not this struct, including null, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is NoteRichEditCommandID)
                return ID == ((NoteRichEditCommandID)obj).ID;
            return false;
        }

        /// <summary>
        /// Hashing the ID alone matches the ID-only equality, so equal values land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Produces the number, e.g. "1002" for Vital, not the name.
        /// </summary>
        public override string ToString()
        {
            return ID.ToString();
        }

        int IConvertToInt<NoteRichEditCommandID>.ToInt()
        {
            return ID;
        }

        /// <summary>
        /// Returns the listed item with this ID, or otherwise a new value with an empty name and
        /// placeholder. Such a value never appears in GetItems, so lookup by placeholder never
        /// finds it. For example, 1002 gives Vital with its names, while 1006 gives an unnamed
        /// value. The struct instance the call is made on plays no part in the result.
        /// </summary>
        NoteRichEditCommandID IConvertToInt<NoteRichEditCommandID>.FromInt(int value)
        {
            var items = GetItems();
            if (items.Any(x => x.ID == value))
                return items.FirstOrDefault(x => x.ID == value);
            return new NoteRichEditCommandID(value, string.Empty);
        }

        /// <summary>
        /// Typed counterpart of Equals(object) and ==, with the same ID-only rule.
        /// </summary>
        public bool Equals(NoteRichEditCommandID other)
        {
            return this.ID == other.ID;
        }
    }
}
