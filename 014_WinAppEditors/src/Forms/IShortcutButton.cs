/*
 * Button abstraction that can be clicked from code, reports visibility, and accepts a tooltip.
 */
namespace WinApp.Editors.Forms
{
    public interface IShortcutButton
    {
        void PerformClick();
        bool Visible { get; }
        string ToolTip { set; }
    }
}
