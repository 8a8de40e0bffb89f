/*
 * A lookup editor listing employment statuses under the caption "Employment Status". Its items
 * come from the matching repository item class.
 */
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using WinApp.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class EmploymentStatusLookUpEdit : BaseLookUpEdit
    {
        public const string CAPTION = "Employment Status";

        /// <summary>
        /// The static constructor registers the repository item, so the editor name is known before
        /// this control type is first used.
        /// </summary>
        static EmploymentStatusLookUpEdit()
        {
            RepositoryItemEmploymentStatusLookUpEdit.Register();
        }

        protected override List<IDName> DataSource => RepositoryItemEmploymentStatusLookUpEdit.GetDataSource();

        protected override string Caption => CAPTION;

        /// <summary>
        /// Must equal RepositoryItemEmploymentStatusLookUpEdit.EditorName so the editor and its
        /// repository item resolve to each other.
        /// </summary>
        public override string EditorTypeName => "EmploymentStatusLookUpEdit";
    }
}
