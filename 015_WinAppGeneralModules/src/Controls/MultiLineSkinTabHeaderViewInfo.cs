/*
 * Skinned tab header layout that swaps in its own row collection, which leaves the selected row
 * where it is, and replaces page-bound filling.
 */
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab;

namespace WinApp.GeneralModules.Controls
{
    public class MultiLineSkinTabHeaderViewInfo : SkinTabHeaderViewInfo
    {

        private readonly MultiLineTabRowViewInfoCollection _rows = new MultiLineTabRowViewInfoCollection();

        public MultiLineSkinTabHeaderViewInfo(BaseTabControlViewInfo viewInfo)
            : base(viewInfo)
        {
        }

        public override BaseTabRowViewInfoCollection Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// Returns false without calling the base implementation, so the base fill-page bound
        /// update never runs here.
        /// </summary>
        protected override bool UpdateFillPageBounds()
        {
            return false;
        }


    }
}
