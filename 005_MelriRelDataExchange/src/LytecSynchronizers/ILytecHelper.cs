/*
 * Contract for Lytec data access during synchronisation: paged reads of rows changed since the
 * last sync, a single-row read, copying and deleting per-session local modified-ID records, and
 * running DDL.
 */
using System;

using MelriRel.DataAccess;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public interface ILytecHelper
    {
        SelectSqlDataTable GetLytecDataSinceLastSynced(LytecSqlStringBuilder sqlStringBuilder, LytecPageInfo pageInfo, Guid sessionID);

        LytecDataTable GetTop1LytecDataTable(LytecSqlStringBuilder builder);

        void DeleteLocalIDModified(LytecSqlStringBuilder sqlStringBuilder, Guid sessionID);

        int CopyIDModifiedToLocal(LytecSqlStringBuilder sqlStringBuilder, Guid sessionID, LytecEntityType type, string existsWhere);

        void ExecuteDDL(LytecConnectionConfig connectionConfig);
    }
}
