/*
 * Provides a grid lookup of BP locations and registers a matching repository item with the
 * DevExpress editor registry. The editor reads VitalBPLocations through a new data context, keeps
 * each row's Inactive flag and sorts by name; the repository item's static constructor registers
 * the name, editor type and repository type together.
 */
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public sealed class VitalBPLocationLookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        protected override IList<IDNameInactive> GridDataSource
        {
            get
            {
                // ToList materializes the rows first, so IDNameInactive objects are built in
                // memory, then sorted by name.
                return L.Get<IDataContextWrapperFactory>().Create(false).VitalBPLocations.ToList().Select(e => new IDNameInactive(e.ID, e.Name, e.Inactive)).OrderBy(e => e.Name).ToList();
            }
        }

        protected override string Caption
        {
            get { return "BP Location"; }
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemVitalBPLocationLookUpEdit : RepositoryItemLookUpEdit
    {
        internal static string EditorName;

        static RepositoryItemVitalBPLocationLookUpEdit()
        {
            EditorName = "VitalBPLocationLookUpEdit";
            // Runs once before the class is first used; EditorName is set first because
            // RegisterEditor and EditorTypeName both rely on it.
            EditorHelper.RegisterEditor(EditorName, typeof(VitalBPLocationLookUpEdit), typeof(RepositoryItemVitalBPLocationLookUpEdit));
        }

        public override string EditorTypeName
        {
            get
            {
                // Must equal the name passed to RegisterEditor so the registry pairs this item
                // with VitalBPLocationLookUpEdit.
                return EditorName;
            }
        }
    }
}
