/*
 * A grid lookup editor for smoking status and its repository item, registered under the name
 * "SmokingStatusLookUpEdit". Both static constructors call the same Register, so registration
 * happens when either type is first used. The editor takes its rows straight from the constant
 * list of smoking status types and exposes its properties as the specific repository item type.
 */
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;
using System.ComponentModel;

namespace MelriRel.DataControls
{
    public class SmokingStatusLookUpEdit : IDNameGridLookUpEdit<IDNameCode>
    {
        const string CAPTION = "Smoking Status";

        static SmokingStatusLookUpEdit()
        {
            RepositoryItemSmokingStatusGridLookUpEdit.Register();
        }

        /// <summary>
        /// The constant list is returned as it is, with no sorting or copying.
        /// </summary>
        protected override IList<IDNameCode> GridDataSource => RepositoryItemSmokingStatusGridLookUpEdit.GetDataSouce();

        protected override string Caption => CAPTION;

        public override string EditorTypeName => "SmokingStatusLookUpEdit";

        /// <summary>
        /// Hides the base Properties with the specific repository item type. The "as" cast gives
        /// null if the base properties are of another type. Content serialization makes the
        /// designer write the repository item's own settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSmokingStatusGridLookUpEdit Properties => base.Properties as RepositoryItemSmokingStatusGridLookUpEdit;
    }

    /// <summary>
    /// The attribute tells the DevExpress designer to call the static Register method.
    /// </summary>
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemSmokingStatusGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        static RepositoryItemSmokingStatusGridLookUpEdit()
        {
            Register();
        }

        internal static void Register()
        {
            // The name passed here must match EditorTypeName in both classes for the editor and
            // this repository item to resolve.
            EditorHelper.RegisterEditor("SmokingStatusLookUpEdit", typeof(SmokingStatusLookUpEdit), typeof(RepositoryItemSmokingStatusGridLookUpEdit));
        }

        public RepositoryItemSmokingStatusGridLookUpEdit() : base() { }

        public override string EditorTypeName => "SmokingStatusLookUpEdit";

        /// <summary>
        /// Returns the shared constant list itself, so the grid shows it in stored order.
        /// </summary>
        internal static List<IDNameCode> GetDataSouce()
        {
            return ConstantList.SmokingStatusTypes;
        }
    }
}
