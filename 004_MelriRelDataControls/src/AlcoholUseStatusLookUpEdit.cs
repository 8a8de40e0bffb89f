/*
 * Supplies a grid lookup editor for alcohol use status. The control class gets its rows and
 * caption from overrides, and its paired repository item registers both types under one editor
 * name and loads the rows. Each type's static constructor triggers registration, so whichever type
 * is used first sets up the pair.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using DevExpress.XtraEditors.Registrator;
using MelriRel.DataControls;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class AlcoholUseStatusLookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        static AlcoholUseStatusLookUpEdit()
        {
            RepositoryItemAlcoholUseStatusGridLookUpEdit.Register();
        }

        protected override IList<IDNameInactive> GridDataSource
        {
            get { return RepositoryItemAlcoholUseStatusGridLookUpEdit.GetDataSouce(); }
        }

        protected override string Caption
        {
            get { return "Alcohol Use Status"; }
        }

        public override string EditorTypeName
        {
            get { return "AlcoholUseStatuLookUpEdit"; }
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemAlcoholUseStatusGridLookUpEdit : DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit
    {
        /// <summary>
        /// Must equal the string the control's EditorTypeName returns, so the control and this item
        /// resolve to the same registration.
        /// </summary>
        internal const string EditorName = "AlcoholUseStatuLookUpEdit";
        static RepositoryItemAlcoholUseStatusGridLookUpEdit()
        {
            Register();
        }
        internal static void Register()
        {
            EditorHelper.RegisterEditor(
                EditorName,
                typeof(AlcoholUseStatusLookUpEdit), typeof(RepositoryItemAlcoholUseStatusGridLookUpEdit));
        }
        public RepositoryItemAlcoholUseStatusGridLookUpEdit()
        {
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }

        /// <summary>
        /// Reads every drinking status through a newly created data context and materializes them
        /// before mapping them in memory. Inactive rows are kept with their flag, and the list is
        /// sorted by name. This runs again on each GridDataSource read.
        /// </summary>
        internal static List<IDNameInactive> GetDataSouce()
        {
            return L.Get<IDataContextWrapperFactory>().Create(false)
                .DrinkingStatuses.ToList()
                .Select(c => new IDNameInactive(c.ID, c.Name, c.Inactive)).OrderBy(c => c.Name).ToList();
        }
    }
}
