/*
 * Wraps a Workflow entity in the generic EditableAdapter, adding nothing of its own.
 */
using BindingOriented.Adapters;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    public class EditableWorkflow : EditableAdapter<Workflow>
    {
        public EditableWorkflow(Workflow entity) : base(entity) { }
    }
}
