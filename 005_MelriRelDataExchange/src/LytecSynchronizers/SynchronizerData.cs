/*
 * Bundles the connection settings, Lytec helper, global cache, filtered select SQL and last sync
 * times that a synchronizer is built with; all are set at construction and read-only afterwards.
 */
using MelriRel.DataAccess;
using System.Collections.Generic;
using WinApp.UICommon;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public struct SynchronizerData
    {
        public LytecConnectionConfig ConnectionConfig { get; private set; }
        public string PracticeDatabase => ConnectionConfig?.PracticeDatabase;

        public ILytecHelper LytecHelper { get; private set; }

        public LytecGlobalCache GlobalCache { get; private set; }

        public string SelectSqlWithWhere { get; private set; }

        public IReadOnlyList<LytecLastSyncDateTime> LastSyncDateTimes { get; private set; }

        public SynchronizerData(
            LytecConnectionConfig connectionConfig
            , LytecGlobalCache globalCache, string selectSqlWithWhere)
        {
            ConnectionConfig = connectionConfig;
            this.LytecHelper = L.Get<ILytecHelper>();
            this.GlobalCache = globalCache;
            this.SelectSqlWithWhere = selectSqlWithWhere;
            // Sync times are loaded from the practice connection string right away, so
            // connectionConfig must not be null here, even though PracticeDatabase tolerates a
            // null config such as the one in a default struct.
            this.LastSyncDateTimes = LytecLastSyncDateTime.CreateInstances(connectionConfig.PracticeConnectionString);
        }
    }
}
