/*
 * Finds the patients and providers that one HL7 message refers to on a given connection.
 * FindMatchedPatient builds a single HL7GlobalCache from the data context and shares it between
 * two searches. Patients are found through the branch-matching helper, with
 * PatientMatchingSqlBuilder.GetPatients as the query step. Providers are found from the
 * connection's Provider rules. The provider list is then attached to the patient result.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;
using WinApp.DataAccess;
using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers
{
    public sealed class MatchedPatientFinder : IMatchedPatientFinder
    {
        /// <summary>
        /// The same logger is passed to both searches, so their matching summaries go to this job's
        /// log.
        /// </summary>
        private readonly IHL7JobLogger _logger;

        public MatchedPatientFinder(IHL7JobLogger logger)
        {
            _logger = logger;
        }

        public MatchedPatient FindMatchedPatient(IDataContextWrapper dc, HL7Lib.Base.HL7Message message, HL7Connection connection)
        {
            // Without a connection there are no matching rules, so the empty result is returned
            // before any cache or query work.
            if (connection == null)
            {
                return MatchedPatient.Emtpy;
            }
            var cache = HL7GlobalCache.Create(dc);
            var matchedEntity = FindMatchedPatients(dc, message, connection, cache);
            var providers = FindMatchedProviders(dc, message, connection, cache);
            return matchedEntity.CreateMatchedPatient(providers);
        }

        private MatchedEntity FindMatchedPatients(IDataContextWrapper dc, HL7Lib.Base.HL7Message message, HL7Connection connection, HL7GlobalCache cache)
        {
            return MatchedFinderHelper.FindBranchMatchedEntities(dc, message, connection, HL7EntityMatchingType.Patient, _logger, cache, PatientMatchingSqlBuilder.GetPatients);
        }

        private IList<IDName> FindMatchedProviders(IDataContextWrapper dc, HL7Lib.Base.HL7Message message, HL7Connection connection, HL7GlobalCache cache)
        {
            // ToList materializes the Provider rules once, so GetProviders works on a fixed list.
            IList<HL7ConnectionEntityMatching> entityMatchings = connection.GetEntityMatchings(HL7EntityMatchingType.Provider).ToList();
            return ProviderMatchingSqlBuilder.GetProviders(dc, message, connection, cache, entityMatchings, _logger);
        }
    }
}
