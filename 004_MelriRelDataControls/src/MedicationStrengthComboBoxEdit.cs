/*
 * Once the control has loaded, fills a combo box's drop-down with every medication strength name
 * in alphabetical order. The load is skipped in the designer.
 */
using System.Linq;
using DevExpress.XtraEditors;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.UICommon;

namespace MelriRel.DataControls {

    public class MedicationStrengthComboBoxEdit : ComboBoxEdit {

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Skipped at design time so that opening a form in the designer does not query the
            // data store.
            if (!DesignMode) {
                string[] ar =
                    L.Get<IDataContextWrapperFactory>()
                        .Create()
                        .GetEntities<MedicationStrength>()
                        .ToList()
                        .Select(c => c.Name)
                        .OrderBy(c => c)
                        .ToArray();
                // AddRange appends to the existing items and does not replace them.
                this.Properties.Items.AddRange(ar);
            }
        }
    }
}
