/*
 * Quartz import job that calls HL7ParserHelper.Import for the practice, but only when no other
 * import job for the same practice is running.
 */
using System;
using Quartz;
using Quartz.Impl;
using MelriRel.HL7Connector.Core;
using WinApp.DataHelpers;


namespace MelriRel.HL7Connector.Jobs
{
    [DisallowConcurrentExecution]
    public class HL7ImportJob : BaseHL7Job
    {
        /// <summary>
        /// Separate from the export job's lock, so import and export counts are taken
        /// independently.
        /// </summary>
        private static readonly object s_lock = new object();

        protected override void ExecuteCore(Guid practiceListID, int practiceID, string practiceConnectionString)
        {
            if (GetCurrentExecutingCount(practiceListID, practiceID, s_lock) <= MinCurrentlyExecutingJobCountIncludeSelf)
                HL7ParserHelper.Import(practiceConnectionString);
        }

        protected override string JobDataMapKey
        {
            get { return GetDataMapKey(GetType()); }
        }
    }
}
