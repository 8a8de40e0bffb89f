/*
 * Supplies a grid lookup editor for recreational drug use status. The control supplies rows,
 * caption and a typed Properties view, while the repository item registers the control/item pair
 * under one editor name and builds the rows. Registration runs from either type's static
 * constructor, so using either class first is enough.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MelriRel.DataAccess;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class DrugUseStatusLookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        static DrugUseStatusLookUpEdit()
        {
            RepositoryItemDrugUseStatusLookUpEdit.Register();
        }

        protected override IList<IDNameInactive> GridDataSource
        {
            get { return RepositoryItemDrugUseStatusLookUpEdit.GetDataSouce(); }
        }

        protected override string Caption
        {
            get { return "Drug Use Status"; }
        }

        public override string EditorTypeName
        {
            get { return "DrugUseStatusLookUpEdit"; }
        }

        /// <summary>
        /// Hides the base Properties with a typed view. The cast yields null if the underlying item
        /// is of another type, and Content serialization lets the designer persist the item's own
        /// settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDrugUseStatusLookUpEdit Properties
        {
            get { return base.Properties as RepositoryItemDrugUseStatusLookUpEdit; }
        }
    }
    [UserRepositoryItem("Register")]
    public class RepositoryItemDrugUseStatusLookUpEdit : RepositoryItemGridLookUpEdit
    {
        /// <summary>
        /// Shared with the control's EditorTypeName string; the two must stay identical for the
        /// pair to resolve to this registration.
        /// </summary>
        internal const string EditorName = "DrugUseStatusLookUpEdit";
        static RepositoryItemDrugUseStatusLookUpEdit()
        {
            Register();
        }
        internal static void Register()
        {
            EditorHelper.RegisterEditor(
                EditorName,
                typeof(DrugUseStatusLookUpEdit), typeof(RepositoryItemDrugUseStatusLookUpEdit));
        }
        public RepositoryItemDrugUseStatusLookUpEdit()
        {
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }

        /// <summary>
        /// Builds a new list on every call: all recreational drug use statuses are loaded, mapped
        /// to ID/name/inactive triples and sorted by name, with inactive entries included.
        /// </summary>
        internal static List<IDNameInactive> GetDataSouce()
        {
            return L.Get<IDataContextWrapperFactory>().Create(false)
                .RecreationalDrugUseStatuses.ToList()
                .Select(c => new IDNameInactive(c.ID, c.Name, c.Inactive)).OrderBy(c => c.Name).ToList();
        }
    }
}
