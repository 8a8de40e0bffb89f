/*
 * Describes one HL7 file for a given connection, which moves from its origin path through a
 * temporary path to either an archive or an error location. It also exposes the parsed message,
 * its message type and a file ID.
 */
using System;


using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.HL7
{
    public interface IHL7File
    {
        string GetArchivedPath(HL7Connection connection);

        void MoveTempFileToArchive(HL7Connection connection, IHL7JobLogger logger);

        void MoveTempFileToError(HL7Connection connection, string errorMessage, IHL7JobLogger logger);

        HL7MessageType MessageType { get; }

        BelneTorHL7Message Message { get; }

        string OriginPath { get; }

        string TempPath { get; }

        Guid FileID { get; }
    }
}
