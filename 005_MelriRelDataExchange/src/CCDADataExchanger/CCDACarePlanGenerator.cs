/*
 * Builds the CCDA care-plan sections for one patient: goals, health concerns, care plans,
 * instructions, referrals and assessments. Each section is read from a collection on the patient
 * and converted item by item. The methods share only the patient and data context from the base
 * class, so they can be called in any order. Most of them drop items whose text is empty, while
 * instructions pass through with no filter.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDACarePlanGenerator : CCDABase {
        public CCDACarePlanGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public List<Goal> GetGoals() {
            var results = new List<Goal>();
            foreach (var patientCarePlanGoal in _patient.PatientCarePlanGoals) {
                // Whitespace-only descriptions pass this check. The value is always N/A, and the
                // id is goal_ plus the record ID, so ID 12 gives goal_12.
                if (!string.IsNullOrEmpty(patientCarePlanGoal.Description)) {
                    results.Add(new Goal() {
                        text = patientCarePlanGoal.Description,
                        value = "N/A",
                        id = "goal_" + patientCarePlanGoal.ID,
                        date = patientCarePlanGoal.Date.ToString(DateFullFormat)
                    });

                }
            }

            return results;
        }

        public List<HealthConcern> GetHealthConcerns() {
            var results = new List<HealthConcern>();
            foreach (var patientCarePlanHealthConcern in _patient.PatientCarePlanHealthConcerns) {
                if (!string.IsNullOrEmpty(patientCarePlanHealthConcern.Description)) {
                    results.Add(patientCarePlanHealthConcern.ToHealthConcern());
                }
            }

            return results;
        }

        public List<CarePlan> GetCarePlans() {

            var result = new List<CarePlan>();
            // from assessments
            foreach (var patientCarePlan in _patient.PatientCarePlans) {
                // Treatment-plan text is used first and the assessment text is the fallback; a
                // plan with neither is left out.
                var text = patientCarePlan.GetTreamtPlans();
                if (string.IsNullOrEmpty(text)) {
                    text = patientCarePlan.Assessment;
                }
                if (!string.IsNullOrEmpty(text)) {
                    result.Add(patientCarePlan.ToCarePlan(text));
                }
            }

            // from orders
            foreach (var patientOrder in _patient.PatientOrders.Where(p => p.StatusID == 1 && !p.IsDeleted)) {
                // Orders are appended after all assessment-based plans, and only orders with
                // StatusID 1 that are not deleted are included.
                result.Add(patientOrder.ToCarePlan());
            }


            return result;
        }

        public List<Instructions> GetInstructions() {
            var result = new List<Instructions>();
            foreach (var patientCarePlanInstruction in _patient.PatientCarePlanInstructions) {
                result.Add(patientCarePlanInstruction.ToInstruction());
            }
            return result;
        }

        public List<Referral> GetReferrals() {
            var result = new List<Referral>();
            foreach (var patientCarePlanReferral in _patient.PatientCarePlanReferrals) {
                result.Add(patientCarePlanReferral.ToReferral(_dc));
            }
            // Every referral is converted first, and then those whose converted Details is null,
            // empty or whitespace are dropped.
            return result.Where(x => !string.IsNullOrWhiteSpace(x.Details)).ToList();
        }

        public List<Assesment> GetAssessments() {
            var result = new List<Assesment>();
            foreach (var patientCarePlan in _patient.PatientCarePlans) {
                // Only plans with assessment text produce an assessment entry.
                if (!string.IsNullOrEmpty(patientCarePlan.Assessment)) {
                    result.Add(patientCarePlan.ToAssesment());
                }

            }
            return result;
        }

    }

}
