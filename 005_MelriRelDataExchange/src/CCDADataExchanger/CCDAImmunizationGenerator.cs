/*
 * Returns the patient's non-deleted immunizations within a date range as CCDA Immunization
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;
using Immunization = BelneTor.CCDA.Immunization;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAImmunizationGenerator : CCDABase {
        public CCDAImmunizationGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }
        /// <summary>
        /// This comparison is handed to the base date-range filter. With isGreater true, an
        /// injection must be strictly after the date; otherwise it must be on or before it.
        /// </summary>
        Func<PatientImmunization, DateTime, bool, bool> GetFilter() {
            return (problem, date, isGreater) => isGreater ? problem.InjectionDate > date : problem.InjectionDate <= date;
        }
        public List<Immunization> GetImmunizations(DateRange dateRange) {
            var medications = _patient.PatientImmunizations.Where(p => !p.IsDeleted).ToList();
            medications = FilterDataByDateRange(medications, dateRange, GetFilter());

            // Records whose conversion returns null are dropped from the result.
            return
                medications.ToList()
                    .Select(x => x.ToImmunization()).Where(x => x != null).ToList();
        }
    }
}
