/*
 * Flattens all of the patient's chief complaints into one string.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAChiefComplaintGenerator : CCDABase {
        public CCDAChiefComplaintGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public string GetChiefcomplaint() {
            string results = string.Empty;

            foreach (var patientChiefComplaint in _patient.PatientChiefComplaints) {

                // Each complaint adds a Description and Date pair that starts with a space. With
                // no complaints the result stays empty, and the date format follows the current
                // culture.
                results += " Description:" + patientChiefComplaint.Description + " Date:" + patientChiefComplaint.ComplaintDate.ToShortDateString();
            }

            return results;
        }

    }
}
