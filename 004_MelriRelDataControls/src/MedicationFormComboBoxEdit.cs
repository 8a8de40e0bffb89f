/*
 * When the control has loaded outside the designer, it fills the combo box with one NameCode per
 * MedicationForm entity, holding its name and SnomedCode, ordered by name.
 */
namespace MelriRel.DataControls
{
    #region Using Directives

    using System.Linq;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using MelriRel.DataAccess;
    using WinApp;
    using WinApp.Objects;
    using WinApp.UICommon;

    #endregion

    public class MedicationFormComboBoxEdit : ComboBoxEdit
    {
        #region Protected Methods

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Skipped in the designer so that placing the control on a form runs no query.
            if (!this.DesignMode)
            {
                var forms =
                    L.Get<IDataContextWrapperFactory>().Create(false).GetEntities<MelriRel.DataAccess.Entities.MedicationForm>().Select(c => new NameCode { Name = c.Name, Code = c.SnomedCode }).OrderBy(c => c.Name).ToArray();

                // AddRange appends, so items already present in the list stay ahead of the loaded
                // forms.
                this.Properties.Items.AddRange(forms);
            }
        }

        #endregion
    }
}
