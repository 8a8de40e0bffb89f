/*
 * Supplies the HL7 exporters. One method returns the fixed set of bulk exporters (SIU12, VXU V04
 * and syndromic ADT A01), all sharing one connection string and logger. The other runs a manual
 * export. It looks up the connection by ID and creates files for each patient problem ID, but only
 * when the connection's message type is "ADT_A01". It then moves the files into the chosen folder
 * and can report how many were exported.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.UICommon;

namespace MelriRel.HL7Connector.Core
{
    static class HL7ExporterFactory
    {
        public static IList<IBulkExporter> CreateBulkExporters(string practiceConnectionString, IHL7JobLogger logger)
        {
            var exporters = new List<IBulkExporter>();
            exporters.Add(new BulkSIU12Exporter(practiceConnectionString, logger));
            exporters.Add(new BulkVXUV04Exporter(practiceConnectionString, logger));
            exporters.Add(new BulkSyndromic_ADTA01Exporter(practiceConnectionString, logger));

            return exporters;
        }

        /// <summary>
        /// Used to export the HL7 files manually
        /// </summary>
        public static void ExportManully(IDataContextWrapper dc,
            IList<int> patientProblemIDs, int connectionID, Form form, string dir, bool showMsg)
        {
            // An unknown connection ID ends the export silently, with no files and no message.
            var connection = dc.HL7Connections.FirstOrDefault(x => x.ID == connectionID);
            if (connection == null)
                return;

            var files = new List<FileInfo>();
            foreach (var id in patientProblemIDs)
            {
                // Other message types produce no files, so the loop then does nothing and the
                // count shown is 0.
                if (connection.MessageType == "ADT_A01")
                {
                    var exporter = new Syndromic_ADTA01Exporter(dc, id, null);
                    var allLog = exporter.CreateFiles(connection);
                    files.AddRange(allLog);
                }
            }

            foreach (var file in files)
            {
                // Copy with overwrite, then delete the source: this acts as a move that replaces
                // any file of the same name in dir.
                File.Copy(file.FullName, Path.Combine(dir, file.Name), true);
                file.Delete();
            }

            if (showMsg)
            {
                // The count covers every ID. For example, 3 problem IDs that each yield 2 files
                // report "6 files were exported."
                Messager.ShowOk(form, string.Format("{0} files were exported.", files.Count));
            }
        }
    }
}
