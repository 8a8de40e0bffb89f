using DevExpress.XtraWizard;

using System;
using System.Windows.Forms;

namespace WinApp.UpdateUtil.Controls
{
    /// <summary>
    /// Wizard control used by BaseProcessDialog; the visibility override only forwards to the base
    /// handler.
    /// </summary>
    public class CustomWizardControl : WizardControl
    {
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }
    }
}
