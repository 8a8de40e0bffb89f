// Lytec's patient codes for ethnicity and marital status, read into the practice's IDs.
using System;
using System.Linq;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.LytecEntities
{
    public static class LytecHispanicType
    {
        // Lytec writes a letter (H, N, D, U), the CDC code or the name; anything else is Unknown.
        public static HispanicType GetHispanicType(string lytecValue)
        {
            var value = lytecValue?.Trim();
            if (StringHelper.IsBlank(value))
            {
                return HispanicType.Unknown;
            }
            var byName = HispanicType.Items.FirstOrDefault(x => string.Equals(x.Name, value, StringComparison.OrdinalIgnoreCase) || x.CDACode == value);
            if (byName != null)
            {
                return byName;
            }
            switch (value.ToUpperInvariant())
            {
                case "H":
                case "Y":
                case "1":
                    return HispanicType.Hispanic;
                case "N":
                case "2":
                    return HispanicType.NonHispanic;
                case "D":
                case "R":
                    return HispanicType.Declined;
                default:
                    return HispanicType.Unknown;
            }
        }
    }

    public static class LytectMaritalStatus
    {
        // Lytec writes a letter (S, M, D, W, X legally separated, P partner, U) or the name; null when blank.
        public static int? GetMaritalStatus(object lytecValue)
        {
            var value = lytecValue == null || lytecValue == DBNull.Value ? null : lytecValue.ToString().Trim();
            if (StringHelper.IsBlank(value))
            {
                return null;
            }
            var byName = MaritalStatusEntity.Items.FirstOrDefault(x => string.Equals(x.Name, value, StringComparison.OrdinalIgnoreCase));
            if (byName != null)
            {
                return byName.ID;
            }
            switch (value.Substring(0, 1).ToUpperInvariant())
            {
                case "S": return MaritalStatusEntity.Single.ID;
                case "M": return MaritalStatusEntity.Married.ID;
                case "D": return MaritalStatusEntity.Divorced.ID;
                case "W": return MaritalStatusEntity.Widowed.ID;
                case "X": return MaritalStatusEntity.Legally_Separated.ID;
                case "P": return MaritalStatusEntity.Significant_Other.ID;
                default: return MaritalStatusEntity.Unknown.ID;
            }
        }
    }
}
