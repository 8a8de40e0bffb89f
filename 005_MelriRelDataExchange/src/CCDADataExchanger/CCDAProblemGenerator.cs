/*
 * Builds CCDA problem, procedure and encounter diagnosis lists from the patient's PatientProblems
 * collection. Each public method selects records by TypeID, drops deleted ones, narrows the rest
 * and maps each survivor through its own conversion method. Problems and procedures are narrowed
 * by the inherited FilterDataByDateRange using the HospitalAdmit predicate from GetFilter.
 * Encounter diagnoses are narrowed by an optional calendar-day match on DateIdentified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class CCDAProblemGenerator : CCDABase
    {
        public CCDAProblemGenerator(IDataContextWrapper dc, Patient patient)
            : base(dc, patient)
        {
        }

        public List<Problem> GetProblems(DateRange dateRange)
        {
            var problems = new List<Problem>();
            // Only records with TypeID 1 or 6 that are not deleted are taken, and ToList turns
            // them into a list so the filtered result can replace it.
            var patientProblems = _patient.PatientProblems.Where(p => (p.TypeID == 1 || p.TypeID == 6)
                                                                  && !p.IsDeleted).ToList();

            patientProblems = FilterDataByDateRange(patientProblems, dateRange, GetFilter());

            foreach (var item in patientProblems)
            {
                // Records without a primary diagnosis code are skipped, so the result can hold
                // fewer items than the filtered list.
                if (item.PrimaryDiagnosisCode != null)
                    problems.Add(item.ToProblem());
            }

            return problems;
        }

        public List<Procedure> GetProcedures(Practice practice, DateRange dateRange)
        {
            var procedures = new List<Procedure>();
            var patientProblems = _patient.PatientProblems
                                          .Where(p => p.TypeID == 4
                                                      && !p.IsDeleted).ToList();

            patientProblems = FilterDataByDateRange(patientProblems, dateRange, GetFilter());

            foreach (var item in patientProblems)
            {
                // A procedure is emitted only when it has a primary procedure code that is not
                // flagged as an encounter, and the practice is passed to each conversion.
                if (item.PrimaryProcedureCode != null && !item.PrimaryProcedureCode.IsEncounter)
                    procedures.Add(item.ToProcedure(practice));
            }

            return procedures;
        }
        /// <summary>
        /// Builds the date predicate handed to FilterDataByDateRange: with isGreater false it tests
        /// HospitalAdmit on or before the date, and with true it tests strictly after it.
        /// </summary>
        private Func<PatientProblem, System.DateTime, bool, bool> GetFilter()
        {
            return new Func<PatientProblem, DateTime, bool, bool>((problem, date, isGreater) =>
            {
                if (!isGreater)
                    return problem.HospitalAdmit <= date;
                else
                    return problem.HospitalAdmit > date;
            });
        }

        /// <summary>
        /// Gets the encounter diagnosises.
        /// </summary>
        /// <param name="startDateTime">The start date time.</param>
        public List<EncounterDiagnosis> GetEncounterDiagnosises(DateTime? startDateTime = null)
        {
            var encounterDiagnosises = new List<EncounterDiagnosis>();
            var patientProblems = _patient.PatientProblems.Where(p => p.TypeID == 3
                                                                   && !p.IsDeleted).ToList();

            if (startDateTime.HasValue)
            {
                // Compares calendar days only, so a diagnosis identified at 14:30 matches a start
                // of 09:00 on the same day.
                patientProblems = patientProblems.Where(p => p.DateIdentified.Date == startDateTime.Value.Date)
                                                 .ToList();
            }

            #region Maps to CCDA objects
            foreach (var item in patientProblems.Where(x => x.PrimaryDiagnosisCode != null))
            {
                var encounterDiagnoisis = item.ToEncounterDiagnosis(_dc);

                // ToEncounterDiagnosis, which receives the data context, can return null, and such
                // results are dropped rather than added.
                if (encounterDiagnoisis != null)
                    encounterDiagnosises.Add(encounterDiagnoisis);
            }

            #endregion

            return encounterDiagnosises;
        }
    }
}
