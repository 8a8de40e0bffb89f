/*
 * Exports the patient's diagnosis problems as QRDA problem observations. Only problems that are
 * not deleted, have a primary diagnosis code and have TypeID 1 are used. Each is coded by its
 * SNOMED code when one is present and by its ICD-10 code otherwise. The built observations are
 * appended to the QRDA's problem observation collection.
 */
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDADiagnosis : QRDABase<PatientProblem, ProblemObservation>
    {
        public QRDADiagnosis(Patient patient, string strMeasureTitle, DataContextWrapper dc)
            : base(patient, strMeasureTitle, dc)
        {
        }

        public override void GenerateQRDA(QRDA qrda)
        {
            var problems = this.GetDiagnosisDatabase();
            qrda.ProblemObservationColl.AddRange(this.GenerateQRDACommentList(problems));
        }

        private List<PatientProblem> GetDiagnosisDatabase()
        {
            return _patient.PatientProblems
                .Where(p => !p.IsDeleted && p.PrimaryDiagnosisCode != null && p.TypeID == 1)
                .ToList();
        }

        /// <summary>
        /// Must stay in step with GetEntryCodeSystem: both test SnomedCode the same way, so the
        /// code and the system used for the value-set lookup agree.
        /// </summary>
        protected override string GetEntryCode(PatientProblem entity)
        {
            if (!string.IsNullOrEmpty(entity.PrimaryDiagnosisCode.SnomedCode))
            {
                return entity.PrimaryDiagnosisCode.SnomedCode;
            }

            return entity.PrimaryDiagnosisCode.ICDCode10;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientProblem entity)
        {
            if (!string.IsNullOrEmpty(entity.PrimaryDiagnosisCode.SnomedCode))
            {
                return QRDACodeSystemType.SNOMEDCT;
            }

            return QRDACodeSystemType.ICD10CM;
        }

        protected override string EntryTitle
        {
            get { return "Diagnosis, Active:"; }
        }

        /// <summary>
        /// Text has no title fallback here: it is always the value set's quality data element, so
        /// an entry built from the empty Valueset gets that empty value set's text.
        /// </summary>
        protected override ProblemObservation GenerateQRDACommentObject(PatientProblem entity, Valueset valueset, string strCode, string strID)
        {
            var observation = new ProblemObservation()
            {
                id = strID,
                Code = strCode,
                CodeSystem = valueset.CodeSystemOID
            };

            // The start time prefers the hospital admit date and otherwise uses DateIdentified;
            // the end time is an empty string when there is no discharge date.
            observation.effectiveTimeLow = entity.HospitalAdmit.HasValue
                ? entity.HospitalAdmit.Value.ToString(DateTimeFormat)
                : entity.DateIdentified.ToString(DateTimeFormat);
            observation.effectiveTimeHigh = entity.DischargeDates.HasValue ? entity.DischargeDates.Value.ToString(DateTimeFormat) : "";
            observation.statusCode = "completed";
            observation.displayNameActiveStatus = "active";
            observation.text = valueset.QualityDataElement;
            observation.valueSet = valueset.ValueSetOID;

            return observation;
        }
    }
}
