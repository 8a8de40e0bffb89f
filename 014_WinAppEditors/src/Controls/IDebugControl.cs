/*
 * Exposes the visibility flag, name, text and child controls a debug tool reads.
 */
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public interface IDebugControl
    {
        bool _Visible { get; }
        string Name { get; }
        string Text { get; }
        Control.ControlCollection Controls { get; }
    }
}
