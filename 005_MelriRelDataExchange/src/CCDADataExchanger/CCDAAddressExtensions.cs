// Fills C-CDA addresses and phone numbers from the practice database's person records.
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    /// <summary>
    /// Extension methods on the C-CDA address type and on phone strings; both address methods
    /// return without changes when the address or the person record is missing.
    /// </summary>
    public static class CCDAAddressExtensions
    {
        /// <summary>
        /// Sets only the state, postal code and country, which is always the US, and leaves the
        /// street and city alone.
        /// </summary>
        public static void SetCountryStateZipCode(this BelneTor.CCDA.Address address, PersOrg persOrg)
        {
            if (address == null || persOrg == null) return;
            address.state = US_State.GetStateCode(persOrg.StateID);
            address.postalCode = JoinZip(persOrg.ZipCode, persOrg.ZipCodeExt);
            address.country = CCDAExtensions.US;
        }

        // The patient's previous address; left empty when none is recorded.
        public static void PopulatePreviousFrom(this BelneTor.CCDA.Address address, Patient patient)
        {
            var p = patient?.PersOrg;
            // A previous address counts as recorded when either its first line or its city is set.
            if (address == null || p == null || (string.IsNullOrWhiteSpace(p.PreviousAddress1) && string.IsNullOrWhiteSpace(p.PreviousCityName))) return;
            // Blank lines are skipped and the rest are trimmed and joined with one space, so a
            // blank second line leaves only the first.
            address.streetAddressLine = string.Join(" ", new[] { p.PreviousAddress1, p.PreviousAddress2 }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
            address.SetCity(p.PreviousCityName);
            address.state = US_State.GetStateCode(p.PreviousStateID);
            address.postalCode = JoinZip(p.PreviousZipCode, p.PreviousZipCodeExt);
            address.country = CCDAExtensions.US;
        }

        // A US number as C-CDA writes it, "tel:+1(555)555-2003"; other numbers as "tel:" and their digits; blank gives null.
        public static string FormatForCCDA(this string phone)
        {
            var digits = new string((phone ?? "").Where(char.IsDigit).ToArray());
            // An 11-digit number starting with 1 loses that country digit and is then formatted as
            // a ten-digit US number; any other length is written as tel: followed by its digits.
            if (digits.Length == 11 && digits[0] == '1') digits = digits.Substring(1);
            if (digits.Length == 0) return null;
            return digits.Length == 10 ? $"tel:+1({digits.Substring(0, 3)}){digits.Substring(3, 3)}-{digits.Substring(6)}" : "tel:" + digits;
        }

        private static string JoinZip(string zip, string ext)
        {
            // A blank ZIP gives null even when an extension is set; otherwise the trimmed ZIP and
            // extension are joined by a hyphen.
            if (string.IsNullOrWhiteSpace(zip)) return null;
            return string.IsNullOrWhiteSpace(ext) ? zip.Trim() : zip.Trim() + "-" + ext.Trim();
        }
    }
}
