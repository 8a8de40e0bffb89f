/*
 * Turns a patient's functional-status clinical assessments into QRDA functional status entries.
 * GenerateQRDA picks out the matching assessments, passes them to the inherited
 * GenerateQRDACommentList and appends what it returns to the QRDA object's functional status
 * collection. The overrides supply the entry title, the LOINC code read from each assessment and
 * the LOINC code system. GenerateQRDACommentObject fills one entry, using a fixed value set OID
 * and generated text when the value set has no OID.
 */
using System.Linq;
using System.Collections.Generic;
using QRDAGenerator;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using BelneTor.CCDA;
using MelriRel.BussinessManager;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDAFunctionalStatus : QRDABase<PatientClinicalAssessment, Functionalstatus>
    {
        public QRDAFunctionalStatus(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc) { }

        protected override string EntryTitle
        {
            get
            {
                return "Functional Status, Result:";
            }
        }

        protected override string GetEntryCode(PatientClinicalAssessment entity)
        {
            return entity.LOINC;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientClinicalAssessment entity)
        {
            return QRDACodeSystemType.LOINC;
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            // The type column holds text, so it is compared with the enum's integer value turned
            // into a string; a stored value in any other form is not picked up.
            List<PatientClinicalAssessment> outsideEntities = _patient.PatientClinicalAssessments
                                                                      .Where(p => p.ClinicalAssessmentType == ((int)ClinicalAssessmentType.FunctionalStatus).ToString())
                                                                      .ToList();
            c.FunctionalstatusObjColl.AddRange(GenerateQRDACommentList(outsideEntities));
        }

        protected override Functionalstatus GenerateQRDACommentObject(PatientClinicalAssessment item, Valueset currentValueSet, string strCode, string strID)
        {
            var qrdaComment = new Functionalstatus();

            // When the value set has no OID, a fixed value set OID is used and the text is built
            // from the title and the assessment name; otherwise the text is the quality data element.
            qrdaComment.valueSet = string.IsNullOrEmpty(currentValueSet.ValueSetOID) ? "2.16.840.1.113883.3.464.1003.118.12.1031" : currentValueSet.ValueSetOID;
            // Text depends on the OID test, not on a test of QualityDataElement, so a value set
            // that has an OID copies QualityDataElement even when that is empty.
            qrdaComment.text = string.IsNullOrEmpty(currentValueSet.ValueSetOID) ? GetText(EntryTitle, item.Name) : currentValueSet.QualityDataElement;

            qrdaComment.id = strID;
            qrdaComment.loincCode = strCode;
            // A missing start or end date becomes an empty string; the field is never left unset.
            qrdaComment.effectiveTimeLow = item.ClinicalAssessmentDate.HasValue ? item.ClinicalAssessmentDate.Value.ToString(DateTimeFormat) : "";
            qrdaComment.effectiveTimeHigh = item.ClinicalAssessmentDateTo.HasValue ? item.ClinicalAssessmentDateTo.Value.ToString(DateTimeFormat) : "";
            qrdaComment.statusCode = "completed";

            // The entry gets a PQ value only when something is left of ResultName after
            // StringHelper.RemoveNonDigital; otherwise valuetype and valuetext stay unset.
            var strResultValue = StringHelper.RemoveNonDigital(item.ResultName);
            if (!string.IsNullOrEmpty(strResultValue))
            {
                qrdaComment.valuetype = "PQ";
                qrdaComment.valuetext = strResultValue;
            }

            return qrdaComment;
        }
    }
}
