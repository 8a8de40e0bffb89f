/*
 * Provides a checked combo box of locations, paired with RepositoryItemLocationCheckedComboBox,
 * which registers the pair and supplies the sorted location list.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class LocationCheckedComboBoxEdit : IDNameCheckedComboBoxEdit
    {
        static LocationCheckedComboBoxEdit() { RepositoryItemLocationCheckedComboBox.Register(); }
        public override string EditorTypeName => "RepositoryItemLocationCheckedComboBox";
        protected override IList<IDNameInactive> DataSource => RepositoryItemLocationCheckedComboBox.GetDataSource();
    }
}
