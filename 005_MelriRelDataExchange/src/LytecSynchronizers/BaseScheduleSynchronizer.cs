/*
 * Shared base for synchronizers that import schedule entries as Schedule entities. New entries are
 * saved through ScheduleDAO.Add, while Update does nothing, so existing schedules are left
 * unchanged. Derived classes use the helpers to turn a row's Chart value into a patient ID, its
 * reason value into a ScheduleReason, and its resource value into a DevExpress resource-ID XML
 * string. Each resolver tries the LocalCache first and falls back to a database lookup when the
 * cache is absent or has no match.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using System.Linq;
using System.Data;
using MelriRel.BussinessManager.Dictionaries;
using WinApp.DataHelpers;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public abstract class BaseScheduleSynchronizer : Synchronizer<Schedule>
    {
        protected BaseScheduleSynchronizer(SynchronizerData synchronizerData) : base(synchronizerData)
        {
            
        }

        protected override void Add(IDataContextWrapper dc, Schedule entity,
            System.Collections.Generic.IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)  
        {
            // The cast requires the passed context to implement IGMDataContextWrapper; any other
            // context throws InvalidCastException here.
            ScheduleDAO.Add((IGMDataContextWrapper)dc, entity);
        }

        protected override void Update(IDataContextWrapper dc, Schedule entity,
            System.Collections.Generic.IReadOnlyList<int> adminGroupIDs) 
        {
            /*this is for update. now we won't support update*/
        }

        protected string[] GetLytecPatientChartNumbers(LytecDataTable dataTable)
        {
            // Produces one entry per row, in row order. A DBNull Chart cell reads as null through
            // Field<object> and becomes an empty string.
            return dataTable.Rows.OfType<DataRow>().Select(x => x.Field<object>("Chart")?.ToString() ?? "").ToArray();
        }

        // The synced patients linked to the Lytec chart numbers.
        protected IReadOnlyList<PatientChartID> GetPatientIDs(IDataContextWrapper dc, string[] chartNumbers) => Utility.GetPatientChartIDs(dc, chartNumbers);

        protected int GetPatientID(DcDataRow dc, LytecLocalCache localCache)
        {
            // Same null-to-empty handling as GetLytecPatientChartNumbers, so a row without a chart
            // still yields a string.
            string chart = dc.DataRow.Field<object>("Chart")?.ToString() ?? "";
            int patientID;
            // With no cache, or an empty PatientChartIDs list, the database is queried for this
            // one chart. The first result wins, and 0 means no patient was found.
            if (localCache?.PatientChartIDs == null || localCache.PatientChartIDs.Count == 0) {
                patientID = GetPatientIDs(dc.Dc, chart.YieldList().ToArray()).FirstOrDefault()?.PatientID ?? 0;
            }
            else {
                // The cache match trims both sides and ignores case, so a cached " 1001" matches a
                // row's "1001 ". A cache miss falls back to the same single-chart database query.
                patientID = localCache.PatientChartIDs.FirstOrDefault(x => string.Equals(x.ChartNumber?.Trim(), chart.Trim(), System.StringComparison.CurrentCultureIgnoreCase))?.PatientID ?? 0;
                if(patientID == 0)
                    patientID = GetPatientIDs(dc.Dc, chart.YieldList().ToArray()).FirstOrDefault()?.PatientID ?? 0;
            }          
            return patientID;
        }

        protected ScheduleReason GetScheduleReason(DcValueMapping dcValueMapping)
        {
            // Only when the cache holds a reason list: the row value is trimmed and compared with
            // == (ordinal, case-sensitive) to each cached LytecEntityID.
            if (dcValueMapping?.LocalCache?.ScheduleReasons != null) {
                string lytecReasonID = (dcValueMapping.LytecValue)?.ToString().Trim();
                ScheduleReason resason = dcValueMapping.LocalCache
                    ?.ScheduleReasons?.FirstOrDefault(x => x.LytecEntityID == lytecReasonID)?.InsideEntity;
                // A cache miss or a null cached entity falls back to Utility.GetEntityCore over
                // the context's ScheduleReasons.
                return resason ?? GetScheduleReasonCore(dcValueMapping);
            }
            return GetScheduleReasonCore(dcValueMapping);
        }

        private ScheduleReason GetScheduleReasonCore(DcValueMapping lytecValue)
        {
            return
                Utility.GetEntityCore<ScheduleReason>(lytecValue, LytecEntityType.ScheduleReason,
                    ((IGMDataContextWrapper)lytecValue.Dc).ScheduleReasons);
        }

        protected string GetResourceID(DcValueMapping dcValueMapping) {
            if (dcValueMapping?.LocalCache?.ScheduleReasons != null)
            {
                string lytecResourceID = (dcValueMapping.LytecValue)?.ToString().Trim();
                ScheduleResource resource = dcValueMapping.LocalCache
                    ?.ScheduleResources?.FirstOrDefault(x => x.LytecEntityID == lytecResourceID)?.InsideEntity;
                // The cached resource is converted first. A null or blank result sends the lookup
                // to the database path on the next line.
                string resourceID = GetResourceIDCore(resource);
                if (string.IsNullOrWhiteSpace(resourceID))
                    resourceID = GetResourceIDCore(dcValueMapping);
                return resourceID;
            }
            return GetResourceIDCore(dcValueMapping);
        }

        private string GetResourceIDCore(DcValueMapping lytecValue)
        {
            return GetResourceIDCore(
                Utility.GetEntityCore<ScheduleResource>(lytecValue, LytecEntityType.ScheduleResource,
                    ((IGMDataContextWrapper)lytecValue.Dc).ScheduleResources));
        }

        /// <summary>
        /// A null resource gives null. Otherwise the single resource ID is wrapped in an
        /// AppointmentResourceIdCollection and serialized with DevExpress's XML persistence helper,
        /// giving the XML string form of a one-item resource ID collection.
        /// </summary>
        private static string GetResourceIDCore(ScheduleResource resource) {
            if (resource == null) {
                return null;
            }           
            var resourceIDs = new DevExpress.XtraScheduler.AppointmentResourceIdCollection();
            resourceIDs.Add(resource.ID);
            return new DevExpress.XtraScheduler.Xml.AppointmentResourceIdCollectionXmlPersistenceHelper(resourceIDs).ToXml();
        }
    }
}
