/*
 * Component whose enabled state follows a CheckAccessHelper operation, with a forced-disable
 * method.
 */
using System.ComponentModel;

namespace WinApp.Editors.Controls
{
    public interface IPermissionControl : IComponent
    {
        CheckAccessHelper.Operation? Op { get; set; }
        bool Enabled { get; set; }
        void ForceDisabled();
        string Name { get; set; }
    }
}
