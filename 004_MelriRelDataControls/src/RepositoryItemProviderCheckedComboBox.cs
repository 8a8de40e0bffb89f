/*
 * Provides the repository item for ProviderCheckedComboBoxEdit. It registers the pair by name,
 * shows up to 20 drop-down rows, and supplies only providers not flagged inactive.
 */
using BindingOriented.Adapters;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;
using DevExpress.XtraEditors.Registrator;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemProviderCheckedComboBox : RepositoryItemCheckedComboBoxEdit
    {
        internal const string EditorName = "RepositoryItemProviderCheckedComboBox";

        static RepositoryItemProviderCheckedComboBox() { Register(); }
        internal static void Register() { EditorHelper.RegisterEditor(EditorName, typeof(ProviderCheckedComboBoxEdit), typeof(RepositoryItemProviderCheckedComboBox)); }

        public RepositoryItemProviderCheckedComboBox() { DropDownRows = 20; }
        public override string EditorTypeName => EditorName;

        /// <summary>
        /// Removes inactive providers before projecting, then sorts by Name. An empty provider list
        /// gives an empty result.
        /// </summary>
        internal static List<IDNameInactive> GetDataSource() => ProviderList.GetList().Where(p => !p.Inactive).Select(e => new IDNameInactive(e.ID, e.Name)).OrderBy(e => e.Name).ToList();
    }
}
