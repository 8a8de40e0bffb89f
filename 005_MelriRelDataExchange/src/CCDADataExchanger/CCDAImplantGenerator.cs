/*
 * Converts every implantable device record of the patient into a CCDA Implant, in collection
 * order, with no filtering by deletion or date.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAImplantGenerator : CCDABase {
        public CCDAImplantGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public List<Implant> GetImplants() {

            var result = new List<Implant>();
            foreach (var implant in _patient.PatientImplantableDevices) {
                result.Add(implant.ToImplant());
            }
            return result;
        }

    }
}
