/*
 * Turns the patient's non-deleted allergy records into CCDA Allergy objects, pairing each one with
 * the patient's latest allergy review.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;
using Allergy = BelneTor.CCDA.Allergy;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAAllergyGenerator : CCDABase {
        public CCDAAllergyGenerator(IDataContextWrapper dc, Patient patient)
            : base(dc, patient) {
        }

        public List<Allergy> GetAllergies() {
            var alle = new List<Allergy>();
            // Deleted allergies are skipped. The review lookup runs once per allergy, and the same
            // latest Allergies review is passed to every ToAllergy call.
            foreach (var pa in _patient.PatientAllergies.Where(x => !x.IsDeleted)) {
                var review = PatientReviewMgr.Instance.GetLatest(_dc, _patient.ID, ReviewType.Allergies);
                alle.Add(pa.ToAllergy(review));
            }

            return alle;
        }
    }
}
