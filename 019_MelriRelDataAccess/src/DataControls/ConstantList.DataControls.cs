// The fixed lists the client's lookups offer (demographics, social history, clinical, order, billing, practice setup).
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;
using WinApp.Objects;

namespace MelriRel.DataAccess
{
    public static partial class ConstantList
    {
        /// <summary>
        /// Numbers the names from 1 in the order given, since Select's index starts at 0;
        /// AgeRangeFormatTypes thus yields Years=1, Months=2, Weeks=3, Days=4, so reordering or
        /// inserting a name shifts the IDs of every later entry.
        /// </summary>
        private static List<IDName> Numbered(params string[] names) { return names.Select((n, i) => new IDName(i + 1, n)).ToList(); }
        /// <summary>
        /// Takes each enum member's underlying value as the ID and its name as the Name, in the
        /// order Enum.GetValues returns; a type that is not an enum makes GetValues throw, and a
        /// value outside the int range makes Convert.ToInt32 throw OverflowException.
        /// </summary>
        private static List<IDName> FromEnum<T>() where T : struct { return Enum.GetValues(typeof(T)).Cast<object>().Select(v => new IDName(Convert.ToInt32(v), v.ToString())).ToList(); }

        /// <summary>
        /// Each property builds a new list on every read, so a caller may change its copy without
        /// affecting later reads.
        /// </summary>
        public static List<IDName> AgeRangeFormatTypes => Numbered("Years", "Months", "Weeks", "Days");
        public static List<IDName> AllergySeverities => Numbered("Mild", "Moderate", "Severe", "Fatal");
        /// <summary>
        /// IDs follow the AmendmentStatus values, not positions in the list.
        /// </summary>
        public static List<IDName> AmendmentStatus => FromEnum<AmendmentStatus>();
        public static List<IDName> ClinicalAssessmentTypes => Numbered("Physical Exam", "Cognitive", "Functional", "Functional Status");
        /// <summary>
        /// IDs here are the CMS measure numbers, not positions: CMS165 has ID 165.
        /// </summary>
        public static List<IDName> CQMTypes => new List<IDName>
        {
            new IDName(2, "CMS2 Preventive Care and Screening: Screening for Depression"), new IDName(50, "CMS50 Closing the Referral Loop"),
            new IDName(68, "CMS68 Documentation of Current Medications"), new IDName(69, "CMS69 Body Mass Index Screening"),
            new IDName(122, "CMS122 Diabetes: Hemoglobin A1c Poor Control"), new IDName(138, "CMS138 Tobacco Use: Screening and Cessation"),
            new IDName(165, "CMS165 Controlling High Blood Pressure")
        };
        public static List<IDName> CarePlanReferalStatuses => Numbered("Pending", "Sent", "Received", "Completed", "Cancelled");
        public static List<IDName> EmploymentStatuses => WinApp.DataHelpers.EnumHelper.GetMembers(typeof(EmploymentStatuses));
        public static List<IDName> FamilyMemberStatuses => Numbered("Alive", "Deceased", "Unknown");
        public static List<IDName> OrderPriorityList => Numbered("Routine", "Urgent", "ASAP", "STAT");
        public static List<IDName> OrderStatusList => Numbered("Ordered", "In Progress", "Completed", "Cancelled");
        public static List<IDName> PracticeCategories => Numbered("Solo Practice", "Group Practice", "Clinic", "Hospital");
        public static List<IDName> PracticeTypes => Numbered("Family Medicine", "Internal Medicine", "Pediatrics", "Obstetrics and Gynecology", "Cardiology", "Dermatology", "Other");
        /// <summary>
        /// Each qualifier carries a one-letter code besides its ID and name: Initial A, Subsequent
        /// D, Sequela S.
        /// </summary>
        public static List<IDNameCode> PreviousQualifierTypes => new List<IDNameCode> { new IDNameCode(1, "Initial", "A"), new IDNameCode(2, "Subsequent", "D"), new IDNameCode(3, "Sequela", "S") };
        public static List<IDName> PrintOptions => Numbered("Print", "Preview", "Export to PDF");
        /// <summary>
        /// Written out by hand, yet gives the same IDs Numbered would.
        /// </summary>
        public static List<IDName> SexWithUnknown => new List<IDName> { new IDName(1, "Male"), new IDName(2, "Female"), new IDName(3, "Unknown") };
        public static List<IDName> VFCFundingSource => Numbered("Federal funds", "State funds", "Private funds", "Military funds", "Other");
        /// <summary>
        /// These are bare unit names with no IDs, so callers keep the text itself.
        /// </summary>
        public static List<string> SuperBillFollowupUnits => new List<string> { "Days", "Weeks", "Months", "Years" };
        /// <summary>
        /// Enumerable.Range(0, 13) yields 0 through 12, so the array holds 14 items: the strings
        /// "0" to "12" and then "PRN", boxed as objects.
        /// </summary>
        public static object[] MedicationRefills => Enumerable.Range(0, 13).Select(i => (object)i.ToString()).Concat(new object[] { "PRN" }).ToArray();

        // HL7 family member codes.
        public static List<IDNameCode> FamilyRelationshipsInCode => new[]
        {
            ("FTH", "Father"), ("MTH", "Mother"), ("BRO", "Brother"), ("SIS", "Sister"), ("SON", "Son"), ("DAU", "Daughter"),
            ("GRFTH", "Grandfather"), ("GRMTH", "Grandmother"), ("UNCLE", "Uncle"), ("AUNT", "Aunt"), ("COUSN", "Cousin"), ("FAMMEMB", "Other family member")
        }.Select((x, i) => new IDNameCode { ID = i + 1, Code = x.Item1, Name = x.Item2 }).ToList();

        // SNOMED CT smoking statuses.
        public static List<IDNameCode> SmokingStatusTypes => new[]
        {
            ("449868002", "Current every day smoker"), ("428041000124106", "Current some day smoker"), ("8517006", "Former smoker"),
            ("266919005", "Never smoker"), ("77176002", "Smoker, current status unknown"), ("266927001", "Unknown if ever smoked"),
            ("428071000124103", "Heavy tobacco smoker"), ("428061000124105", "Light tobacco smoker")
        }.Select((x, i) => new IDNameCode { ID = i + 1, Code = x.Item1, Name = x.Item2 }).ToList();

        // The words a duration may be typed with, per unit.
        public static IList<string> YearAbbreviation => new[] { "y", "yr", "yrs", "year", "years" };
        /// <summary>
        /// Month takes "mo" or longer; a bare "m" belongs to MinuteAbbreviation below.
        /// </summary>
        public static IList<string> MonthAbbreviation => new[] { "mo", "mos", "mon", "month", "months" };
        public static IList<string> WeekAbbreviation => new[] { "w", "wk", "wks", "week", "weeks" };
        public static IList<string> DayAbbreviation => new[] { "d", "dy", "day", "days" };
        public static IList<string> HourAbbreviation => new[] { "h", "hr", "hrs", "hour", "hours" };
        /// <summary>
        /// Each list is an array behind IList, so Add or Remove on it throws NotSupportedException.
        /// </summary>
        public static IList<string> MinuteAbbreviation => new[] { "m", "min", "mins", "minute", "minutes" };
    }
}
