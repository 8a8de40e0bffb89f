/*
 * Skin registrator that makes tab controls using it build the multi-line header view info instead
 * of the standard skinned header.
 */
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab.Registrator;

namespace WinApp.GeneralModules.Controls
{
    public class MultiLineSkinViewInfoRegistrator : SkinViewInfoRegistrator
    {
        public override BaseTabHeaderViewInfo CreateHeaderViewInfo(BaseTabControlViewInfo viewInfo)
        {
            return new MultiLineSkinTabHeaderViewInfo(viewInfo);
        }

    }
}
