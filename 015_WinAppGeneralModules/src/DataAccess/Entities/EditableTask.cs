/*
 * Wraps a Task entity in the generic EditableAdapter, adding nothing of its own.
 */
using BindingOriented.Adapters;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    public class EditableTask : EditableAdapter<Task>
    {
        public EditableTask(Task entity) : base(entity) { }
    }
}
