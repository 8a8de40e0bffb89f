/*
 * Page collection for DragDropTabControl whose CreatePage returns DragDropTabPage objects, so drag
 * data of that type matches the control's own pages.
 */
using DevExpress.XtraTab;

namespace WinApp.GeneralModules.Controls
{
    public class DragDropTabPageCollection : XtraTabPageCollection
    {
        public DragDropTabPageCollection(DragDropTabControl tabControl) : base(tabControl) { }

        protected override XtraTabPage CreatePage()
        {
            return new DragDropTabPage();
        }
    }
}
