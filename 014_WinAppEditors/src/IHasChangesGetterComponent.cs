/*
 * Component whose pending-changes flag can be read but not set.
 */
using System.ComponentModel;

namespace WinApp.Editors
{
    public interface IHasChangesGetterComponent : IComponent
    {
        bool HasChanges { get; }
    }
}
