/*
 * Aero wizard client painter that draws the page title vertically centred and then the page
 * description, also centred, in the bounds that CustomWizardAeroModel computes. It draws no
 * divider lines. The casts in DrawHeaderTitleText assume the view info is a CustomWizardViewInfo
 * and the model is a CustomWizardAeroModel; any other type throws InvalidCastException.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraWizard;
using DevExpress.XtraWizard.Painter;
using static DevExpress.XtraWizard.WizardViewInfo;

namespace WinApp.UpdateUtil.Controls
{
    class CustomWizardAeroClientPainter : WizardAeroClientPainter
    {
        public CustomWizardAeroClientPainter(WizardViewInfo viewInfo) : base(viewInfo)
        {

        }

        protected override void DrawHeaderTitleText(GraphicsInfoArgs e)
        {
            //原文
            base.ViewInfo.PaintAppearance.PageTitle.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            base.DrawHeaderTitleText(e);

            //自定义 desctiption
            var ap = base.ViewInfo.PaintAppearance.Page;
            ap.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            ap.DrawString(e.Cache, ((CustomWizardViewInfo)ViewInfo).DescriptionText, ((CustomWizardAeroModel)Model).GetDescriptionTitleBounds());
        }

        protected override void DrawDividers(GraphicsInfoArgs e)
        {
            // Returning without calling the base method leaves the header and footer dividers
            // undrawn.
            return;
        }
    }
}
