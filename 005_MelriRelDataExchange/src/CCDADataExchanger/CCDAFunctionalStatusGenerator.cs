/*
 * Collects the patient's functional and cognitive clinical assessments into a single list of CCDA
 * functional statuses.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAFunctionalStatusGenerator : CCDABase {
        public CCDAFunctionalStatusGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public List<FunctionalStatus> GetFunctionalStatuses() {
            var statuses = new List<FunctionalStatus>();
            // The assessment type is stored as text, so the enum's integer value is converted to a
            // string before the comparison.
            var assessments =
                _patient.PatientClinicalAssessments.Where(p => p.ClinicalAssessmentType == ((int)ClinicalAssessmentType.Functional).ToString()).ToList();
            foreach (var assessment in assessments) {
                var status = assessment.ToFunctional();
                statuses.Add(status);
            }

            // Cognitive entries are appended after all functional ones and converted with
            // ToCognitive into the same FunctionalStatus list.
            var cognitive =
                _patient.PatientClinicalAssessments.Where(p => p.ClinicalAssessmentType == ((int)ClinicalAssessmentType.Cognitive).ToString()).ToList();
            foreach (var assessment in cognitive) {
                statuses.Add(assessment.ToCognitive());
            }

            return statuses;
        }
    }
}
