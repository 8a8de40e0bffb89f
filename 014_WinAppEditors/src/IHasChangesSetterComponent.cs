/*
 * Component whose pending-changes flag can be set but not read.
 */
using System.ComponentModel;

namespace WinApp.Editors
{
    public interface IHasChangesSetterComponent : IComponent
    {
        bool HasChanges { set; }
    }
}
