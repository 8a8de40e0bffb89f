/*
 * Builds outbound HL7 files in bulk for entity type T. It makes one export per selected active
 * outbound connection and per group of entity IDs, creating TExporter instances through
 * reflection. CreateFiles first checks that the practice database answers and asks a throwaway
 * exporter for its message type, which selects the connections. It then loads each ID group
 * through GetSingleFunc and hands every non-empty group to a fresh exporter. Each file it returns
 * is recorded in the outbound HL7 history. Subclasses supply GetSingleFunc and may override how
 * the ID groups are formed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
    public abstract class BaseBulkExporter<TExporter, T> : IBulkExporter
        where TExporter : ExporterBase<T>
        where T : class, IEntity
    {
        private readonly string _practiceConnectionString;
        private readonly IHL7JobLogger _logger;
        /// <summary>
        /// GetGroupEntityCollection uses this loader to turn each entity ID, together with the data
        /// context, into a T.
        /// </summary>
        protected abstract Func<IDataContextWrapper, int, T> GetSingleFunc { get; }

        protected BaseBulkExporter(string practiceConnectionString, IHL7JobLogger logger)
        {
            _practiceConnectionString = practiceConnectionString;
            _logger = logger;
        }

        public IList<FileInfo> CreateFiles()
        {
            return CreateFilesCore();
        }

        private IList<FileInfo> CreateFilesCore()
        {
            IList<HL7Connection> connections = GetSelectedActiveConnections();
            // If the database test fails or no connection is selected, the run returns an empty
            // list before any entity is loaded.
            if (connections.Count == 0)
                return new List<FileInfo>();

            List<FileInfo> result = new List<FileInfo>();
            foreach (HL7Connection connection in connections)
            {
                // The ID groups are queried again for every connection, so the same groups are
                // exported once per connection.
                foreach (GroupEntityIDCollection groupEntityIDs in GetGroupEntityIDs(new DataContextWrapper(false, _practiceConnectionString)))
                {
                    // Each group gets its own data context, shared by its exporter and by the
                    // history rows saved for its files.
                    DataContextWrapper dc = new DataContextWrapper(false, _practiceConnectionString);
                    GroupEntityCollection<T> entityCollection = groupEntityIDs.GetGroupEntityCollection(dc, GetSingleFunc);
                    if (entityCollection.Count == 0)
                        continue;

                    List<FileInfo> files = CreateFilesCore(dc, entityCollection, connection);
                    result.AddRange(files);
                }
            }

            return result;
        }

        private List<FileInfo> CreateFilesCore(DataContextWrapper dc, GroupEntityCollection<T> entityCollection, HL7Connection connection)
        {
            if (entityCollection.Count > 0)
            {
                IExporter exporter = CreateExporter(dc, entityCollection.GetEntityIDCollection(), _logger);
                IList<FileInfo> files = exporter.CreateFiles(connection);

                foreach (FileInfo file in files)
                {
                    // For each produced file, this runs before that file's history row is saved
                    // under the exporter's entity IDs and entity type.
                    exporter.AfterCreatingFile();
                    HL7OutHistoryMgr.Save(dc, exporter.EntityIDCollection, exporter.HL7EntityType, file.FullName);
                }

                return files.ToList();
            }

            return new List<FileInfo>();
        }

        protected virtual IList<GroupEntityIDCollection> GetGroupEntityIDs(IDataContextWrapper dc)
        {
            return GroupEntityIDCollection.GetGroupEntityIDs<T>(dc);
        }

        private IList<HL7Connection> GetSelectedActiveConnections()
        {
            if (!new DbConnectionExt(_practiceConnectionString).TestConnection(false, 15))
                return new List<HL7Connection>();

            return GetSelectedActiveConnections(new DataContextWrapper(false, _practiceConnectionString), _logger);
        }

        private static IList<HL7Connection> GetSelectedActiveConnections(IDataContextWrapper dc, IHL7JobLogger logger)
        {
            // This exporter exists only so its MessageType can be read; the new Guid and -1 form a
            // placeholder group that is never exported.
            IExporter exporter = CreateExporter(dc, new GroupEntityIDCollection(Guid.NewGuid(), -1), logger);

            return HL7ConnectionMgr.GetSelectedActiveConnections(dc, exporter.MessageType, HL7Destination.Out);
        }

        private static IExporter CreateExporter(IDataContextWrapper dc, GroupEntityIDCollection entityCollection, IHL7JobLogger logger)
        {
            // TExporter needs a public constructor taking a data context, a
            // GroupEntityIDCollection and a logger, or Activator.CreateInstance throws at run
            // time.
            return (IExporter)Activator.CreateInstance(typeof(TExporter), dc, entityCollection, logger);
        }
    }
}
