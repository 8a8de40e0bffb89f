/*
 * Container whose New and Delete buttons are exposed for shortcut handling.
 */
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public interface IShortcutNewDeleteForm : IContainerControl
    {
        IShortcutButton NewButton { get; }
        IShortcutButton DeleteButton { get; }
    }
}
