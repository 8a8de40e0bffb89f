/*
 * Models immunization completion statuses as four fixed instances that are compared by reference,
 * and maps two of them to their lists of reason codes. Names are found after trimming and ignoring
 * case, codes after trimming but with case kept; no match or a null argument gives null.
 * GetNameCodes returns refusal reasons for Refused, non-administration reasons for
 * NotAdministered, and nothing for the rest.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Objects;

namespace MelriRel.DataAccess.BizEntities
{
    // The completion status of an immunization (HL7 RXA-20): code and name.
    public class ImmunizationCompleteStatus
    {
        public static readonly ImmunizationCompleteStatus Complete = new ImmunizationCompleteStatus("CP", "Complete");
        public static readonly ImmunizationCompleteStatus Refused = new ImmunizationCompleteStatus("RE", "Refused");
        public static readonly ImmunizationCompleteStatus NotAdministered = new ImmunizationCompleteStatus("NA", "Not Administered");
        public static readonly ImmunizationCompleteStatus PartiallyAdministered = new ImmunizationCompleteStatus("PA", "Partially Administered");

        public static readonly IReadOnlyList<ImmunizationCompleteStatus> Items = new[] { Complete, Refused, NotAdministered, PartiallyAdministered };

        /// <summary>
        /// The private constructor leaves the four fields as the only instances, which is what
        /// makes the == checks in GetNameCodes work.
        /// </summary>
        private ImmunizationCompleteStatus(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public string Code { get; }
        public string Name { get; }

        public static ImmunizationCompleteStatus GetByName(string name)
        {
            // For example, " not administered " matches NotAdministered; a null name gives a null
            // Trim result, which equals no Name, so null is returned.
            return Items.FirstOrDefault(i => string.Equals(i.Name, name?.Trim(), System.StringComparison.OrdinalIgnoreCase));
        }

        public static string GetNameByCode(string code)
        {
            // Code matching is case-sensitive: " CP" gives "Complete", "cp" gives null.
            return Items.FirstOrDefault(i => i.Code == code?.Trim())?.Name;
        }
    }

    // The reasons a vaccine was refused or not given (HL7 ActReason codes of the immunization refusal value set).
    public static class ImmunizationCompleteSubStatus
    {
        private static readonly NameCode[] RefusedReasons =
        {
            new NameCode("PATOBJ", "Patient objection"), new NameCode("PHILISOP", "Philosophical objection"), new NameCode("RELIG", "Religious objection")
        };

        private static readonly NameCode[] NotAdministeredReasons =
        {
            new NameCode("IMMUNE", "Immunity"), new NameCode("MEDPREC", "Medical precaution"), new NameCode("OSTOCK", "Product out of stock"),
            new NameCode("VACEFF", "Vaccine efficacy concerns"), new NameCode("VACSAF", "Vaccine safety concerns")
        };

        public static IEnumerable<NameCode> GetNameCodes(ImmunizationCompleteStatus status)
        {
            if (status == ImmunizationCompleteStatus.Refused) return RefusedReasons;
            if (status == ImmunizationCompleteStatus.NotAdministered) return NotAdministeredReasons;
            return Enumerable.Empty<NameCode>();
        }
    }
}
