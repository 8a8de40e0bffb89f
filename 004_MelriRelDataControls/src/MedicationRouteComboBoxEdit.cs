/*
 * When loaded outside the designer, it fills the combo box with route names from the data
 * context's Routes, sorted alphabetically and appended after any existing items.
 */
namespace MelriRel.DataControls
{
    #region Using Directives

    using System.Linq;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using MelriRel.DataAccess;
    using WinApp;
    using WinApp.UICommon;

    #endregion

    public class MedicationRouteComboBoxEdit : ComboBoxEdit
    {
        #region Protected Methods

        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (!this.DesignMode)
            {
                var routes = L.Get<IDataContextWrapperFactory>().Create(false).Routes.Select(c => c.Name).OrderBy(c => c).ToArray();

                this.Properties.Items.AddRange(routes);
            }
        }

        #endregion
    }
}
