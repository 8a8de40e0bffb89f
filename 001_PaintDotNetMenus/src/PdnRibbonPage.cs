/*
 * A ribbon page tied to the app workspace; each subclass must implement UpdateItemState.
 */
using DevExpress.XtraBars.Ribbon;

namespace PaintDotNet.Menus
{
    public abstract class PdnRibbonPage
        : RibbonPage
    {
        public AppWorkspace AppWorkspace { get; set; }

        public abstract void UpdateItemState();
    }
}
