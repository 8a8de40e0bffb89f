/*
 * Finds the schedules, patients and providers that an HL7 message matches on a connection, and
 * merges them into one result. Schedules go through the branch-aware MatchedFinderHelper, with the
 * schedule SQL builder as the callback. Patients and providers use their builders directly. One
 * HL7GlobalCache is built per call and shared by all three lookups.
 */
using System.Linq;

using HL7Lib.Base;

using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.EntityMatchers
{
    public sealed class MatchedScheduleFinder : IMatchedPatientFinder
    {
        private readonly IHL7JobLogger _logger;

        public MatchedScheduleFinder(IHL7JobLogger logger)
        {
            _logger = logger;
        }

        public MatchedPatient FindMatchedPatient(IDataContextWrapper dc, HL7Message message, HL7Connection connection)
        {
            // A null connection returns the empty result before any cache or database work.
            if (connection == null)
            {
                return MatchedPatient.Emtpy;
            }
            var cache = HL7GlobalCache.Create(dc);
            var branchMatching = FindMatchedSchedules(dc, message, connection, cache);
            var matchedSchedulePatients = FindMatchedPatients(dc, message, connection, cache);
            var matchedScheduleProviders = FindMatchedProviders(dc, message, connection, cache);
            // The MatchedEntity from the schedule step builds the final result from the patient
            // and provider lists.
            return branchMatching.CreateMatchedScheduleID(matchedSchedulePatients, matchedScheduleProviders);
        }

        private MatchedEntity FindMatchedSchedules(IDataContextWrapper dc, HL7Message message, HL7Connection connection,
            HL7GlobalCache cache)
        {
            return MatchedFinderHelper.FindBranchMatchedEntities(dc, message, connection,
                HL7EntityMatchingType.Schedule, _logger, cache, ScheduleMatchingSqlBuilder.GetSchedules);
        }

        private System.Collections.Generic.IList<WinApp.Objects.IDName> FindMatchedProviders(IDataContextWrapper dc, HL7Message message,
            HL7Connection connection, HL7GlobalCache cache)
        {
            // Providers get no branch handling. Every provider matching is passed, whatever its
            // IsBranch flag.
            var entityMatchings = connection.GetEntityMatchings(HL7EntityMatchingType.Provider).ToList();
            return ProviderMatchingSqlBuilder.GetProviders(dc, message, connection, cache, entityMatchings, _logger);
        }

        private System.Collections.Generic.IList<WinApp.Objects.IDName> FindMatchedPatients(IDataContextWrapper dc, HL7Message message,
            HL7Connection connection, HL7GlobalCache cache)
        {
            var entityMatchings = connection.GetEntityMatchings(HL7EntityMatchingType.Patient).ToList();
            // The arguments follow the GetEntities delegate order, and the final flag is passed as
            // false.
            return PatientMatchingSqlBuilder.GetPatients(dc, message, connection, entityMatchings, cache, _logger, false);
        }
    }
}
