/*
 * Produces CCDA encounters for a patient, either from its non-deleted clinical encounter records
 * or from problems that carry a diagnosis or procedure code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAEncounterGenerator : CCDABase {
        public CCDAEncounterGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public List<Encounter> GetEncounters(Practice practice) {
            return
                _patient.PatientClinicalEncounters.Where(x => !x.IsDeleted)
                    .ToList()
                    .Select(x => x.ToEncounter(practice)).ToList();
        }

        public List<Encounter> GetProblemEncounters(Practice practice, DateTime? startDateTime = null) {
            var results = new List<Encounter>();
            // Only problems with TypeID 3 that are not deleted are considered.
            var items = _patient.PatientProblems.Where(p => p.TypeID == 3 && !p.IsDeleted).ToList();
            if (startDateTime.HasValue) {
                // The optional start date compares calendar days only, so any time of day on that
                // date passes.
                items = items.Where(p => p.DateIdentified.Date == startDateTime.Value.Date).ToList();
            }

            // A problem needs a primary diagnosis code or a primary procedure code to become an
            // encounter.
            foreach (var problem in items.Where(x => x.PrimaryDiagnosisCode != null || x.PrimaryProcedureCode != null)) {
                results.Add(problem.ToEncounter(_dc, practice));
            }

            return results;
        }

    }
}
