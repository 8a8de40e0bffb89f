/*
 * Tab page type made by DragDropTabPageCollection, with no members beyond XtraTabPage.
 */
using DevExpress.XtraTab;

namespace WinApp.GeneralModules.Controls
{
    public class DragDropTabPage : XtraTabPage { }
}
