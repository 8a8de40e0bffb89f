/*
 * Layout-capable component that can be flagged to save its layout and exposes a LayoutManagerBase.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace WinApp.Editors.Controls
{
    public interface ILayoutControl : ILazyLayoutControl
    {
        bool IsLayoutToBeSaved { get; set; }
        LayoutManagerBase LayoutManager { get; }
    }
}
