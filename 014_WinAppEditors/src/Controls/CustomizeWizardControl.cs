/*
 * Makes the wizard use its own layout model. CreateViewInfo returns CustomizeWizardViewInfo, and
 * that view info's CreateWizardModelCore returns CustomizeWizardAeroModel. The model then adjusts
 * the page and header rectangles that the base class computes. Two internal members give code in
 * the same assembly access to the protected paint appearances and divider size.
 */
using DevExpress.XtraWizard;

namespace WinApp.Editors.Controls
{
    public class CustomizeWizardControl : WizardControl
    {
        public CustomizeWizardControl() : base()
        {
        }

        protected override WizardViewInfo CreateViewInfo()
        {
            return new CustomizeWizardViewInfo(this);
        }
    }

    public class CustomizeWizardViewInfo : WizardViewInfo
    {
        public CustomizeWizardViewInfo(WizardControl control) : base(control)
        {
        }

        protected override WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            // The style argument is ignored, so every wizard style gets the aero-based model.
            return new CustomizeWizardAeroModel(this);
        }

        internal WizardAppearanceCollection AppearancesInternal
        {
            get { return this.PaintAppearance; }
        }

        internal int GetDividerSizeInternal()
        {
            return this.GetDividerSize();
        }
    }

    public class CustomizeWizardAeroModel : WizardViewInfo.WizardAeroModel
    {
        public CustomizeWizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo)
        {
        }

        public override System.Drawing.Rectangle GetInteriorPageBounds(BaseWizardPage page)
        {
            var rect = base.GetInteriorPageBounds(page);
            if (base.Wizard.AllowPagePadding)
            {
                // Net effect: X moves left by 26, width grows by 40 (60 - 20) and height grows by
                // 10. For example, a rect of (50, y, 300, 200) becomes (24, y, 340, 210).
                rect.X = rect.X - 38 + 12;
                var okButtonWidth = 60;
                rect.Width = rect.Width + okButtonWidth - (okButtonWidth / 3);
                rect.Height = rect.Height + 19 - 9;
            }
            return rect;
        }

        public override System.Drawing.Rectangle GetHeaderTitleBounds(BaseWizardPage page)
        {
            var rect = base.GetHeaderTitleBounds(page);
            // The header title rectangle loses 19 pixels of height, with its top left unchanged.
            rect.Height = rect.Height - 19;
            return rect;
        }
    }
}
