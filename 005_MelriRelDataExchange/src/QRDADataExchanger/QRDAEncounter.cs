/*
 * Exports clinical encounters whose procedure code is marked as an encounter as QRDA encounter
 * entries. Each entry's code and code system follow the IsUseCPTCode flag, and value sets are
 * looked up under that system. The finished list is ordered by value-set OID and then appended to
 * the QRDA's encounter collection.
 */
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDAEncounter : QRDABase<PatientClinicalEncounter, Encounter>
    {
        public QRDAEncounter(Patient patient, string strMeasureTitle, DataContextWrapper dc)
            : base(patient, strMeasureTitle, dc)
        {
        }

        public override void GenerateQRDA(QRDA qrda)
        {
            var encounters = this.GetEncounterDatabase();
            qrda.EncounterColl.AddRange(this.GenerateQRDACommentList(encounters));
        }

        private List<PatientClinicalEncounter> GetEncounterDatabase()
        {
            return _patient.PatientClinicalEncounters
                .Where(p => p.ProcedureCode != null && p.ProcedureCode.IsEncounter)
                .ToList();
        }

        /// <summary>
        /// When IsUseCPTCode is true, the SNOMED code and SNOMEDCT system are used; when false, the
        /// CPT code and CPT system. GetEntryCodeSystem must mirror this branch.
        /// </summary>
        protected override string GetEntryCode(PatientClinicalEncounter entity)
        {
            if (entity.IsUseCPTCode)
            {
                return entity.ProcedureCode.SnomedCode;
            }

            return entity.ProcedureCode.CPTCode;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientClinicalEncounter entity)
        {
            if (entity.IsUseCPTCode)
            {
                return QRDACodeSystemType.SNOMEDCT;
            }

            return QRDACodeSystemType.CPT;
        }

        protected override string EntryTitle
        {
            get { return "Encounter, Performed:"; }
        }

        /// <summary>
        /// OrderBy is stable, so entries with the same OID keep the order they were built in. Under
        /// the default string comparer, null OIDs sort before empty ones, and empty ones before any
        /// non-empty OID.
        /// </summary>
        protected override List<Encounter> SortOutsideEntities(List<Encounter> outsideEntities)
        {
            return outsideEntities.OrderBy(x => x.valueSet).ToList();
        }

        protected override Encounter GenerateQRDACommentObject(PatientClinicalEncounter entity, Valueset valueset, string strCode, string strID)
        {
            // Text falls back to the entry title plus DescriptionEncounter, or to just "Encounter,
            // Performed" when the description is empty.
            var encounter = new Encounter()
            {
                text = !string.IsNullOrEmpty(valueset.QualityDataElement) ? valueset.QualityDataElement : this.GetText(this.EntryTitle, entity.DescriptionEncounter),
                id = strID,
                Code = strCode,
                CodeSystem = valueset.CodeSystemOID
            };

            encounter.effectiveTimeLow = entity.ClinicalEncounterDateFrom.HasValue ? entity.ClinicalEncounterDateFrom.Value.ToString(DateTimeFormat) : "";
            encounter.effectiveTimeHigh = entity.ClinicalEncounterDateTo.HasValue ? entity.ClinicalEncounterDateTo.Value.ToString(DateTimeFormat) : "";
            encounter.statusCode = "completed";
            encounter.valueSet = valueset.ValueSetOID;

            return encounter;
        }
    }
}
