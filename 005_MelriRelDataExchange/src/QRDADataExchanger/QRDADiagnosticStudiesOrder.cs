/*
 * Exports patient orders whose category has TypeID 0 as QRDA diagnostic-study order entries coded
 * by LOINC. Orders without a category are skipped, and the built entries are appended to the
 * QRDA's diagnostic studies order collection.
 */
using System.Linq;
using QRDAGenerator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDADiagnosticStudiesOrder : QRDABase<PatientOrder, DiagnosticStudiesOrder>
    {
        public QRDADiagnosticStudiesOrder(Patient patient, string strMeasureTitle, DataContextWrapper dc)
            : base(patient, strMeasureTitle, dc)
        {
        }

        protected override string EntryTitle
        {
            get { return "Diagnostic Study, Performed:"; }
        }

        protected override string GetEntryCode(PatientOrder entity)
        {
            return entity.LOINC;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientOrder entity)
        {
            return QRDACodeSystemType.LOINC;
        }

        public override void GenerateQRDA(QRDA qrda)
        {
            var orders = _patient.PatientOrders
                .Where(p => p.OrderCategory != null && p.OrderCategory.TypeID == 0)
                .ToList();
            qrda.diagnosticStudiesOrderColl.AddRange(this.GenerateQRDACommentList(orders));
        }

        protected override DiagnosticStudiesOrder GenerateQRDACommentObject(PatientOrder item, Valueset currentValueSet, string strCode, string strID)
        {
            var order = new DiagnosticStudiesOrder();
            order.text = currentValueSet.QualityDataElement;
            order.id = strID;
            order.loincCode = strCode;
            order.effectiveTimeLow = item.OrderDate.HasValue ? item.OrderDate.Value.ToString(DateTimeFormat) : "";
            // The order is recorded as a single point in time: start and end both take the order
            // date, or both are empty when it is missing.
            order.effectiveTimeHigh = order.effectiveTimeLow;
            order.statusCode = "completed";

            // When the value set has no OID, a fixed OID is written instead. That includes the
            // empty Valueset built when nothing matched.
            if (!string.IsNullOrEmpty(currentValueSet.ValueSetOID))
            {
                order.text = currentValueSet.QualityDataElement;
                order.valueSet = currentValueSet.ValueSetOID;
            }
            else
            {
                order.valueSet = "2.16.840.1.113883.3.464.1003.113.12.1033";
            }

            return order;
        }
    }
}
