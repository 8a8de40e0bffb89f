/*
 * Lazily builds and caches fixed ID-and-name lookup lists for task statuses, task priorities, fax
 * directions, schedule statuses and message priorities. Each property builds its list on its first
 * read, stores it in the static field beside it, and returns that same instance on every later
 * read. Because the instance is shared, any change a caller makes to a returned list is seen by
 * all later readers.
 */
using System;
using System.Collections.Generic;
using WinApp.Objects;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.DataAccess
{
    public static class ConstantList
    {
        private static List<IDName> _taskStatuses;
        /// <summary>
        /// IDs 1 to 5 are listed in ascending order, so list position plus one equals the ID.
        /// </summary>
        public static List<IDName> TaskStatuses
        {
            get
            {
                if (_taskStatuses == null)
                {
                    _taskStatuses = new List<IDName>();
                    _taskStatuses.Add(new IDName() { ID = 1, Name = "Not Started" });
                    _taskStatuses.Add(new IDName() { ID = 2, Name = "In Progress" });
                    _taskStatuses.Add(new IDName() { ID = 3, Name = "Completed" });
                    _taskStatuses.Add(new IDName() { ID = 4, Name = "Waiting on someone else" });
                    _taskStatuses.Add(new IDName() { ID = 5, Name = "Deferred" });
                }
                return _taskStatuses;
            }
        }

        private static List<IDName> _taskPriorities;
        /// <summary>
        /// Like the statuses, IDs run 1 to 5 in list order. Higher IDs are the more urgent names.
        /// </summary>
        public static List<IDName> TaskPriorities
        {
            get
            {
                if (_taskPriorities == null)
                {
                    _taskPriorities = new List<IDName>();
                    _taskPriorities.Add(new IDName() { ID = 1, Name = "Low" });
                    _taskPriorities.Add(new IDName() { ID = 2, Name = "Normal" });
                    _taskPriorities.Add(new IDName() { ID = 3, Name = "High" });
                    _taskPriorities.Add(new IDName() { ID = 4, Name = "System Down" });
                    _taskPriorities.Add(new IDName() { ID = 5, Name = "On Fire" });
                }
                return _taskPriorities;
            }
        }


        private static List<IDName> _faxTypes;
        /// <summary>
        /// Each entry takes its ID from the fax-type enum member's numeric value and its name from
        /// ToString, so the names are the member names "In" and "Out".
        /// </summary>
        public static List<IDName> UpdoxFaxTypes
        {
            get
            {
                if (_faxTypes == null)
                {
                    _faxTypes = new List<IDName>();
                    _faxTypes.Add(new IDName() { ID = (int)UpdoxFaxType.In, Name = UpdoxFaxType.In.ToString() });
                    _faxTypes.Add(new IDName() { ID = (int)UpdoxFaxType.Out, Name = UpdoxFaxType.Out.ToString() });
                }
                return _faxTypes;
            }
        }

        private static List<IDName> _scheduleStatuses;
        /// <summary>
        /// Entries are ordered by name, not by ID. The IDs used are 0, 1, 2, 3 and 5, so code must
        /// find a status by ID rather than by list index; for example, index 0 holds ID 2 ("Busy").
        /// </summary>
        public static List<IDName> ScheduleStatuses
        {
            get
            {
                if (_scheduleStatuses == null)
                {
                    _scheduleStatuses = new List<IDName>();
                    _scheduleStatuses.Add(new IDName() { ID = 2, Name = "Busy" });
                    _scheduleStatuses.Add(new IDName() { ID = 5, Name = "Custom" });
                    _scheduleStatuses.Add(new IDName() { ID = 0, Name = "Free" });
                    _scheduleStatuses.Add(new IDName() { ID = 3, Name = "Out of Office" });
                    _scheduleStatuses.Add(new IDName() { ID = 1, Name = "Tentative" });
                }
                return _scheduleStatuses;
            }
        }

        private static List<IDName> _messagePriorities;
        public static List<IDName> MessagePriorities
        {
            get
            {
                if (_messagePriorities == null)
                {
                    // The entries come from EnumHelper.GetMembers rather than a hand-written list,
                    // so they follow whatever members the MessagePriorities type declares.
                    _messagePriorities = EnumHelper.GetMembers(typeof(MessagePriorities));
                }
                return _messagePriorities;
            }
        }
    }
}
