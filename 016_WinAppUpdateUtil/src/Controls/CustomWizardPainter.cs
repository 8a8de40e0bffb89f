/*
 * Wizard painter that puts CustomWizardAeroClientPainter in place of the default client painter,
 * handing it the view info as CustomWizardViewInfo.
 */
using DevExpress.XtraWizard;
using DevExpress.XtraWizard.Handlers;
using static DevExpress.XtraWizard.WizardViewInfo;

namespace WinApp.UpdateUtil.Controls
{
    class CustomWizardPainter : WizardPainter
    {
        protected override WizardClientPainterBase CreateClientPainter(WizardViewInfo viewInfo)
        {
            return new CustomWizardAeroClientPainter(viewInfo as CustomWizardViewInfo);
        }
    }
}
