/*
 * Fixed lookup values kept in code: an employment-status enum and three lists that map an ID or
 * code to a name. LabReportStatusEntity builds a new list of IDName pairs on every read.
 * InsuranceCompanyType and ImmunizationHistoricalSubStatus build their lists once and expose them
 * read-only, and their private constructors keep the listed items as the only instances.
 */
using System.Collections.Generic;
using System.ComponentModel;
using WinApp.Objects;

namespace MelriRel.DataAccess.Enums
{
    // A patient's employment status (stored by ID).
    public enum EmploymentStatuses
    {
        [Description("Employed")] Employed = 1,
        [Description("Full-time student")] FullTimeStudent = 2,
        [Description("Part-time student")] PartTimeStudent = 3,
        [Description("Retired")] Retired = 4,
        [Description("Self-employed")] SelfEmployed = 5,
        [Description("Unemployed")] Unemployed = 6,
        [Description("Unknown")] Unknown = 7
    }
}

namespace MelriRel.DataAccess
{
    // The statuses of a lab report (HL7 result status).
    public static class LabReportStatusEntity
    {
        /// <summary>
        /// The =&gt; body runs on each access, so every caller gets a new list it can change on its
        /// own, and two reads never return the same object.
        /// </summary>
        public static IList<IDName> IDNames => new List<IDName>
        {
            new IDName(1, "Final"), new IDName(2, "Preliminary"), new IDName(3, "Corrected"), new IDName(4, "Pending"), new IDName(5, "Cancelled")
        };
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // Kinds of insurance company (payer type).
    public class InsuranceCompanyType
    {
        /// <summary>
        /// AsReadOnly wraps the list, so Add or Remove through Items throws NotSupportedException.
        /// Because the constructor is private, two items are the same reference exactly when their
        /// IDs are equal.
        /// </summary>
        public static readonly IList<InsuranceCompanyType> Items = new List<InsuranceCompanyType>
        {
            new InsuranceCompanyType(1, "Commercial"), new InsuranceCompanyType(2, "Medicare"), new InsuranceCompanyType(3, "Medicaid"),
            new InsuranceCompanyType(4, "Workers' Compensation"), new InsuranceCompanyType(5, "Tricare"), new InsuranceCompanyType(6, "Self Pay"), new InsuranceCompanyType(7, "Other")
        }.AsReadOnly();

        private InsuranceCompanyType(int id, string name) { ID = id; Name = name; }

        public int ID { get; }
        public string Name { get; }
    }

    // The source of a historical immunization record (CDC NIP001 codes).
    public class ImmunizationHistoricalSubStatus
    {
        /// <summary>
        /// Codes are two-digit strings, so a lookup by "1" finds nothing; only "01" matches the
        /// first entry.
        /// </summary>
        public static readonly IList<ImmunizationHistoricalSubStatus> Items = new List<ImmunizationHistoricalSubStatus>
        {
            new ImmunizationHistoricalSubStatus("01", "Historical information - source unspecified"), new ImmunizationHistoricalSubStatus("02", "From other provider"),
            new ImmunizationHistoricalSubStatus("03", "From parent's written record"), new ImmunizationHistoricalSubStatus("04", "From parent's recall"),
            new ImmunizationHistoricalSubStatus("05", "From other registry"), new ImmunizationHistoricalSubStatus("06", "From birth certificate"),
            new ImmunizationHistoricalSubStatus("07", "From school record"), new ImmunizationHistoricalSubStatus("08", "From public agency")
        }.AsReadOnly();

        private ImmunizationHistoricalSubStatus(string code, string name) { Code = code; Name = name; }

        public string Code { get; }
        public string Name { get; }
    }
}
