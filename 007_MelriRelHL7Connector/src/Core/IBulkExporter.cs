/*
 * Exporter contract that creates files without a connection argument and returns them.
 */
using System.Collections.Generic;
using System.IO;

namespace MelriRel.HL7Connector.Core
{
    public interface IBulkExporter
    {
        IList<FileInfo> CreateFiles();
    }
}
