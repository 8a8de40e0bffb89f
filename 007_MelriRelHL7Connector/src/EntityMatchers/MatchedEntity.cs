/*
 * Holds the result of matching one kind of entity: the matched ID/name pairs, a branch flag and a
 * Function. It turns that result into a MatchedPatient or MatchedSchedule, together with the
 * related providers and patients.
 */
using System.Collections.Generic;
using MelriRel.DataAccess.BizEntities;
using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers {
    public class MatchedEntity {
        public bool IsBranch { get; private set; }
        public Function Function { get; private set; }
        public IList<IDName> Entities { get; private set; }
        public MatchedEntity(bool isBranch, Function function, IList<IDName> entities) {
            IsBranch = isBranch;
            Function = function;
            Entities = entities;
        }

        /// <summary>
        /// When IsBranch is false, the stored Function is ignored. An empty list yields
        /// MatchingNone, and any non-empty list yields MatchingOneFromMultiple.
        /// </summary>
        public MelriRel.BussinessManager.HL7.MatchedPatient CreateMatchedPatient(IList<IDName> providers) {
            if (IsBranch) {
                return MelriRel.BussinessManager.HL7.MatchedPatient.CreateInstance(Entities, providers, Function);
            }
            return MelriRel.BussinessManager.HL7.MatchedPatient.CreateInstance(Entities, providers, Entities.Count == 0 ? Function.MatchingNone : Function.MatchingOneFromMultiple);
        }
        /// <summary>
        /// Applies the same Function choice as CreateMatchedPatient, and also passes the matched
        /// patients.
        /// </summary>
        public MatchedSchedule CreateMatchedScheduleID(IList<IDName> patients, IList<IDName> providers) {
            if (IsBranch) {
                return MatchedSchedule.CreateMe(Entities, patients, providers, Function);
            }
            return MatchedSchedule.CreateMe(Entities, patients, providers, Entities.Count == 0 ? Function.MatchingNone : Function.MatchingOneFromMultiple);
        }
    }
}
