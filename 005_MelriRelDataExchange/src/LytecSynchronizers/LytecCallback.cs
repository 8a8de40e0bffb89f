// Events of a Lytec sync run (run, table and record level), each with its data and a line for the Lytec log.
using System;
using System.Collections.Generic;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    /// <summary>
    /// Message is built each time it is read. Log writes it to the ILytecLogger from L under the
    /// practice database, and does nothing when L returns no logger.
    /// </summary>
    public abstract class LytecEventData
    {
        protected LytecEventData(string practiceDatabase)
        {
            PracticeDatabase = practiceDatabase;
        }

        public string PracticeDatabase { get; }

        public abstract string Message { get; }

        public void Log()
        {
            L.Get<ILytecLogger>()?.Debug(Message, PracticeDatabase);
        }
    }

    /// <summary>
    /// The base of the events that concern a single Lytec table.
    /// </summary>
    public abstract class LytecTableEventData : LytecEventData
    {
        protected LytecTableEventData(LytecEntityType entityType, string practiceDatabase) : base(practiceDatabase)
        {
            EntityType = entityType;
        }

        public LytecEntityType EntityType { get; }
    }

    public class LytecSyncStartedData : LytecEventData
    {
        public LytecSyncStartedData(IList<LytecEntityType> entityTypes, string practiceDatabase) : base(practiceDatabase)
        {
            EntityTypes = entityTypes;
        }

        public IList<LytecEntityType> EntityTypes { get; }

        /// <summary>
        /// For example, entity types A and B give "Lytec sync started: A, B."
        /// </summary>
        public override string Message => "Lytec sync started: " + string.Join(", ", EntityTypes) + ".";
    }

    public class LytecConnectionFailedData : LytecEventData
    {
        public LytecConnectionFailedData(string reason, string practiceDatabase) : base(practiceDatabase)
        {
            Reason = reason;
        }

        public string Reason { get; }

        /// <summary>
        /// Reason is written after the text as given, so it should read as a sentence.
        /// </summary>
        public override string Message => "Lytec sync stopped: " + Reason;
    }

    public class LytecSyncOrderData : LytecEventData
    {
        public LytecSyncOrderData(IList<LytecEntityType> orderedEntityTypes, string practiceDatabase) : base(practiceDatabase)
        {
            OrderedEntityTypes = orderedEntityTypes;
        }

        public IList<LytecEntityType> OrderedEntityTypes { get; }

        /// <summary>
        /// The types are listed in the order the list holds them, which is the order in which the
        /// tables were synced.
        /// </summary>
        public override string Message => "Lytec tables synced in this order: " + string.Join(", ", OrderedEntityTypes) + ".";
    }

    public class LytecSyncCompletedData : LytecEventData
    {
        public LytecSyncCompletedData(IDictionary<LytecEntityType, LytecRecordCount> counts, string practiceDatabase) : base(practiceDatabase)
        {
            Counts = counts;
        }

        public IDictionary<LytecEntityType, LytecRecordCount> Counts { get; }

        /// <summary>
        /// Lists each table as key, synced count and total count in the dictionary's enumeration
        /// order. For example, {A: 8 of 10} gives "Lytec sync completed: A 8/10."
        /// </summary>
        public override string Message
        {
            get
            {
                var parts = new List<string>();
                foreach (var count in Counts)
                {
                    parts.Add(count.Key + " " + count.Value.SyncedCount + "/" + count.Value.TotalCount);
                }
                return "Lytec sync completed: " + string.Join(", ", parts) + ".";
            }
        }
    }

    public class LytecExceptionData : LytecEventData
    {
        public LytecExceptionData(Exception exception, LytecEntityType entityType, string practiceDatabase) : base(practiceDatabase)
        {
            Exception = exception;
            EntityType = entityType;
        }

        public Exception Exception { get; }

        public LytecEntityType EntityType { get; }

        /// <summary>
        /// A null EntityType is written as "the database"; the stack trace follows the exception
        /// message on a new line.
        /// </summary>
        public override string Message => "Lytec sync of " + (EntityType?.ToString() ?? "the database") + " failed: " + Exception.Message + Environment.NewLine + Exception.StackTrace;
    }

    public class LytecTableBeforeStartingData : LytecTableEventData
    {
        public LytecTableBeforeStartingData(LytecEntityType entityType, string practiceDatabase) : base(entityType, practiceDatabase) { }

        /// <summary>
        /// Raised for a table before its rows are counted.
        /// </summary>
        public override string Message => "Checking Lytec table " + EntityType + ".";
    }

    public class LytecTableStartedData : LytecTableEventData
    {
        public LytecTableStartedData(int totalCount, LytecEntityType entityType, string practiceDatabase) : base(entityType, practiceDatabase)
        {
            TotalCount = totalCount;
        }

        public int TotalCount { get; }

        /// <summary>
        /// TotalCount is the number of changed rows found for this table.
        /// </summary>
        public override string Message => "Syncing " + TotalCount + " changed rows of Lytec table " + EntityType + ".";
    }

    public class IDModifiedCopiedEmptyData : LytecTableEventData
    {
        public IDModifiedCopiedEmptyData(LytecEntityType entityType, string practiceDatabase) : base(entityType, practiceDatabase) { }

        /// <summary>
        /// Raised in place of the started event when a table has no changed rows.
        /// </summary>
        public override string Message => "No changed rows in Lytec table " + EntityType + ".";
    }

    public class LytecTableLastBatchData : LytecTableEventData
    {
        public LytecTableLastBatchData(int totalCount, LytecEntityType entityType, string practiceDatabase) : base(entityType, practiceDatabase)
        {
            TotalCount = totalCount;
        }

        public int TotalCount { get; }

        /// <summary>
        /// TotalCount is the row count given for the last batch.
        /// </summary>
        public override string Message => "Last batch of Lytec table " + EntityType + " done (" + TotalCount + " rows).";
    }

    public class LytecTableCompletedData : LytecTableEventData
    {
        public LytecTableCompletedData(LytecRecordCount count, LytecEntityType entityType, string practiceDatabase) : base(entityType, practiceDatabase)
        {
            Count = count;
        }

        public LytecRecordCount Count { get; }

        /// <summary>
        /// For example, 8 synced of 10 gives "Lytec table A synced: 8 of 10 rows."
        /// </summary>
        public override string Message => "Lytec table " + EntityType + " synced: " + Count.SyncedCount + " of " + Count.TotalCount + " rows.";
    }

    public class LytecInvalidTableSchemaData : LytecTableEventData
    {
        public LytecInvalidTableSchemaData(LytecEntityType entityType, ModelStateDictionary modelState, string practiceDatabase) : base(entityType, practiceDatabase)
        {
            ModelState = modelState;
        }

        public ModelStateDictionary ModelState { get; }

        /// <summary>
        /// The table's schema errors come from ModelState.GetErrorMessage, and the table is left
        /// out.
        /// </summary>
        public override string Message => "Lytec table " + EntityType + " skipped: " + ModelState.GetErrorMessage();
    }

    public class LytecRecordCompletedData : LytecTableEventData
    {
        public LytecRecordCompletedData(int processedCount, int totalCount, LytecEntityType entityType, string practiceDatabase) : base(entityType, practiceDatabase)
        {
            ProcessedCount = processedCount;
            TotalCount = totalCount;
        }

        public int ProcessedCount { get; }

        public int TotalCount { get; }

        /// <summary>
        /// A progress line, for example "A: 40/100.", where ProcessedCount counts the rows handled
        /// so far.
        /// </summary>
        public override string Message => EntityType + ": " + ProcessedCount + "/" + TotalCount + ".";
    }

    // A Lytec row left out of the sync; Position counts within its page.
    public abstract class LytecInvalidRecordDataBase : LytecEventData
    {
        protected LytecInvalidRecordDataBase(SlimLytecTable table, int position, string lytecPKID, string practiceDatabase) : base(practiceDatabase)
        {
            Table = table;
            Position = position;
            LytecPKID = lytecPKID;
        }

        /// <summary>
        /// Table supplies the entity type for Message.
        /// </summary>
        public SlimLytecTable Table { get; }

        public int Position { get; }

        public string LytecPKID { get; }
    }

    public class LytecInvalidRecordData : LytecInvalidRecordDataBase
    {
        public LytecInvalidRecordData(SlimLytecTable table, int position, string lytecPKID, ModelStateDictionary modelState, string practiceDatabase)
            : base(table, position, lytecPKID, practiceDatabase)
        {
            ModelState = modelState;
        }

        public ModelStateDictionary ModelState { get; }

        /// <summary>
        /// The row is left out for the validation errors held in ModelState.
        /// </summary>
        public override string Message => Table.EntityType + " row " + LytecPKID + " skipped: " + ModelState.GetErrorMessage();
    }

    public class LytecDuplicateNameRecordData : LytecInvalidRecordDataBase
    {
        public LytecDuplicateNameRecordData(SlimLytecTable table, int position, string lytecPKID, string name, string practiceDatabase)
            : base(table, position, lytecPKID, practiceDatabase)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The row is not added as new; it is tied to the existing record with the same name.
        /// </summary>
        public override string Message => Table.EntityType + " row " + LytecPKID + " linked to the existing record \"" + Name + "\".";
    }

    /// <summary>
    /// Groups the table-level handlers; any of them may be null, and LytecCallback then ignores
    /// that event.
    /// </summary>
    public class LytecTableCallback
    {
        public LytecTableCallback(Action<LytecTableBeforeStartingData> beforeStarting, Action<LytecTableStartedData> started,
            Action<IDModifiedCopiedEmptyData> idModifiedCopiedEmpty, Action<LytecTableLastBatchData> lastBatch,
            Action<LytecTableCompletedData> completed, Action<LytecInvalidTableSchemaData> invalidTableSchema)
        {
            BeforeStarting = beforeStarting;
            Started = started;
            IDModifiedCopiedEmpty = idModifiedCopiedEmpty;
            LastBatch = lastBatch;
            Completed = completed;
            InvalidTableSchema = invalidTableSchema;
        }

        public Action<LytecTableBeforeStartingData> BeforeStarting { get; }
        public Action<LytecTableStartedData> Started { get; }
        public Action<IDModifiedCopiedEmptyData> IDModifiedCopiedEmpty { get; }
        public Action<LytecTableLastBatchData> LastBatch { get; }
        public Action<LytecTableCompletedData> Completed { get; }
        public Action<LytecInvalidTableSchemaData> InvalidTableSchema { get; }
    }

    /// <summary>
    /// Groups the row-level handlers; both the invalid-row and duplicate-name events go to Invalid.
    /// </summary>
    public class LytecRecordCallback
    {
        public LytecRecordCallback(Action<LytecRecordCompletedData> completed, Action<LytecInvalidRecordDataBase> invalid)
        {
            Completed = completed;
            Invalid = invalid;
        }

        public Action<LytecRecordCompletedData> Completed { get; }
        public Action<LytecInvalidRecordDataBase> Invalid { get; }
    }

    // The handlers of one sync run; a missing handler ignores its event.
    public class LytecCallback
    {
        private readonly Action<LytecSyncStartedData> _started;
        private readonly Action<LytecConnectionFailedData> _connectionFailed;
        private readonly Action<LytecSyncOrderData> _ordered;
        private readonly Action<LytecSyncCompletedData> _completed;
        /// <summary>
        /// The whole table group may be null, as may any handler inside it.
        /// </summary>
        private readonly LytecTableCallback _table;
        private readonly LytecRecordCallback _record;
        private readonly Action<LytecExceptionData> _exception;

        public LytecCallback(Action<LytecSyncStartedData> started, Action<LytecConnectionFailedData> connectionFailed,
            Action<LytecSyncOrderData> ordered, Action<LytecSyncCompletedData> completed,
            LytecTableCallback tableCallback, LytecRecordCallback recordCallback, Action<LytecExceptionData> exception)
        {
            _started = started;
            _connectionFailed = connectionFailed;
            _ordered = ordered;
            _completed = completed;
            _table = tableCallback;
            _record = recordCallback;
            _exception = exception;
        }

        /// <summary>
        /// Each Trigger method calls its handler synchronously on the caller's thread, so an
        /// exception from a handler reaches the sync code that raised the event.
        /// </summary>
        public void TriggerStarted(LytecSyncStartedData e) => _started?.Invoke(e);
        public void TriggerConnectionFailed(LytecConnectionFailedData e) => _connectionFailed?.Invoke(e);
        public void TriggerOrdered(LytecSyncOrderData e) => _ordered?.Invoke(e);
        public void TriggerCompleted(LytecSyncCompletedData e) => _completed?.Invoke(e);
        public void TriggerException(LytecExceptionData e) => _exception?.Invoke(e);
        /// <summary>
        /// The table and record methods check both the group and the handler for null before
        /// calling.
        /// </summary>
        public void TriggerTableBeforeStarting(LytecTableBeforeStartingData e) => _table?.BeforeStarting?.Invoke(e);
        public void TriggerTableStarted(LytecTableStartedData e) => _table?.Started?.Invoke(e);
        public void TriggerIDModifiedCopiedEmpty(IDModifiedCopiedEmptyData e) => _table?.IDModifiedCopiedEmpty?.Invoke(e);
        public void TriggerTableLastBatch(LytecTableLastBatchData e) => _table?.LastBatch?.Invoke(e);
        public void TriggerTableComplete(LytecTableCompletedData e) => _table?.Completed?.Invoke(e);
        public void TriggerInvalidTableSchema(LytecInvalidTableSchemaData e) => _table?.InvalidTableSchema?.Invoke(e);
        public void TriggerRecordComplete(LytecRecordCompletedData e) => _record?.Completed?.Invoke(e);
        /// <summary>
        /// Both kinds of invalid row, bad values and duplicate names, arrive here as the shared
        /// base type.
        /// </summary>
        public void TriggerInvalidRecord(LytecInvalidRecordDataBase e) => _record?.Invalid?.Invoke(e);
    }
}
