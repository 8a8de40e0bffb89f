// Reads the quality measure value sets.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess.Accessor.Common
{
    public static class ValuesetDAO
    {
        /// <summary>
        /// A deferred query that runs when it is enumerated; null is one of its values when any row
        /// lacks a CQM.
        /// </summary>
        public static IQueryable<int?> GetCQMs(IDataContextWrapper dc)
        {
            return dc.Valuesets.Select(x => x.CQM).Distinct();
        }

        /// <summary>
        /// All four conditions must hold, and ToList runs the query at once.
        /// </summary>
        public static IEnumerable<Valueset> GetListMeasureTitleAndConcept(IDataContextWrapper dc, string measureTitle, string concept, string qualityDataElement, QRDACodeSystemType entryCodeSystem)
        {
            // The enum is turned into the stored text first, because CodeSystem is compared as a
            // string.
            string codeSystem = GetCodeSystemName(entryCodeSystem);
            // The quality data element is the entry title ("Diagnosis, Active:") followed by the value set's name.
            return dc.Valuesets.Where(x => x.MeasureTitle == measureTitle && x.Code == concept && x.QualityDataElement.StartsWith(qualityDataElement) && x.CodeSystem == codeSystem).ToList();
        }

        /// <summary>
        /// Returns the first row whose Code equals cpt in any code system, or null.
        /// </summary>
        public static Valueset GetSingleByCPT(IDataContextWrapper dc, string cpt)
        {
            return dc.Valuesets.FirstOrDefault(x => x.Code == cpt);
        }

        /// <summary>
        /// True when the table has at least one row.
        /// </summary>
        public static bool HaveValue(IDataContextWrapper dc)
        {
            return dc.Valuesets.Any();
        }

        public static string GetCodeSystemOID(IDataContextWrapper dc, QRDACodeSystemType codeSystemType)
        {
            string codeSystem = GetCodeSystemName(codeSystemType);
            // Returns the OID of the first row with that code system, or null when none has it.
            return dc.Valuesets.Where(x => x.CodeSystem == codeSystem).Select(x => x.CodeSystemOID).FirstOrDefault();
        }

        // The code system as the value set files name it.
        public static string GetCodeSystemName(QRDACodeSystemType codeSystemType)
        {
            switch (codeSystemType)
            {
                // The three SNOMED members all map to the single stored name.
                case QRDACodeSystemType.SNOMED:
                case QRDACodeSystemType.SNOMEDCT:
                case QRDACodeSystemType.SNOMED_CT_CODE:
                    return "SNOMEDCT";
                case QRDACodeSystemType.CVX_CODE:
                    return "CVX";
                case QRDACodeSystemType.NDC_CODE:
                    return "NDC";
                case QRDACodeSystemType.RxNorm:
                    return "RXNORM";
                default:
                    // Any other member uses its enum name as is, so that name must match the
                    // stored text exactly.
                    return codeSystemType.ToString();
            }
        }
    }
}
