// The scheduled C-CDA export: writes one document per patient changed since the trigger's last export into its export folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess;
using WinApp.UICommon;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    /// <summary>
    /// Each run handles one trigger: it selects the patients to export, generates one C-CDA per
    /// patient, and stores the run's start time as the trigger's last export.
    /// </summary>
    public static class CCDAExporter
    {
        public static void ExportPatients(vCCDASchedulerTrigger trigger, string practiceConnectionString)
        {
            var logger = L.Get<ICCDAScheduledLogger>();
            var databaseName = DBHelper.GetDatabaseName(practiceConnectionString);
            if (trigger == null || string.IsNullOrWhiteSpace(trigger.ExportFolder))
            {
                logger.Debug("No export folder is set; nothing exported.", databaseName);
                return;
            }

            // Taken before any work, so a patient changed during the run still has a ModifiedDate
            // at or after this time and is picked up by the next run; it also stamps every file
            // name of this run.
            var started = DateTime.Now;
            var dc = L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString, true);
            var practice = PracticeMgr.GetSingle(dc);
            var since = trigger.LastExportedDate;
            // With no last export date, every patient not marked deleted is selected.
            var patientIDs = dc.Patients.Where(p => !p.IsDeleted && (since == null || p.ModifiedDate >= since)).Select(p => p.ID).ToList();
            // Section IDs come as a comma list; blank or non-numeric entries become 0 and are
            // dropped, and an empty result falls back to every section type.
            var sections = (trigger.SectionTypes ?? "").Split(',').Select(x => int.TryParse(x.Trim(), out var id) ? id : 0).Where(x => x > 0).ToList();
            IList<int> sectionTypes = sections.Count > 0 ? sections : CCDASectionType.GetItemIDs();
            Directory.CreateDirectory(trigger.ExportFolder);

            var exported = 0;
            foreach (var patientID in patientIDs)
            {
                try
                {
                    var patient = PatientMgr.GetSingle(dc, patientID);
                    var xml = CCDAGenerator.GenerateCCDA(dc, patient, sectionTypes, practice, (CCDAType)trigger.CCDAType);
                    // The file name is the patient code, or the ID when there is no code, with
                    // characters not allowed in file names removed.
                    var name = string.Concat((patient.Code ?? patientID.ToString()).Split(Path.GetInvalidFileNameChars()));
                    File.WriteAllText(Path.Combine(trigger.ExportFolder, $"{name}_{started:yyyyMMddHHmmss}.xml"), xml);
                    exported++;
                }
                catch (Exception ex)
                {
                    logger.Debug($"Patient {patientID}: {ex.Message}", databaseName);
                }
            }

            CCDASchedulerTriggerMgr.UpdateLastExportedDate(dc, trigger.ID, started);
            logger.Debug($"Exported {exported} of {patientIDs.Count} patients to {trigger.ExportFolder}", databaseName);
        }
    }
}
