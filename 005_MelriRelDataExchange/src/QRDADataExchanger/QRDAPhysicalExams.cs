/*
 * Builds QRDA physical exam entries, coded with SNOMED, from a patient's physical-exam clinical
 * assessments. GenerateQRDA filters the assessments, hands them to the inherited
 * GenerateQRDACommentList and appends the result to the QRDA object's physical exam collection.
 * SortOutsideEntities is overridden to order the built entries by value set.
 * GenerateQRDACommentObject copies the code system, text and value set straight from the value
 * set, with no fallback.
 */
using System.Linq;
using System.Collections.Generic;
using QRDAGenerator;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDAPhysicalExams : QRDABase<PatientClinicalAssessment, PhysicalExamFinding>
    {
        public QRDAPhysicalExams(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc) { }

        protected override string EntryTitle
        {
            get
            {
                return "Physical Exam, Performed:";
            }
        }

        protected override string GetEntryCode(PatientClinicalAssessment entity)
        {
            return entity.SNOMED;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientClinicalAssessment entity)
        {
            return QRDACodeSystemType.SNOMED;
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            List<PatientClinicalAssessment> outsideEntities = _patient.PatientClinicalAssessments
                                                                      .Where(p => p.ClinicalAssessmentType == ((int)ClinicalAssessmentType.PhysicalExam).ToString())
                                                                      .ToList();
            c.physicalExamFindingsColl.AddRange(GenerateQRDACommentList(outsideEntities));
        }

        protected override List<PhysicalExamFinding> SortOutsideEntities(List<PhysicalExamFinding> outsideEntities)
        {
            // OrderBy is stable, so entries that share a value set keep their incoming order.
            // Strings are compared with the default culture-aware comparer.
            return outsideEntities.OrderBy(x => x.valueSet).ToList();
        }

        protected override PhysicalExamFinding GenerateQRDACommentObject(PatientClinicalAssessment item, Valueset currentValue, string strCode, string strID)
        {
            // The code system comes from the value set's CodeSystemOID, not from
            // GetEntryCodeSystem.
            var qrdaComment = new PhysicalExamFinding() { id = strID, code = strCode, codeSystem = currentValue.CodeSystemOID };
            qrdaComment.effectiveTimeLow = item.ClinicalAssessmentDate.HasValue ? item.ClinicalAssessmentDate.Value.ToString(DateTimeFormat) : "";
            qrdaComment.effectiveTimeHigh = item.ClinicalAssessmentDateTo.HasValue ? item.ClinicalAssessmentDateTo.Value.ToString(DateTimeFormat) : "";
            qrdaComment.statusCode = "completed";
            // An empty QualityDataElement or ValueSetOID is copied as it is, since there is no
            // fixed fallback here.
            qrdaComment.text = currentValue.QualityDataElement;
            qrdaComment.valueSet = currentValue.ValueSetOID;
            return qrdaComment;
        }
    }
}
