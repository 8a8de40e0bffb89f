/*
 * Works out which entities of one matching type an HL7 message selects, and honours matchings
 * flagged as branches. The caller passes a GetEntities callback that does the lookup.
 * FindBranchMatchedEntities gives that callback subsets of the connection's matchings. It wraps
 * the outcome in a MatchedEntity that records whether branches applied, which Function was chosen
 * and the matched IDs.
 */
using System.Collections.Generic;
using System.Linq;

using HL7Lib.Base;

using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;

using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers
{
    public sealed class MatchedFinderHelper
    {
        /// <summary>
        /// This is the lookup callback. Its last flag is false for include and non-branch lookups
        /// and true for the exclude lookup.
        /// </summary>
        public delegate IList<IDName> GetEntities(IDataContextWrapper dc, HL7Message message, HL7Connection connection,
            IList<HL7ConnectionEntityMatching> entityMatchings, HL7GlobalCache cache, IHL7JobLogger logger,
            bool negationIfFiltered);

        public static MatchedEntity FindBranchMatchedEntities(IDataContextWrapper dc, HL7Message message,
            HL7Connection connection, HL7EntityMatchingType type, IHL7JobLogger logger, HL7GlobalCache cache,
            GetEntities getEntities)
        {
            var entityMatchings = connection.GetEntityMatchings(type).ToList();
            // A single branch-flagged matching switches to branch mode. GetBranchMatchings then
            // keeps only IsBranch entries, so non-branch matchings are dropped.
            if (BranchDefined(entityMatchings))
            {
                var includeMatchings = GetBranchMatchings(entityMatchings, Function.Include);
                var matchedIncludeItemIDs = getEntities(dc, message, connection, includeMatchings, cache, logger, false);
                // Include wins once it yields at least one ID, and then the exclude matchings are
                // never queried.
                if (matchedIncludeItemIDs.Count > 0)
                {
                    return new MatchedEntity(true, Function.Include, matchedIncludeItemIDs);
                }
                var excludeMatchings = GetBranchMatchings(entityMatchings, Function.Exclude);
                var matchedExcludeItemIDs = getEntities(dc, message, connection, excludeMatchings, cache, logger,
                                                        true);
                // An empty exclude result gives Exclude with that empty list. A non-empty one
                // falls through to All with a new empty list, so the excluded hits themselves are
                // not returned.
                if (matchedExcludeItemIDs.Count == 0)
                {
                    return new MatchedEntity(true, Function.Exclude, matchedExcludeItemIDs);
                }
                return new MatchedEntity(true, Function.All, new List<IDName>());
            }
            var matchedItemIDs = getEntities(dc, message, connection, entityMatchings, cache, logger, false);
            return new MatchedEntity(false, Function.All, matchedItemIDs);
        }

        private static List<HL7ConnectionEntityMatching> GetBranchMatchings(IList<HL7ConnectionEntityMatching> entityMatchings, Function function)
        {
            // The enum is cast to int because the stored Function value is compared as an int.
            return entityMatchings.Where(x => x.IsBranch && x.Function == (int)function).ToList();
        }

        private static bool BranchDefined(IList<HL7ConnectionEntityMatching> matchings)
        {
            return matchings.Any(x => x.IsBranch);
        }
    }
}
