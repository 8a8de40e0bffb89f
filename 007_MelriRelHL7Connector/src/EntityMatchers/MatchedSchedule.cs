/*
 * Extends the matched-patient result with the schedule IDs a message matched. Instances come only
 * from CreateMe, which sets the schedule list as given.
 */
using System.Collections.Generic;

using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.BizEntities;

using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers
{
    public class MatchedSchedule : MatchedPatient
    {
        private IList<IDName> _schedules;

        public IList<IDName> Schedules
        {
            get { return _schedules; }
        }

        private MatchedSchedule(IList<IDName> patientIDs, IList<IDName> providerIDs, Function function)
            : base(patientIDs, providerIDs, function)
        {
        }

        public static MatchedSchedule CreateMe(IList<IDName> schedules, IList<IDName> patientIDs,
                                               IList<IDName> providerIDs, Function function)
        {
            return new MatchedSchedule(patientIDs, providerIDs, function) { _schedules = schedules };
        }
    }
}
