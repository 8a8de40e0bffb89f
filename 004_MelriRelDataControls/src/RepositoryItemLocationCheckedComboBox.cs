/*
 * Provides the repository item for LocationCheckedComboBoxEdit. It registers the pair by name,
 * shows up to 20 rows in the drop-down, and builds the location list the editor binds to.
 */
using BindingOriented.Adapters;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;
using DevExpress.XtraEditors.Registrator;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLocationCheckedComboBox : RepositoryItemCheckedComboBoxEdit
    {
        internal const string EditorName = "RepositoryItemLocationCheckedComboBox";

        static RepositoryItemLocationCheckedComboBox() { Register(); }
        internal static void Register() { EditorHelper.RegisterEditor(EditorName, typeof(LocationCheckedComboBoxEdit), typeof(RepositoryItemLocationCheckedComboBox)); }

        /// <summary>
        /// Shows 20 rows in the drop-down before it scrolls.
        /// </summary>
        public RepositoryItemLocationCheckedComboBox() { DropDownRows = 20; }
        public override string EditorTypeName => EditorName;

        /// <summary>
        /// Materializes the locations with ToList before the projection, so the IDNameInactive
        /// constructor runs on in-memory objects. Results are sorted by Name, and each one is built
        /// with the two-argument constructor.
        /// </summary>
        internal static List<IDNameInactive> GetDataSource() => L.Get<IDataContextWrapperFactory>().Create().Locations.ToList().Select(c => new IDNameInactive(c.ID, c.Name)).OrderBy(c => c.Name).ToList();
    }
}
