/*
 * Two-valued direction, Up or Down, for moving or ordering items.
 */
using WinApp.Editors.Forms;

namespace WinApp.Editors.Controls
{
    public enum UpDown
    {
        Up,
        Down,
    }

    
}
