/*
 * Extends a designer host so it can rebuild a custom tab whose display way is General onto the
 * host's root form. After checking its arguments, it clears the form's controls, resets its size
 * and docking, and then lets GeneralLayoutCreator add the controls through the host.
 */
using DevExpress.XtraLayout;
using System.ComponentModel.Design;
using System.Linq.Expressions;
using System.Windows.Forms;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public static class DesignerHostExtensions
    {
        public static void CreateControlsForGeneral(this IDesignerHost host, SlimCustomTab tab)
        {
            Guard.ArgumentNotNull(host, "host");
            Guard.ArgumentNotNull(tab, "tab");
            Guard.ArgumentMatch(tab.DisplayWay, "tab", p => tab.DisplayWay == CustomTabDisplayWay.General);

            // If the root component is not a Form, nothing is built.
            var rootForm = host.RootComponent as Form;
            if (rootForm != null)
            {
                // The suspend and resume calls bracket the work so layout is recomputed once,
                // after all controls are added.
                rootForm.SuspendLayout();
                rootForm.Controls.Clear();
                rootForm.Size = new System.Drawing.Size(807, 322);
                rootForm.Dock = DockStyle.Fill;
                var generator = new CustomTabLayoutCreator.GeneralLayoutCreator(tab);
                generator.CreateControls(host, rootForm);
                rootForm.ResumeLayout();
            }
        }
    }
}
