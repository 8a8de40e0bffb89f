/*
 * Builds QRDA laboratory order entries from a patient's orders. GenerateQRDA takes the laboratory
 * orders chosen by GetPatientOrder, passes them to the inherited GenerateQRDACommentList and
 * appends the result to the QRDA object's lab order collection. The overrides supply the title,
 * each order's LOINC code and the LOINC code system. GenerateQRDACommentObject fills one order
 * entry and falls back to fixed values for the value set OID and the text.
 */
using System.Linq;
using System.Collections.Generic;
using QRDAGenerator;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;
using MelriRel.BussinessManager;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDALaborders : QRDABase<PatientOrder, Laborders>
    {
        public QRDALaborders(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc) { }

        protected override string EntryTitle
        {
            get
            {
                return "Laboratory Test, Order:";
            }
        }

        protected override string GetEntryCode(PatientOrder entity)
        {
            return entity.LOINC;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientOrder entity)
        {
            return QRDACodeSystemType.LOINC;
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            List<PatientOrder> outsideEntities = GetPatientOrder().ToList();
            c.labordersObjColl.AddRange(GenerateQRDACommentList(outsideEntities));
        }

        private IEnumerable<PatientOrder> GetPatientOrder()
        {
            // Keeps only orders that have a LOINC code and a laboratory category, and drops any
            // order with an empty LOINC. OrderCategory is checked for null before its TypeID is
            // read.
            return _patient.PatientOrders.Where(p => !string.IsNullOrEmpty(p.LOINC) &&
                                                         p.OrderCategory != null &&
                                                         p.OrderCategory.TypeID == (int)OrderCategoryType.Laboratory
                                               );
        }

        protected override Laborders GenerateQRDACommentObject(PatientOrder item, Valueset currentValueSet, string strCode, string strID)
        {
            var qrdaComment = new Laborders();

            // Value set and text fall back independently. Each uses the value set's own data when
            // it is present; otherwise the value set gets the fixed OID and the text is built from
            // EntryTitle and the order guide name.
            qrdaComment.valueSet = !string.IsNullOrEmpty(currentValueSet.ValueSetOID) ? currentValueSet.ValueSetOID : "2.16.840.1.113883.3.464.1003.108.12.1017";
            qrdaComment.text = !string.IsNullOrEmpty(currentValueSet.QualityDataElement) ? currentValueSet.QualityDataElement : GetText(EntryTitle, item.OrderGuideName);

            qrdaComment.id = strID;
            qrdaComment.Code = strCode;

            // Without an order date the time field is left unset, not set to an empty string.
            if (item.OrderDate.HasValue)
            {
                qrdaComment.time = item.OrderDate.Value.ToString(DateTimeFormat);
            }


            // The code system is fixed to LOINC, which matches GetEntryCodeSystem.
            qrdaComment.CodeSystem = GetCodeSystemOID(QRDACodeSystemType.LOINC);
            qrdaComment.statusCode = "new";
            
            return qrdaComment;
        }
    }
}
