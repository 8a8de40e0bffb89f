/*
 * Per-connection export contract: CreateFiles builds files for an HL7Connection, and the members
 * expose the entity IDs, entity type and message type involved, plus a hook called after a file is
 * created.
 */
using System.Collections.Generic;
using System.IO;

using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.HL7Connector.Core
{
    public interface IExporter
    {
        IList<FileInfo> CreateFiles(HL7Connection connection);

        GroupEntityIDCollection EntityIDCollection { get; }

        HL7EntityTypes HL7EntityType { get; }

        string MessageType { get; }

        void AfterCreatingFile();
    }
}
