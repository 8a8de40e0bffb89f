/*
 * Quartz export job for one practice. It exports only when no other export job for the same
 * practice is running. It first tests the database connection and logs either a failure and stops,
 * or success and a start entry. Each bulk exporter from HL7ExporterFactory then writes its files,
 * and exceptions are passed to HandleCatched.
 */
using System;
using System.Threading;
using Quartz;
using Quartz.Impl;
using MelriRel.HL7Connector.Core;
using MelriRel.HL7Connector.Logs;
using WinApp.UICommon;
using WinApp.DataAccess.Connection;

namespace MelriRel.HL7Connector.Jobs
{
    [DisallowConcurrentExecution]
    public class HL7ExportJob : BaseHL7Job
    {
  

        /// <summary>
        /// Static, so every export job instance shares one lock in GetCurrentExecutingCount.
        /// </summary>
        private static readonly object _lockObject = new object();


        protected override void ExecuteCore(Guid practiceListID, int practiceID, string practiceConnectionString)
        {
            // With only this job running the count is 1 and export runs; with a second export for
            // the same practice the count is 2 and this firing does nothing.
            if (GetCurrentExecutingCount(practiceListID, practiceID, _lockObject) <= MinCurrentlyExecutingJobCountIncludeSelf)
                Export(practiceConnectionString);
        }

        protected override string JobDataMapKey
        {
            get { return GetDataMapKey(GetType()); }
        }
        
        private void Export(string practiceConnectionString)
        {
            try
            {
                ExportCore(practiceConnectionString);
                // The half-second pause happens only after ExportCore returns without throwing.
                Thread.Sleep(500);
            }
            catch (Exception e)
            {
                e.HandleCatched();
            }
        }

        private static void ExportCore(string practiceConnectionString)
        {
            // Connection test runs before logging; on failure the method logs and returns without
            // exporting.
            var connected = new DbConnectionExt(practiceConnectionString).TestConnection(false, 5);
            
            var logger = new HL7JobLogger(false, practiceConnectionString);

            if (!connected)
            {
                logger.LogIfConnectToPracticeFailed();
                return;
            }

            logger.LogIfConnectToPracticeSuccessful();
            logger.LogStart();
           
            var exporters = HL7ExporterFactory.CreateBulkExporters(practiceConnectionString, logger);
            // If any exporter throws, the remaining exporters and LogEnd are skipped and the
            // exception reaches Export's catch.
            foreach (var exporter in exporters)
            {
                exporter.CreateFiles();
            }

            logger.LogEnd();
        }
    }
}
