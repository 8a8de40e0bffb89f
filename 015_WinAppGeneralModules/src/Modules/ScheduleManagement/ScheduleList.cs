/*
 * Loads the schedules of one schedule type into a list that data-bound controls can use through
 * IBindingList. Type 1 is read through ScheduleDAO for the start–end range; any other type is read
 * from the Schedules table filtered by CustomFieldTypeID, and the dates are not used for it. The
 * binding members report no sorting, searching or change notification, so binders treat the list
 * as a plain editable list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public class ScheduleList : List<Schedule>, IBindingList
    {
        public static ScheduleList GetList(int scheduleType, DateTime start, DateTime end)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(false);
            ScheduleList list = new ScheduleList();
            if (scheduleType == 1) list.AddRange(ScheduleDAO.GetList(dc, start, end));
            else list.AddRange(dc.Schedules.Where(s => s.CustomFieldTypeID == scheduleType));
            return list;
        }

        /// <summary>
        /// Gives the distinct non-null entity IDs in list order, e.g. entity IDs 5, null, 5, 7 give
        /// [5, 7].
        /// </summary>
        public List<int> GetCustomFieldEntityIDs()
        {
            return this.Where(p => p.CustomFieldEntityID.HasValue).Select(f => f.CustomFieldEntityID.Value).Distinct().ToList();
        }

        #region IBindingList
        public event ListChangedEventHandler ListChanged;

        public void AddIndex(PropertyDescriptor property) { }

        /// <summary>
        /// Appends a blank Schedule and returns it for the binder to edit; ListChanged is not
        /// raised.
        /// </summary>
        public object AddNew()
        {
            var item = new Schedule();
            base.Add(item);
            return item;
        }

        public bool AllowEdit { get { return true; } }

        public bool AllowNew { get { return true; } }

        public bool AllowRemove { get { return true; } }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { }

        /// <summary>
        /// Searching is reported as unsupported, so this always answers -1 (not found).
        /// </summary>
        public int Find(PropertyDescriptor property, object key) { return -1; }

        public bool IsSorted { get { return false; } }

        public void RemoveIndex(PropertyDescriptor property) { }

        public void RemoveSort() { }

        public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }

        public PropertyDescriptor SortProperty { get { return null; } }

        public bool SupportsChangeNotification { get { return false; } }

        public bool SupportsSearching { get { return false; } }

        public bool SupportsSorting { get { return false; } }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null) ListChanged(this, e);
        }
        #endregion
    }
}
