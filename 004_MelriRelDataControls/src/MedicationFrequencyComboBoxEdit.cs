/*
 * When loaded outside the designer, it fills the combo box with the names of all
 * MedicationFrequency entities, sorted alphabetically. The data context it opens is disposed once
 * the items are added.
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

    public class MedicationFrequencyComboBoxEdit : ComboBoxEdit
    {
        #region Protected Methods

        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (!this.DesignMode)
            {
                using (var dataContextWrapper = L.Get<IDataContextWrapperFactory>().Create(false))
                {
                    // ToArray runs the query while the wrapper is still open, before the using
                    // block disposes it.
                    var freqs = dataContextWrapper.GetEntities<MelriRel.DataAccess.Entities.MedicationFrequency>().Select(c => c.Name).OrderBy(c => c).ToArray();

                    this.Properties.Items.AddRange(freqs);
                }
            }
        }

        #endregion
    }
}
