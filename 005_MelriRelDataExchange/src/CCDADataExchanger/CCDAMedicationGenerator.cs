/*
 * Selects the patient's medications for a date range and converts them to CCDA Medication objects.
 * It returns either the administered ones or those whose TypeID is in a fixed set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;
using Medication = BelneTor.CCDA.Medication;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAMedicationGenerator : CCDABase {
        public CCDAMedicationGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }
        /// <summary>
        /// The date filter uses StartDate: strictly after the date when isGreater is true, and on
        /// or before it otherwise.
        /// </summary>
        Func<PatientMedication, DateTime, bool, bool> GetFilter() {
            return (problem, date, isGreater) => isGreater ? problem.StartDate > date : problem.StartDate <= date;
        }

        public List<Medication> GetMedications(bool isAdministered, DateRange dateRange) {
            var results = new List<Medication>();
            var medications = _patient.PatientMedications.ToList();
            // The date filter runs on all medications, including deleted ones; deleted ones are
            // removed by the branch below.
            medications = FilterDataByDateRange(medications, dateRange, GetFilter());
            if (isAdministered) {
                medications =
                    medications.Where(p => p.IsAdministered && !p.IsDeleted).ToList();
            }
            else {
                // Outside the administered case, IsAdministered is not checked; only a TypeID of
                // 1, 2, 3, 7 or 8 and not being deleted matter.
                medications =
                    medications.Where(
                        p => (p.TypeID == 1 || p.TypeID == 2 || p.TypeID == 3 || p.TypeID == 7 || p.TypeID == 8) &&
                             !p.IsDeleted).
                        ToList();
            }


            foreach (var medication in medications) {
                results.Add(medication.ToMedication(_dc));
            }
            return results;
        }

    }
}
