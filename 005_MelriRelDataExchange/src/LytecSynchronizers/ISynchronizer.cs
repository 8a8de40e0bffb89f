/*
 * Contract for a Lytec synchronizer that returns record counts, can pause per batch and lists the
 * types it depends on.
 */
using System.Collections.Generic;

using MelriRel.DataAccess;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public interface ISynchronizer
    {
        LytecRecordCount Synchronize(LytecCallback callback, bool sleepPerBatch);

        IList<System.Type> GetDependencies();
    }
}
