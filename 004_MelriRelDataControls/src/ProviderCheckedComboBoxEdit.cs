/*
 * Provides a checked combo box of active providers, paired with
 * RepositoryItemProviderCheckedComboBox, which registers the pair and builds the list.
 */
using DevExpress.XtraEditors;
using System.Collections;
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class ProviderCheckedComboBoxEdit : IDNameCheckedComboBoxEdit
    {
        /// <summary>
        /// Registers the repository item before the editor type is first used, so the editor name
        /// resolves.
        /// </summary>
        static ProviderCheckedComboBoxEdit() { RepositoryItemProviderCheckedComboBox.Register(); }
        public override string EditorTypeName => "RepositoryItemProviderCheckedComboBox";
        protected override IList<IDNameInactive> DataSource => RepositoryItemProviderCheckedComboBox.GetDataSource();
    }
}
