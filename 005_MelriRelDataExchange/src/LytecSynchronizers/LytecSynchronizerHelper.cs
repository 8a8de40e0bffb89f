// Runs one Lytec sync: checks the Lytec database, prepares the practice tables, then syncs the chosen types after their dependencies.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.LytecSyncs;
using MelriRel.DataAccess;
using MelriRel.DataAccess.LytecEntities;
using MelriRel.DataExchange.LytecSynchronizers.Queries;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    /// <summary>
    /// Drives one sync run for a practice: validates the Lytec database, runs the DDL, builds the
    /// shared cache and dependency filters, then syncs each type in dependency order, reporting
    /// progress through the optional callback.
    /// </summary>
    public class LytecSynchronizerHelper
    {
        /// <summary>
        /// May be null; every notification goes through ?. so a run works without one.
        /// </summary>
        private readonly LytecCallback _callback;
        private readonly LytecConnectionConfig _config;
        /// <summary>
        /// Passed on to each synchronizer's Synchronize call.
        /// </summary>
        private readonly bool _sleepPerBatch;

        public LytecSynchronizerHelper(LytecCallback callback, LytecConnectionConfig config, bool sleepPerBatch)
        {
            _callback = callback;
            _config = config;
            _sleepPerBatch = sleepPerBatch;
        }

        // Synced record counts per type; empty when the Lytec database cannot be used.
        public IDictionary<LytecEntityType, LytecRecordCount> Synchronize(IList<LytecEntityType> entityTypes)
        {
            var counts = new Dictionary<LytecEntityType, LytecRecordCount>();
            var practiceDatabase = _config.PracticeDatabase;
            // Started is always raised; Completed follows only on the empty-request path and after
            // the loop, never on the early connection-failure returns.
            _callback?.TriggerStarted(new LytecSyncStartedData(entityTypes, practiceDatabase));
            if (entityTypes == null || entityTypes.Count == 0)
            {
                _callback?.TriggerCompleted(new LytecSyncCompletedData(counts, practiceDatabase));
                return counts;
            }
            LytecGlobalCache cache;
            IDictionary<LytecEntityType, string> filters;
            try
            {
                // Any failure in this block, whether an invalid database, the DDL, the cache load
                // or the filter queries, ends the run with an empty result.
                if (!LytecEntityMgr.IsValidLytecDatabase(_config.LytecConnectionString))
                {
                    _callback?.TriggerConnectionFailed(new LytecConnectionFailedData("The database is not a Lytec database (no Patient table).", practiceDatabase));
                    return counts;
                }
                L.Get<ILytecHelper>().ExecuteDDL(_config);
                using (var dc = L.Get<IDataContextWrapperFactory>().Create(_config.PracticeConnectionString))
                {
                    // Column and value mappings are read once into the cache, and the context is
                    // disposed; the cache is shared by the filter query and every synchronizer.
                    cache = new LytecGlobalCache(LytecColumnMapMgr.GetList(dc), LytecValueMappingMgr.GetList(dc, false), new List<int>());
                }
                filters = new DependencyFilterQuery(cache, _config).GetFilters(entityTypes);
            }
            catch (Exception ex)
            {
                _callback?.TriggerConnectionFailed(new LytecConnectionFailedData(ex.Message, practiceDatabase));
                _callback?.TriggerException(new LytecExceptionData(ex, null, practiceDatabase));
                return counts;
            }

            // Adds, recursively, the types the chosen ones depend on; each type added this way is
            // treated below as dependency-only.
            var ordered = SynchronizerFactory.GetRecursiveDependencyEntityTypes(entityTypes);
            _callback?.TriggerOrdered(new LytecSyncOrderData(ordered, practiceDatabase));
            foreach (var type in ordered)
            {
                bool dependencyOnly = !entityTypes.Contains(type);
                // A type added only as a dependency is synced only for the rows the chosen types refer to.
                if (dependencyOnly && !filters.ContainsKey(type))
                {
                    continue;
                }
                try
                {
                    // Chosen types get no filter and sync in full; a dependency-only type gets its
                    // key query from filters.
                    var data = new SynchronizerData(_config, cache, dependencyOnly ? filters[type] : null);
                    var synchronizer = SynchronizerFactory.CreateSynchronizer(type, data);
                    // A type without a synchronizer is left out of counts instead of failing.
                    if (synchronizer != null)
                    {
                        // counts holds only types whose synchronizer returned; a type that threw
                        // has no entry.
                        counts[type] = synchronizer.Synchronize(_callback, _sleepPerBatch);
                    }
                }
                catch (Exception ex)
                {
                    // One failing table does not stop the others.
                    _callback?.TriggerException(new LytecExceptionData(ex, type, practiceDatabase));
                }
            }
            _callback?.TriggerCompleted(new LytecSyncCompletedData(counts, practiceDatabase));
            return counts;
        }
    }
}
