/*
 * Wraps a Schedule entity in the generic EditableAdapter, adding nothing of its own.
 */
using BindingOriented.Adapters;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    public class EditableSchedule : EditableAdapter<Schedule>
    {
        public EditableSchedule(Schedule entity) : base(entity) { }
    }
}
