/*
 * Layout model for the Aero wizard. It hides the title bar and back button by giving them empty
 * bounds and enlarges the content area. It also places Prev just left of Next, measures the page
 * description and grows the header title bounds to fit it. The painter later draws the description
 * at GetDescriptionTitleBounds.
 */
using DevExpress.XtraWizard;
using static DevExpress.XtraWizard.WizardViewInfo;
using System.Drawing;

namespace WinApp.UpdateUtil.Controls
{
    class CustomWizardAeroModel : WizardAeroModel
    {
        public CustomWizardAeroModel(CustomWizardViewInfo v) : base(v)
        {

        }

        public override Rectangle GetTitleBarBounds()
        {
            return System.Drawing.Rectangle.Empty;
        }

        public override System.Drawing.Rectangle GetBackButtonBounds()
        {
            return System.Drawing.Rectangle.Empty;
        }

        public override Rectangle GetContentBounds()
        {
            var org = base.GetContentBounds();
            // The content area moves up 38 and left 30 and grows 58 taller and 45 wider, so base
            // bounds (10,50,400,300) become (-20,12,445,358).
            org.Y = org.Y - 38;
            org.Height = org.Height + 58;
            org.Width = org.Width + 45;
            org.X = org.X - 30;
            return org;
        }

        public override void UpdateButtonsLocation()
        {
            base.UpdateButtonsLocation();

            var prev = ((CustomWizardViewInfo)base.ViewInfo).Prev_Button;
            var next = ((CustomWizardViewInfo)base.ViewInfo).Next_Button;

            // Prev ends 4 px left of Next's left edge, so with Next at X=300 and Prev 80 wide,
            // Prev sits at X=216.
            prev.Location = new Point(next.Location.X - prev.Size.Width - 4, GetCommandButtonTopLocation(prev));
        }

        int GetCommandButtonTopLocation(ButtonInfo button)
        {
            // This centres the button 22 px above the owner's client bottom: with bottom 400 and a
            // button 24 high, the top is 366.
            return ((CustomWizardViewInfo)base.ViewInfo).GetOwnerInternal().ClientRectangle.Bottom - 22 - button.Size.Height / 2;
        }

        public Rectangle GetDescriptionTitleBounds()
        {
            var rct = this.GetHeaderTitleBounds();
            // The description starts 29 px below the top of the header title bounds.
            rct.Y+=29;

            return rct;
        }

        public override Rectangle GetHeaderTitleBounds(DevExpress.XtraWizard.BaseWizardPage page)
        {
            var rct = base.GetHeaderTitleBounds(page);
            var descrtionHeight = this.GetDescriptionTitleHeight(page, rct);
            // With a base height of 60 and a measured description of 26, the height becomes
            // 60-30+26+9=65.
            rct.Height = rct.Height - 30 + descrtionHeight + 9;
            return rct;
        }

        int GetDescriptionTitleHeight(DevExpress.XtraWizard.BaseWizardPage page, Rectangle rect)
        {
            // Pages that aren't WizardPage reserve no extra height for a description.
            if (!(page is DevExpress.XtraWizard.WizardPage))
                return 0;
            string descriptionText = (page as DevExpress.XtraWizard.WizardPage).DescriptionText;
            return CalcTextSize(descriptionText, this.ViewInfo.PaintAppearance.Page, rect.Width).Height;
        }
    }
}
