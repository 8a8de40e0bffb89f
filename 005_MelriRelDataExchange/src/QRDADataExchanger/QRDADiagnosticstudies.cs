/*
 * Exports every text lab result of the patient, unfiltered, as QRDA diagnostic-study entries. Each
 * is coded by the LOINC value on the result's lab category and appended to the QRDA's diagnostic
 * studies collection.
 */
using System.Linq;
using QRDAGenerator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDADiagnosticstudies : QRDABase<PatientTextLabResult, DiagnosticStudies>
    {
        public QRDADiagnosticstudies(Patient patient, string strMeasureTitle, DataContextWrapper dc)
            : base(patient, strMeasureTitle, dc)
        {
        }

        protected override string EntryTitle
        {
            get { return "Diagnostic Study, Performed:"; }
        }

        protected override string GetEntryCode(PatientTextLabResult entity)
        {
            return entity.TextLabCategory.LOINC;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientTextLabResult entity)
        {
            return QRDACodeSystemType.LOINC;
        }

        public override void GenerateQRDA(QRDA qrda)
        {
            var labResults = _patient.PatientTextLabResults.ToList();
            qrda.diagnosticStudiesColl.AddRange(this.GenerateQRDACommentList(labResults));
        }

        /// <summary>
        /// Start and end both come from OnDate. When OnDate has no value, the null-conditional
        /// leaves both times null rather than the empty string the other builders use. Text and
        /// valueSet are copied straight from the value set with no fallback.
        /// </summary>
        protected override DiagnosticStudies GenerateQRDACommentObject(PatientTextLabResult item, Valueset currentValueSet, string strCode, string strID)
        {
            return new DiagnosticStudies()
            {
                text = currentValueSet.QualityDataElement,
                id = strID,
                valueSet = currentValueSet.ValueSetOID,
                loincCode = strCode,
                effectiveTimeLow = item.OnDate?.ToString(DateTimeFormat),
                effectiveTimeHigh = item.OnDate?.ToString(DateTimeFormat),
                statusCode = "completed"
            };
        }
    }
}
