// Reference dictionary reads that go beyond code and name: guarantor names, diagnosis code systems, lab facility lists.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class GuarantorDAO
    {
        /// <summary>
        /// Returns null when GetSingle finds no guarantor for the ID; otherwise it copies only ID,
        /// Name and Code into the result.
        /// </summary>
        public static IDNameCode GetSimpleOne(IGetSequenceNumber dc, int id)
        {
            Guarantor guarantor = GetSingle(dc, id);
            return guarantor == null ? null : new IDNameCode { ID = guarantor.ID, Name = guarantor.Name, Code = guarantor.Code };
        }

        // The guarantor's name is "Last, First", so the comparison runs over the names read.
        public static Guarantor GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            // An empty key after white space is removed returns null at once, so a blank name can
            // never match a guarantor whose stored name is also blank.
            if (key.Length == 0)
            {
                return null;
            }
            // AsEnumerable loads every Guarantor row and compares in memory, since LINQ to SQL
            // cannot translate a call to RemoveWhiteSpace into SQL. The cost grows with the table,
            // and the first match wins when several names collapse to the same key.
            return dc.GetEntities<Guarantor>().AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }

    public partial class LabFacilityDAO
    {
        public static List<IDName> GetIDNames(IGetSequenceNumber dc)
        {
            // Only active lab facilities are included, ordered by Name, and each is reduced to its
            // ID and name.
            return dc.GetEntities<LabFacility>().Where(x => !x.Inactive).OrderBy(x => x.Name)
                .Select(x => new IDName { ID = x.ID, Name = x.Name }).ToList();
        }
    }

    public partial class DiagnosisCategoriesDAO
    {
        /// <summary>
        /// Returns the query unexecuted; it runs against dc only when the caller enumerates it, so
        /// dc must still be usable then.
        /// </summary>
        public static IQueryable<DiagnosisCategories> GetList(IGetSequenceNumber dc)
        {
            return dc.GetEntities<DiagnosisCategories>();
        }

        public static DiagnosisCategories GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<DiagnosisCategories>(dc, id);
        }

        public static DiagnosisCategories GetSingleByName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleBy<DiagnosisCategories>(dc, "Name", name);
        }

        public static int Add(IDataContextWrapper dc, DiagnosisCategories entity)
        {
            // Categories are always added with isCopy false.
            return DAOHelper.Add(dc, entity, false);
        }
    }

    public partial class DiagnosisCodeDAO
    {
        /// <summary>
        /// A single shared instance, used to reach the instance method GetSingle.
        /// </summary>
        public static readonly DiagnosisCodeDAO Instance = new DiagnosisCodeDAO();

        public DiagnosisCode GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<DiagnosisCode>(dc, id);
        }

        public static DiagnosisCode GetSingleByWhiteSpaceInsensitiveICD9Code(IGetSequenceNumber dc, string icdCode)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<DiagnosisCode>(dc, "ICD9Code", icdCode);
        }

        public static DiagnosisCode GetSingleByWhiteSpaceInsensitiveICD10Code(IGetSequenceNumber dc, string icdCode)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<DiagnosisCode>(dc, "ICD10Code", icdCode);
        }

        public static IList<DiagnosisCode> GetList(IGetSequenceNumber dc, int[] entityIDs, bool includeInactive)
        {
            // A null or empty ID array returns an empty list without querying.
            if (entityIDs == null || entityIDs.Length == 0)
            {
                return new List<DiagnosisCode>();
            }
            // Contains on the array becomes an IN list in SQL. With includeInactive true the
            // Inactive flag is ignored.
            return dc.GetEntities<DiagnosisCode>().Where(x => entityIDs.Contains(x.ID) && (includeInactive || !x.Inactive)).ToList();
        }

        // Codes matching any of the ICD-9, ICD-10 or SNOMED codes given (each list against its own system).
        public static IList<DiagnosisCode> GetListCodes(IGetSequenceNumber dc, List<string> icd9Codes, List<string> icd10Codes, List<string> snomedCodes)
        {
            // A null list becomes empty, and null, empty or white-space-only entries are dropped;
            // other entries are kept as given, untrimmed.
            var icd9 = (icd9Codes ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            var icd10 = (icd10Codes ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            var snomed = (snomedCodes ?? new List<string>()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            // For example, icd9Codes {"", "A1"} with the other two null leaves icd9 {"A1"}, a
            // total count of 1, so the query runs. With all three lists empty, an empty list is
            // returned without querying.
            if (icd9.Count + icd10.Count + snomed.Count == 0)
            {
                return new List<DiagnosisCode>();
            }
            // A row matches when any of its three code columns is in its own list; an empty list
            // simply contributes no matches.
            return dc.GetEntities<DiagnosisCode>()
                .Where(x => icd9.Contains(x.ICD9Code) || icd10.Contains(x.ICD10Code) || snomed.Contains(x.SnomedCode)).ToList();
        }

        // The active codes that can be given as a medication's indication.
        public static IList<PatientMedicationIndicationData> GetPatientMedicationIndicationDatas(IGetSequenceNumber dc)
        {
            // Keeps only codes that are active and flagged IsMedicationIndication, projected to
            // ID, code, name, ICD-10 and SNOMED.
            return dc.GetEntities<DiagnosisCode>().Where(x => !x.Inactive && x.IsMedicationIndication)
                .Select(x => new PatientMedicationIndicationData { ID = x.ID, Code = x.Code, Name = x.Name, ICD10Code = x.ICD10Code, SnomedCode = x.SnomedCode })
                .ToList();
        }
    }
}
