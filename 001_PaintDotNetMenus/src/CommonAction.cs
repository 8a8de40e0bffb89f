/*
 * Editor commands the menus act on; their names double as button names.
 */
namespace PaintDotNet
{
    public enum CommonAction
    {
        Save,
        Print,
        Cut,
        Copy,
        Paste,
        CropToSelection,
        Deselect,
        Undo,
        Redo
    }
}
