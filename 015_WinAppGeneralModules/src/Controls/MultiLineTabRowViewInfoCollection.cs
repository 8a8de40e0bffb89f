/*
 * Row collection whose empty override leaves the selected tab row where it is.
 */
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab;

namespace WinApp.GeneralModules.Controls
{
    public class MultiLineTabRowViewInfoCollection : BaseTabRowViewInfoCollection
    {
        public override void MakeSelectedRowLast()
        {
        }

    }
}
