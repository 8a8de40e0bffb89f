/*
 * Provides a combo box repository item whose items are the possible values of one lab data type.
 * It registers itself with LabNameDataTypePossibleValueComboBoxEdit, and AddItems reloads the
 * items from the data type with the given ID. AddItems must be called, after construction or
 * whenever the data type changes, before the list has any items.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Claims;
using MelriRel.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using WinApp.UICommon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using MelriRel.DataAccess.Enums;
using MelriRel.BussinessManager.ListData;
using MelriRel.BussinessManager.Guides;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryLabNameDataTypePossibleValueItemComboBox : RepositoryItemComboBox
    {
        internal const string EditorName = "RepositoryLabNameDataTypePossibleValueItemComboBox";

        static RepositoryLabNameDataTypePossibleValueItemComboBox()
        {
            Register();
        }
        internal static void Register()
        {
            // Links this item to LabNameDataTypePossibleValueComboBoxEdit under EditorName.
            EditorHelper.RegisterEditor(EditorName, typeof(LabNameDataTypePossibleValueComboBoxEdit), typeof(RepositoryLabNameDataTypePossibleValueItemComboBox));
        }

        public override string EditorTypeName => EditorName;
        public RepositoryLabNameDataTypePossibleValueItemComboBox()
        {
            DropDownRows = 20;
        }
        /// <summary>
        /// Replaces the current items with the Data value of each entry of the data type, in the
        /// order the entries are stored.
        /// </summary>
        public void AddItems(int dataTypeID)
        {
            var dataType = LabDataTypeMgr.GetSingle(L.Get<IDataContextWrapperFactory>().Create(), dataTypeID);

            // Clears before the lookup result is checked, so an unknown ID leaves an empty list
            // rather than the previous type's values.
            Items.Clear();
            // A null data type or a null or empty entry collection makes this comparison false, so
            // nothing is added.
            if (dataType?.LabDataTypeDatas?.Count > 0)
                foreach (var d in dataType.LabDataTypeDatas)
                    Items.Add(d.Data);
        }

        internal static List<IDNameInactive> GetDataSource() => L.Get<IDataContextWrapperFactory>().Create().Locations.ToList().Select(c => new IDNameInactive(c.ID, c.Name)).OrderBy(c => c.Name).ToList();
    }
}
