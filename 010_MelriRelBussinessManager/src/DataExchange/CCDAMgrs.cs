// What the C-CDA export and import ask of the managers: the providers, procedure codes by code system, preferred languages by ISO code, the clinical encounter export setting.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static partial class ProviderMgr
    {
        // Every provider, in ID order.
        public static IList<Provider> GetList(IDataContextWrapper dc) => dc.Providers.OrderBy(x => x.ID).ToList();
    }

    public static partial class ProcedureCodeMgr
    {
        // The codes whose CPT, SNOMED CT or LOINC code is in the matching list; blank codes are ignored.
        public static IList<ProcedureCode> GetListByCode(IDataContextWrapper dc, List<string> cptCodes, List<string> snomedCodes, List<string> loincCodes)
        {
            var cpt = (cptCodes ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            var snomed = (snomedCodes ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            var loinc = (loincCodes ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            if (cpt.Count + snomed.Count + loinc.Count == 0)
            {
                return new List<ProcedureCode>();
            }
            return dc.GetEntities<ProcedureCode>()
                .Where(x => cpt.Contains(x.CPTCode) || snomed.Contains(x.SnomedCode) || loinc.Contains(x.LOINC)).ToList();
        }
    }

    public static partial class PreferredLanguageMgr
    {
        public static PreferredLanguage GetCachedSingleByWhiteSpaceInsensitiveISOCode(IDataContextWrapper dc, string isoCode)
        {
            return DAOHelper.GetCachedSingleByWhiteSpaceInsensitive<PreferredLanguage>(dc, "ISOCode", isoCode);
        }

        // Saves the language; its ID is set on return.
        public static int Add(IDataContextWrapper dc, PreferredLanguage language)
        {
            return DAOHelper.Add(dc, language, false);
        }
    }
}

namespace MelriRel.BussinessManager.Configuration
{
    public static partial class BelneTorSettingMgr
    {
        // Whether the patient's clinical encounters go into the C-CDA encounter section ("True"/"1"); off unless set.
        public static bool IsExportPatientClinicalEncounterToCCDA(IDataContextWrapper dc)
        {
            var value = (SettingDAO.GetValue(dc, "IsExportPatientClinicalEncounterToCCDA") ?? string.Empty).Trim();
            return value == "1" || string.Equals(value, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
