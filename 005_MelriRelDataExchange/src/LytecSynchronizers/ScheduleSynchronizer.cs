/*
 * Turns Lytec appointment rows into inside Schedule records. Before rows are copied,
 * CreateLytecLocalCache loads the schedule reasons, resources and patient chart IDs that the whole
 * table refers to. CopyProperties then resolves each row against that cache and fills the patient
 * link, subject, reminder, start and end time, reason, resource, status and description. Add
 * inserts a schedule only when none is already linked to the same Lytec key, while Update writes
 * the entity straight through the DAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class ScheduleSynchronizer : BaseScheduleSynchronizer
    {
        public ScheduleSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        { }

        internal override LytecEntityType EntityType
        {
            get { return LytecEntityType.Schedule; }
        }

        internal override IList<Schedule> GetInsideEntitiesCore
            (IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            // The method group NumericHelper.GetInt converts each string ID before the DAO fetch;
            // the Lytec key list is not used here.
            return ScheduleDAO.GetList(
                dc.CastTo<IGMDataContextWrapper>(), insideEntityIDs.Select(NumericHelper.GetInt).ToArray()).ToList();
        }

        protected internal override LytecLocalCache CreateLytecLocalCache
            (IDataContextWrapper dc, LytecDataTable externalData)
        {
            // Patient chart numbers are read from the table first and then translated to patient
            // IDs in a single call for all rows.
            return new LytecLocalCache()
            {
                ScheduleReasons = this.GetScheduleReasons(dc, externalData),
                ScheduleResources = this.GetScheduleResources(dc, externalData),
                PatientChartIDs = this.GetPatientIDs(dc, this.GetLytecPatientChartNumbers(externalData)),
            };
        }

        protected override void Add(IDataContextWrapper dc, Schedule entity
            , IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            int type = this.EntityType.ID;
            // Schedule IDs are turned into strings so they can be joined with
            // LytecEntities.EntityID. The insert happens only when no schedule is already linked
            // to a Lytec entity of this type with the same lytecPKID, so repeating Add for one
            // Lytec key does not create a second schedule.
            if (!dc.CastTo<IGMDataContextWrapper>().Schedules.Select(sch => sch.ID.ToString()).Join(dc.LytecEntities, sch => sch, e => e.EntityID, (sch, e) => new
            {
                sch,
                e,
            }).Where(pair => pair.e.EntityTypeID == type && pair.e.LytecEntityID == lytecPKID).Select(pair => pair.sch).Any())
            {
                ScheduleDAO.Add(dc.CastTo<IGMDataContextWrapper>(), entity);
            }
        }

        protected override void Update(IDataContextWrapper dc, Schedule entity
            , IReadOnlyList<int> adminGroupIDs)
        {
            ScheduleDAO.Update(dc.CastTo<IGMDataContextWrapper>(), entity);
        }

        protected override void DetachEntityRelationship(Schedule insideEntity)
        {
            insideEntity.ScheduleReason = null;
        }

        protected override void CopyProperties
            (DcDataRow dc, Schedule schedule, LytecLocalCache localCache)
        {
            DataRow dr = dc.DataRow;
            int patientID = this.GetPatientID(dc, localCache);
            // A positive patient ID links the schedule to that patient with custom field type 1;
            // otherwise only the entity link is cleared, and CustomFieldTypeID keeps its previous
            // value.
            if (patientID > 0)
            {
                schedule.CustomFieldTypeID = 1;
                schedule.CustomFieldEntityID = patientID;
            }
            else
            {
                schedule.CustomFieldEntityID = null;
            }
            LytecEntityType entityType = this.EntityType;
            _globalCache.SetPropertyValue(
                schedule, entityType, s => schedule.Subject, dc
                , ScheduleFieldID.Subject);
            // The reminder flag comes from the "Appointment" column, and only a value that
            // converts to the integer 1 turns it on. The reminder is derived from the same start
            // time computed below.
            if (this.ConvertAlarm(dr.Field<object>("Appointment")))
            {
                schedule.ReminderInfo = Schedule.GetReminderInfo(GetStartTime(dr));
            }
            else
            {
                schedule.ReminderInfo = null;
            }
            // EndTime is set only when Length has a value, as that many minutes after the start,
            // e.g. start 09:00 with Length 45 gives 09:45; with no Length, the earlier EndTime
            // stays.
            schedule.StartTime = GetStartTime(dr);
            int? num = dr.Field<int?>("Length");
            if (num.HasValue)
            {
                schedule.EndTime = schedule.StartTime.AddMinutes(num.Value);
            }
            // Reason and resource are resolved from the row through the local cache with the
            // GetScheduleReason and GetResourceID lookups.
            _globalCache.SetPropertyValue(schedule, entityType, s => s.ScheduleReason, dc, ScheduleFieldID.ScheduleReason, localCache, GetScheduleReason, null);
            _globalCache.SetPropertyValue(schedule, entityType, s => s.ResourceId, dc, ScheduleFieldID.ScheduleResource, localCache, GetResourceID, null);
            // Status is translated by the value-mapping closure from GetStatus rather than copied
            // raw.
            _globalCache.SetPropertyValue(
                schedule, entityType, p => p.CustomFieldStatusID, dc
                , ScheduleOtherFieldID.CustomFieldStatus, localCache, GetStatus(_globalCache));
            // Description joins the "Appointment" and "Appointment Note" texts with a newline when
            // both are non-blank, e.g. "Checkup" and "Fasting" give two lines. A blank note leaves
            // just the appointment text, and a blank appointment leaves just the note, whatever it
            // holds.
            if (dr["Appointment"]?.ToString().IsBlank() == false)
            {
                if (dr["Appointment Note"]?.ToString().IsBlank() == false)
                {
                    schedule.Description = dr["Appointment"]?.ToString() + Environment.NewLine + dr["Appointment Note"]?.ToString();
                }
                else
                {
                    schedule.Description = dr["Appointment"]?.ToString();
                }
            }
            else
            {
                schedule.Description = dr["Appointment Note"]?.ToString();
            }
            // Every schedule filled by this copy gets IsFromLyte set.
            schedule.IsFromLyte = true;
        }

        public override IList<Type> GetDependencies()
        {
            // Reports the resource, patient and reason synchronizers, whose data the row copy
            // resolves through the local cache.
            return new List<Type>()
            {
                typeof (ScheduleResourceSynchronizer)
                , typeof (PatientSynchronizer)
                , typeof (ScheduleReasonSynchronizer)
            };
        }

        private bool ConvertAlarm(object alarm)
        {
            // Any value whose integer conversion is not exactly 1 counts as off.
            return NumericHelper.GetInt(alarm) == 1;
        }

        private static DateTime GetStartTime(DataRow dr)
        {
            // Start time combines the date part from "Appt Date" with the time of day from "Appt
            // Time", e.g. a date at midnight plus 14:30 gives 14:30 on that date. When the date is
            // missing, the current moment is the base, and a missing time adds nothing.
            DateTime? nullable1 = dr.Field<DateTime?>("Appt Date");
            DateTime? nullable2 = dr.Field<DateTime?>("Appt Time");
            DateTime dateTime = DateTime.Now;
            if (nullable1.HasValue)
            {
                dateTime = nullable1.Value;
            }
            if (nullable2.HasValue)
            {
                dateTime += nullable2.Value.TimeOfDay;
            }
            return dateTime;
        }

        private static Func<DcValueMapping, int?> GetStatus
            (LytecGlobalCache globalCache)
        {
            // The closure captures the global cache and maps the row's Lytec status, as a string,
            // through the CustomFieldStatus value mapping; with no mapping, the ?. passes null on
            // to Get_Null_Int.
            return lytecValue =>
            {
                string str = lytecValue.LytecValue?.ToString();
                return NumericHelper.Get_Null_Int(globalCache.GetLytecValueMapping(ScheduleOtherFieldID.CustomFieldStatus, str)?.InsideValue);
            };
        }

        private IReadOnlyList<InsideEntityLytecEntityID<ScheduleReason>> GetScheduleReasons
            (IDataContextWrapper dc, LytecDataTable dataTable)
        {
            // Duplicates are removed, so each reason value from the column appears only once in
            // the lookup against the ScheduleReasons table.
            IList<string> values = this._globalCache.GetCellValues(dataTable, ScheduleFieldID.ScheduleReason);
            return Utility.GetEntities(dc, values.Distinct().ToArray(), ScheduleFieldID.ScheduleReason.EntityType, dc.CastTo<IGMDataContextWrapper>().ScheduleReasons);
        }

        private IReadOnlyList<InsideEntityLytecEntityID<ScheduleResource>> GetScheduleResources
            (IDataContextWrapper dc, LytecDataTable dataTable)
        {
            // Works the same way as for reasons, but against ScheduleResources and the resource
            // column.
            IList<string> values = this._globalCache.GetCellValues(dataTable, ScheduleFieldID.ScheduleResource);
            return Utility.GetEntities(dc, values.Distinct().ToArray(), ScheduleFieldID.ScheduleResource.EntityType, dc.CastTo<IGMDataContextWrapper>().ScheduleResources);
        }
    }
}
