/*
 * Static data access for Schedule rows: lookups by ID, HL7 ID, custom entity ID or start date
 * range, inserts, deletes, status changes, and updates from a scheduler Appointment. Most writes
 * change a tracked Schedule, optionally set MainAuditedTable for the audit, call SubmitChanges,
 * and then tell the IApptListener from UICommon.L through OnCreated or OnUpdated with the saved
 * ID. Restore, DeleteWithoutAudit and Delete do not notify the listener. Some methods use the
 * caller's context; others create a context through the factory or wrap a new GMDataContext, so
 * entities from different methods may belong to different contexts.
 */
using DevExpress.XtraScheduler;
using System.Collections.Generic;
using System.Linq;
using System;
using WinApp.DataAccess;
using WinApp.Enums;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.ScheduleManagement;
using WinApp.DataHelpers;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using System.Windows.Forms;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    public static class ScheduleDAO
    {
        /// <summary>
        /// Loads the current row on a new context and copies the given snapshot onto it with
        /// CopyTo. It sets no audit record and sends no listener call. If no row has the ID,
        /// nothing happens.
        /// </summary>
        public static void Restore(Schedule toBeRestoredSchedule, int toBeRestoredScheduleID)
        {
            var dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create();
            var existingSchedule = ScheduleDAO.GetSingle(dc, toBeRestoredScheduleID);

            if (existingSchedule != null)
            {
                toBeRestoredSchedule.CopyTo(ref existingSchedule);
                dc.SubmitChanges();
            }
        }
        /// <summary>
        ///  获取单一的Schedule Model对象（包含查询事先编辑，但未保存的数据）
        /// </summary>
        /// <returns></returns>
        public static Schedule GetSingle(IGMDataContextWrapper dc, int id)
        {
            return dc.Schedules.FirstOrDefault(s => s.ID == id);
        }

        /// <summary>
        ///  获取单一的Schedule Model对象（以指定方式获取）
        /// </summary>
        /// <returns></returns>
        public static Schedule GetNextSchedule(int? entityID, DateTime currentStartDate)
        {
            // A null entity ID returns null without running a query.
            if (entityID == null)
            {
                return null;
            }

            // The start time must be strictly later and the earliest such row wins. For schedules
            // at 9:00, 10:00 and 11:00 with a current start of 9:00, this returns 10:00.
            return GetList(entityID.Value)
               .Where(p => p.StartTime > currentStartDate)
               .OrderBy(p => p.StartTime)
               .FirstOrDefault();
        }

        /// <summary>
        ///  查询记录
        /// </summary>
        public static IQueryable<Schedule> GetList(IGMDataContextWrapper dc, DateTime startTime_Start, DateTime startTime_End)
        {
            IQueryable<Schedule> query = dc.Schedules;

            // The start is cut to midnight and the end day is included whole, so with an end of
            // 5 May 14:00 all starts on 5 May match.
            query = query.Where(x => x.StartTime >= startTime_Start.Date);

            // The upper bound is added only when the end is after the start. With start and end
            // both at 5 May 00:00, every schedule from 5 May onward matches.
            if (startTime_End > startTime_Start)
            {
                query = query.Where(x => x.StartTime < startTime_End.Date.AddDays(1));
            }

            return query;
        }

        public static Schedule GetSingle(IGMDataContextWrapper dc, string hl7UniqueID)
        {
            // A blank HL7 ID returns null without querying.
            if (!StringHelper.IsBlank(hl7UniqueID))
            {
                return dc.Schedules.FirstOrDefault(s => s.HL7UniqueID == hl7UniqueID);
            }
            else
            {
                return null;
            }
        }

        public static IList<Schedule> GetList(IGMDataContextWrapper dc, int[] entityIDs)
        {
            // The IDs are matched against Schedule.ID, not the custom entity ID. An empty array
            // gives an empty list.
            return dc.Schedules.Where(s => entityIDs.Contains(s.ID)).ToList();
        }

        public static IQueryable<Schedule> GetList(int entityID)
        {
            // Filters on CustomFieldEntityID using a new factory context, and stays deferred until
            // enumerated.
            return UICommon.L.Get<IGMDataContextWrapperFactory>().Create().Schedules.Where(s => s.CustomFieldEntityID == entityID);
        }

        /// <summary>
        ///  新增一条记录
        /// </summary>
        public static int Add(IGMDataContextWrapper dc, Schedule schedule)
        {
            // Returns 0 (not -1 as in MultimediaDAO) for a null or already saved schedule.
            if ((schedule == null) || (schedule.ID > 0))
            {
                return 0;
            }

            // No validation or MainAuditedTable is set here. The listener is called only after the
            // submit, so it receives the generated ID.
            dc.InsertOnSubmit(schedule);
            dc.SubmitChanges();

            UICommon.L.Get<IApptListener>().OnCreated(dc, schedule.ID);

            return schedule.ID;
        }

        public static int AddWithoutAudit(Schedule schedule)
        {
            // Runs the plain Add on a new factory context.
            return Add(UICommon.L.Get<IGMDataContextWrapperFactory>().Create(), schedule);
        }

        /// <summary>
        /// A schedule that is already saved is returned unchanged. Otherwise its UserID and
        /// CustomFieldTypeID are overwritten, and its data is mapped into a new Schedule, which is
        /// the one inserted.
        /// </summary>
        public static Schedule Add(Schedule schedule, int customFieldTypeID)
        {
            if (schedule.ID > 0)
            {
                return schedule;
            }
            schedule.UserID = App.UserID;
            schedule.CustomFieldTypeID = customFieldTypeID;

            var dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create(true);
            Schedule newSchedule = new Schedule();
            schedule.Map(newSchedule, dc);
            try
            {
                newSchedule.Validate(dc).ThrowException(ValidationMessageType.Warning);
            }
            catch
            {
                // Any validation exception makes the method return the unsaved input. Callers can
                // detect this because the returned object's ID is still not positive.
                return schedule;
            }

            dc.InsertOnSubmit(newSchedule);
            dc.MainAuditedTable = new MainAuditedTable(typeof(Schedule), AuditAction.Add, newSchedule);
            dc.SubmitChanges();

            UICommon.L.Get<IApptListener>().OnCreated(dc, newSchedule.ID);

            // The returned object is the new instance that holds the generated ID; the schedule
            // passed in keeps its old ID.
            return newSchedule;
        }

        #region 使用新的DataContext
        /// <summary>
        ///  删除一条记录（不记录操作日志）
        /// </summary>
        public static void DeleteWithoutAudit(IGMDataContextWrapper dc, int id)
        {
            // Deletes without an audit record or a listener call. A missing ID does nothing.
            var entity = dc.Schedules.FirstOrDefault(s => s.ID == id);
            if (entity != null)
            {
                dc.DeleteOnSubmit(entity);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        ///  删除单笔 Schedule 记录。
        /// </summary>
        public static void Delete(int id)
        {
            var dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create();
            var entity = dc.Schedules.FirstOrDefault(x => x.ID == id);
            if (entity != null)
            {
                // The audit record, the schedule delete and the deletes of the workflow instances
                // listed in CustomFieldWorkflowInstanceIDs are all committed by the single
                // SubmitChanges below.
                dc.MainAuditedTable = new MainAuditedTable(typeof(Schedule), AuditAction.Delete, entity);
                dc.DeleteOnSubmit(entity);
                WorkflowInstanceDAO.Delete(dc, entity?.CustomFieldWorkflowInstanceIDs);
                dc.SubmitChanges();
            }
        }
        #endregion
        #region 使用原有的DataContext
        /// <summary>
        ///  给Schedule添加状态
        /// </summary>
        public static void ChangeStatus(IGMDataContextWrapper dc, Schedule schedule, int statusID, int? roomID, IList<WorkflowInstance> workflowInstances, Form parent)
        {
            // The first submit saves the workflow instances so that their IDs exist before they
            // are joined, for example into "3,7", and passed to StartWorkflow.
            WorkflowInstanceDAO.SaveOrUpdate(dc, workflowInstances);
            dc.SubmitChanges();

            string workflowIntanceIDs = string.Join(",", workflowInstances.Select(x => x.ID.ToString()).ToArray());
            WorkflowDAO.StartWorkflow(dc, workflowIntanceIDs, parent);

            schedule.CustomFieldStatusID = statusID;
            // A null room ID is looked up as room 0.
            schedule.ScheduleRoom = ScheduleRoomDAO.Instance.GetSingle(dc, roomID??0);
            schedule.CustomFieldWorkflowInstanceIDs = CombinedWorkflowInstanceIDs(schedule, workflowIntanceIDs);
            // The second submit saves the status, the room and the merged instance IDs, and only
            // then is the listener told.
            dc.SubmitChanges();

            UICommon.L.Get<IApptListener>().OnUpdated(dc, schedule.ID);
        }

        /// <summary>
        /// Appends the new IDs to the stored list before GetIDCollection parses them. A null stored
        /// list concatenates as empty, so null plus "5,8" becomes ",5,8".
        /// </summary>
        private static string CombinedWorkflowInstanceIDs(Schedule schedule, string workflowIntanceIDs)
        {
            string combinedIDs = schedule.CustomFieldWorkflowInstanceIDs + "," + workflowIntanceIDs;

            return string.Join(",", CollectionHelper
                .GetIDCollection(combinedIDs)
                .Select(x => x.ToString())
                .ToArray());
        }

        /// <summary>
        ///  修改Schedule记录
        /// </summary>
        public static void Update(IGMDataContextWrapper dc, Schedule entity)
        {
            // Loads the tracked row by the entity's ID and maps the entity's values onto it. No
            // audit record is set.
            var target = GetSingle(dc, entity.ID);
            entity.Map(target, dc);
            dc.SubmitChanges();

            UICommon.L.Get<IApptListener>().OnUpdated(dc, target.ID);
        }
        /// <summary>
        /// Schedule主体修改（带日志记录、使用新的数据上下文）
        /// </summary>
        /// <param name="entity">Schedule记录</param>
        public static void UpdateWithAudit(Schedule entity)
        {
            #region 参数合法性验证
            // A null or unsaved schedule is ignored.
            if (entity == null || entity.ID <= 0)
            {
                return;
            }
            #endregion

            IGMDataContextWrapper dc = UICommon.L.Get<IGMDataContextWrapperFactory>().Create(true);

            // 为解决记录更新为未修改过的状态时，无法跟踪记录修改过的操作，所以从数据库重新获取实体。
            Schedule existingSchedule = dc.Schedules.FirstOrDefault(x => x.ID == entity.ID);
            // If the row no longer exists, nothing is saved and the listener is not called.
            if (existingSchedule != null)
            {
                entity.Map(existingSchedule, dc);

                dc.MainAuditedTable = new MainAuditedTable(typeof(Schedule), AuditAction.Update, existingSchedule);
                dc.SubmitChanges();

                UICommon.L.Get<IApptListener>().OnUpdated(dc, existingSchedule.ID);
            }
        }

        public static void Update(Appointment apt)
        {
            GMDataContextWrapper dc = new GMDataContextWrapper(new GMDataContext());
            // The appointment's schedule ID is read through GetScheduleID and converted to an int
            // by NumericHelper.GetInt.
            Schedule target = ScheduleDAO.GetSingle(dc, NumericHelper.GetInt(apt.GetScheduleID()));

            // If the appointment has no source Schedule, nothing is changed or saved.
            Schedule source = (Schedule)apt.GetSourceObject(null);
            if (source != null)
            {
                // Descriptive fields come from the source object, while times and custom fields
                // come from the appointment itself.
                target.Description = source.Description;
                target.Location = source.Location;
                target.LabelID = source.LabelID;
                target.RecurrenceInfo = source.RecurrenceInfo;
                target.ReminderInfo = source.ReminderInfo;
                target.ResourceId = source.ResourceId;
                target.ResourceSet = source.ResourceSet;
                target.StatusID = source.StatusID;
                target.Subject = source.Subject;
                target.UserID = source.UserID;

                target.StartTime = apt.Start;
                target.EndTime = apt.End;
                target.CustomFieldEntityID = apt.GetEntityID();
                target.CustomFieldReasonID = apt.GetReasonID();
                target.CustomFieldStatusID = apt.GetCustomFieldStatusID();
                target.CustomFieldProviderID = apt.GetProviderID();
                target.CustomFieldWorkflowInstanceIDs = apt.GetWorkflowInstanceIDs();
                // ModifiedDate uses local time, and ModifiedBy is set to the current App.UserName.
                target.ModifiedDate = DateTime.Now;
                target.ModifiedBy = App.UserName;
                dc.MainAuditedTable = new MainAuditedTable(typeof(Schedule), AuditAction.Update, target);
                dc.SubmitChanges();
                UICommon.L.Get<IApptListener>().OnUpdated(dc, target.ID);
            }
        }
        #endregion
    }
}
