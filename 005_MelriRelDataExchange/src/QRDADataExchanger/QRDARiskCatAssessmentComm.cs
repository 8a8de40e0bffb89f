/*
 * Builds QRDA risk-category-assessment entries from the patient's clinical assessments whose
 * ClinicalAssessmentType is the text "0". The selected assessments go through
 * GenerateQRDACommentList into riskCategoryAssessmentsColl, each coded by its LOINC value.
 * GenerateQRDACommentObject also fills a result part. With a ResultName it derives a SNOMED result
 * code and looks up its value set; with none it writes a fixed negative depression-screening
 * result.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDARiskCatAssessmentComm : QRDABase<PatientClinicalAssessment, QRDAGenerator.RiskCategoryAssessments>
    {
        public QRDARiskCatAssessmentComm(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc)
        { }

        protected override string EntryTitle
        {
            get { return "Risk Category Assessment:"; }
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
            List<PatientClinicalAssessment> pClinicalAssessment = GetPatientClinicalAssessment().ToList();
            c.riskCategoryAssessmentsColl.AddRange(GenerateQRDACommentList(pClinicalAssessment));
        }

        private IEnumerable<PatientClinicalAssessment> GetPatientClinicalAssessment()
        {
            // ClinicalAssessmentType is held as a string, so it is compared with "0" from
            // 0.ToString().
            return _patient.PatientClinicalAssessments.Where(p => p.ClinicalAssessmentType == 0.ToString());
        }


        protected override QRDAGenerator.RiskCategoryAssessments GenerateQRDACommentObject(PatientClinicalAssessment item, Valueset currentValueSet, string strCode, string strID)
        {
            QRDAGenerator.RiskCategoryAssessments obj = new QRDAGenerator.RiskCategoryAssessments();
            obj.text = GetText(EntryTitle, item.Description);
            obj.id = strID;
            obj.loincCode = strCode;
            // Start and end come from separate From and To dates, and either one when missing
            // becomes an empty string.
            obj.effectiveTimeLow = item.ClinicalAssessmentDate.HasValue ? item.ClinicalAssessmentDate.Value.ToString(DateTimeFormat) : "";
            obj.effectiveTimeHigh = item.ClinicalAssessmentDateTo.HasValue ? item.ClinicalAssessmentDateTo.Value.ToString(DateTimeFormat) : "";
            obj.statusCode = "completed";
            if (!string.IsNullOrEmpty(currentValueSet.ValueSetOID))
            {
                obj.text = currentValueSet.QualityDataElement;
                obj.valueSet = currentValueSet.ValueSetOID;
            }
            else
            {
                obj.valueSet = "2.16.840.1.113883.3.464.1003.118.12.1028";// "CONNECTATHON-ASSESSMENT
            }
            // The value type defaults to ST and switches to CD only when a coded result is written
            // below.
            obj.valuetype = "ST";

            if (!string.IsNullOrEmpty(item.ResultName))
            {
                // The result code is ResultName passed through RemoveNonDigital. It is then looked
                // up as a SNOMED value set under this entry title, and the first match, if any,
                // supplies the result value set and text.
                obj.resultcode = WinApp.DataHelpers.StringHelper.RemoveNonDigital(item.ResultName);
                Valueset resultvalueset = GetValueSet(obj.resultcode, EntryTitle, QRDACodeSystemType.SNOMED).FirstOrDefault();
                obj.resultcodeSystem = GetCodeSystemOID(QRDACodeSystemType.SNOMED);

                obj.valuetype = "CD";



                // Without a matching value set, the result code, code system and CD type are still
                // written, but the result value set and text stay unset.
                if (resultvalueset != null)
                {
                    obj.resultvalueSet = resultvalueset.ValueSetOID;
                    obj.resulttext = resultvalueset.QualityDataElement;
                }

            }
            else
            {
                // An empty ResultName gives this fixed negative result. The value type stays ST
                // and no result code or code system is set.
                obj.resultvalueSet = "2.16.840.1.113883.3.600.2454"; //CONNECTATHON-DEPRESSION-SCREENING-RESULT-NEGATIVE
                obj.resulttext = "Negative Depression Screening"; //CONNECTATHON-DEPRESSION-SCREENING-RESULT-NEGATIVE
            }
            
            return obj;
        }
    }
}
