/*
 * Extension methods that move data between a DevExpress scheduler Appointment's custom fields and
 * the Schedule entity, plus a helper that changes a stored schedule's status after asking the
 * user. GetSourceSchedule finds the Schedule behind an appointment, and GetChangedSchedule writes
 * the appointment's current values into that same instance. UpdateCustomFields goes the other way,
 * copying an ISchedule's values onto the appointment. ChangeStatusHelper loads a schedule in its
 * constructor; ChangeStatus then builds a ChangeStatusMessage, lets the user confirm it, and only
 * after that calls ScheduleDAO.ChangeStatus.
 */
using System.Collections.Generic;
using DevExpress.XtraScheduler;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScheduleManagement {
    public static class AppointmentExtension {
        public static Schedule GetSourceSchedule(this Appointment apt, ISchedulerStorage schedulerStorage) {
            Schedule sourceObj;
            // For an occurrence of a recurring series the source object is taken from its
            // RecurrencePattern, so every occurrence of the series resolves to the series'
            // Schedule rather than to a Schedule of its own.
            if(apt.IsOccurrence && apt.RecurrencePattern != null) {
                sourceObj = (Schedule)apt.RecurrencePattern.GetSourceObject(schedulerStorage);
            } else {
                sourceObj = (Schedule)apt.GetSourceObject(schedulerStorage);
            }
            // Fallback when the storage gives no source object: it works only if the storage's
            // DataSource is an IList<Schedule>, and it matches on the appointment's "ID" custom
            // field; any other kind of data source returns null.
            if(sourceObj == null) {
                IList<Schedule> schedules = schedulerStorage.Appointments.DataSource as IList<Schedule>;
                if(schedules == null) {
                    return null;
                }
                return schedules.FirstOrDefault(x => x.ID == apt.GetScheduleID());
            } else {
                return sourceObj;
            }
        }

        /// <summary>
        /// Returns the source Schedule itself with the appointment's values written into it, not a
        /// copy, so the caller can compare it with the model; returns null when no source schedule
        /// is found.
        /// </summary>
        public static Schedule GetChangedSchedule(this Appointment apt, SchedulerStorage schedulerStorage) {
            Schedule schedule = apt.GetSourceSchedule(schedulerStorage);
            if(schedule == null) {
                return null;
            }
            // This data context is used only to load the reason and room entities below.
            var dc = L.Get<DataAccess.IGMDataContextWrapperFactory>().Create();
            //set origin and modified value to compare with model.
            schedule.StartTime = apt.Start;
            schedule.EndTime = apt.End;
            schedule.CustomFieldEntityID = apt.GetEntityID();
            schedule.CustomFieldStatusID = apt.GetCustomFieldStatusID();
            schedule.CustomFieldProviderID = apt.GetProviderID();
            schedule.CustomFieldWorkflowInstanceIDs = apt.GetWorkflowInstanceIDs();
            schedule.CustomFieldValue = apt.GetCustomFieldValue();
            // A missing reason or room ID is passed to GetSingle as 0 because of
            // GetValueOrDefault.
            schedule.ScheduleReason = ScheduleReasonDAO.Instance.GetSingle(dc, apt.GetReasonID().GetValueOrDefault());
            schedule.ScheduleRoom = ScheduleRoomDAO.Instance.GetSingle(dc, apt.GetRoomID().GetValueOrDefault());
            return schedule;
        }

        /// <summary>
        /// A null schedule leaves the appointment untouched. Null values on the schedule are
        /// written as they are, which clears those custom fields. The "ID" field is overwritten
        /// only when scheduleID has a value, so passing null keeps the existing ID.
        /// </summary>
        public static void UpdateCustomFields(this Appointment apt, ISchedule schedule, int? scheduleID) {
            if(schedule == null) {
                return;
            }
            apt.SetEntityID(schedule.CustomFieldEntityID);
            apt.SetReasonID(schedule.CustomFieldReasonID);
            apt.SetRoomID(schedule.CustomFieldRoomID);
            apt.SetCustomFieldStatusID(schedule.CustomFieldStatusID);
            apt.SetCustomFieldValue(schedule.CustomFieldValue);
            apt.SetProviderID(schedule.CustomFieldProviderID);
            apt.SetWorkflowInstanceIDs(schedule.CustomFieldWorkflowInstanceIDs);
            if(scheduleID != null) {
                apt.SetScheduleID(scheduleID.Value);
            }
        }

        /// <summary>
        /// Reads the same "ID" custom field that SetScheduleID writes and that GetSourceSchedule
        /// uses for its fallback lookup.
        /// </summary>
        public static int? GetScheduleID(this Appointment apt) {
            return GetCustomFieldID(apt, "ID");
        }

        public static int? GetReasonID(this Appointment apt) {
            return apt.GetCustomFieldID("CustomFieldReasonID");
        }

        public static int? GetEntityID(this Appointment apt) {
            return apt.GetCustomFieldID("CustomFieldEntityID");
        }

        public static int? GetCustomFieldStatusID(this Appointment apt) {
            return apt.GetCustomFieldID("CustomFieldStatusID");
        }

        public static decimal? GetCustomFieldValue(this Appointment apt) {
            if(apt.CustomFields["CustomFieldValue"] != null) {
                return NumericHelper.Get_Null_Decimal(apt.CustomFields["CustomFieldValue"]);
            }
            return null;
        }

        public static int? GetProviderID(this Appointment apt) {
            return apt.GetCustomFieldID("CustomFieldProviderID");
        }

        /// <summary>
        /// A missing or null custom field yields null without calling NumericHelper; any other
        /// value is converted by NumericHelper.Get_Null_Int.
        /// </summary>
        private static int? GetCustomFieldID(this Appointment apt, string fieldID) {
            if(apt.CustomFields[fieldID] != null) {
                return NumericHelper.Get_Null_Int(apt.CustomFields[fieldID]);
            }
            return null;
        }

        public static string GetWorkflowInstanceIDs(this Appointment apt) {
            // A null field gives a null string, not an empty one.
            return apt.CustomFields["CustomFieldWorkflowInstanceIDs"]?.ToString();
        }

        /// <summary>
        /// Unlike GetCustomFieldID, this converts the value to a string before passing it to
        /// NumericHelper.Get_Null_Int.
        /// </summary>
        public static int? GetRoomID(this Appointment apt) {
            if(apt.CustomFields["CustomFieldRoomID"] != null) {
                return NumericHelper.Get_Null_Int(apt.CustomFields["CustomFieldRoomID"].ToString());
            }
            return null;
        }

        /// <summary>
        /// Each setter stores the value as given, so passing null clears the field.
        /// </summary>
        public static void SetReasonID(this Appointment apt, int? reasonID) {
            apt.CustomFields["CustomFieldReasonID"] = reasonID;
        }

        public static void SetEntityID(this Appointment apt, int? entityID) {
            apt.CustomFields["CustomFieldEntityID"] = entityID;
        }

        public static void SetCustomFieldStatusID(this Appointment apt, int? statusID) {
            apt.CustomFields["CustomFieldStatusID"] = statusID;
        }

        public static void SetCustomFieldValue(this Appointment apt, decimal? value) {
            apt.CustomFields["CustomFieldValue"] = value;
        }

        public static void SetProviderID(this Appointment apt, int? providerID) {
            apt.CustomFields["CustomFieldProviderID"] = providerID;
        }

        public static void SetWorkflowInstanceIDs(this Appointment apt, string instanceIDs) {
            apt.CustomFields["CustomFieldWorkflowInstanceIDs"] = instanceIDs;
        }

        public static void SetRoomID(this Appointment apt, int? roomID) {
            apt.CustomFields["CustomFieldRoomID"] = roomID;
        }

        public static void SetScheduleID(this Appointment apt, int? id) {
            apt.CustomFields["ID"] = id;
        }
    }
    public class ChangeStatusHelper {
        private readonly System.Windows.Forms.Form _parent;
        private readonly WinApp.GeneralModules.DataAccess.IGMDataContextWrapper _dc;
        /// <summary>
        /// A single data context is created here and kept for the helper's lifetime, so the
        /// schedule loaded now and the later ScheduleDAO.ChangeStatus call both use it.
        /// </summary>
        public ChangeStatusHelper(int scheduleID, System.Windows.Forms.Form parent) {
            _parent = parent;
            _dc = L.Get<DataAccess.IGMDataContextWrapperFactory>().Create(true);
            _schedule = ScheduleDAO.GetSingle(_dc, scheduleID);
        }
        private readonly WinApp.GeneralModules.DataAccess.Entities.Schedule _schedule;
        /// <summary>
        /// The out parameter is set before any check, so the caller always receives the loaded
        /// schedule, or null. Returns false when the schedule was not found, a warning was shown or
        /// the user declined; returns true once ScheduleDAO.ChangeStatus has been called.
        /// </summary>
        public bool ChangeStatus(int statusID, int? roomID, out WinApp.GeneralModules.DataAccess.Entities.Schedule schedule) {
            schedule = this._schedule;
            ChangeStatusMessage changeStatusMsg;
            if(_schedule == null)
                return false;
            //schedule status if any
            changeStatusMsg = ChangeStatusMessage.CreateInstance(_dc, _schedule.CustomFieldReasonID, statusID, _schedule.CustomFieldWorkflowInstanceIDs);
            if(!changeStatusMsg.TryConfirm(_parent)) {
                return false;
            }
            // The message's not-started workflow instances are passed on together with the new
            // status and room.
            ScheduleDAO.ChangeStatus(_dc, _schedule, statusID, roomID, changeStatusMsg.NotStartedWorkflowInstances, _parent);
            return true;
        }
    }
}
