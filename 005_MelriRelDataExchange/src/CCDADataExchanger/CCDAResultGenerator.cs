/*
 * Converts the patient's top-level, non-deleted lab results that have a lab name into CCDA
 * results.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAResultGenerator:CCDABase {
        public CCDAResultGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }
        public List<Result> GetResults() {
            // The lab-name and null checks run in memory after ToList, and results whose
            // conversion returns null are dropped.
            return
                _patient.PatientLabResults.Where(p => !p.IsDeleted && !p.ParentID.HasValue)
                    .ToList().Where(x => x.LabName != null)
                    .Select(x => x.ToResult(_dc)).Where(x => x != null).ToList(); ;
        }
    }
}
