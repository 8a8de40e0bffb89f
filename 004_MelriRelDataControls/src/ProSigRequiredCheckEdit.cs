/*
 * Shows a labeled check box for whether a provider signature is required.
 */
using WinApp;
using WinApp.Editors.Controls;
using static WinApp.CheckAccessHelper;

namespace MelriRel.DataControls
{
    public class ProSigRequiredCheckEdit : BaseCheckEdit
    {
        protected override void OnLoaded()
        {
            base.OnLoaded();
            Text = "&Provider Signature Required";

            // Outside the designer, the box is enabled only when the current user passes the
            // access check for this operation.
            if (!DesignMode) Enabled = App.CheckAccess(Operation.Edit_Provider_Signature_Required, false);
        }
    }
}
