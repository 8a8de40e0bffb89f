/*
 * Pass-through layer over ValuesetDAO for value set lookups. It lists CQMs, filters value sets by
 * measure title, concept, quality data element and code system, finds one by CPT, checks whether
 * any data exists, and resolves a code system's OID.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Common;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.Common
{
    public static class ValuesetMgr
    {
        /// <summary>
        /// Returns an IQueryable rather than a list, so callers should enumerate it while dc is
        /// still usable.
        /// </summary>
        public static IQueryable<int?> GetCQMs(DataContextWrapper dc)
        {
            return ValuesetDAO.GetCQMs(dc);
        }

        public static IEnumerable<Valueset> GetListByMeasureTitleAndCPT(DataContextWrapper dc, string MeasureTitle, string Concept, string strQualityDataElement, QRDACodeSystemType entryCodeSystem)
        {
            // All four filters go unchanged to GetListMeasureTitleAndConcept. Matching on the
            // Concept argument happens there.
            return ValuesetDAO.GetListMeasureTitleAndConcept(dc, MeasureTitle, Concept, strQualityDataElement, entryCodeSystem);
        }

        public static Valueset GetSingleByCPT(DataContextWrapper dc, string CPT)
        {
            return ValuesetDAO.GetSingleByCPT(dc, CPT);
        }

        public static bool HaveValue(DataContextWrapper dc)
        {
            return ValuesetDAO.HaveValue(dc);
        }

        public static string GetCodeSystemOID(DataContextWrapper dc, QRDACodeSystemType QRDACodeSystemType)
        {
            return ValuesetDAO.GetCodeSystemOID(dc, QRDACodeSystemType);
        }

    }
}
