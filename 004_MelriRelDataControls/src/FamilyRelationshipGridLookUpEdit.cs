/*
 * A grid lookup editor for family relationships, paired with its registered repository item. Both
 * static constructors call the same Register method, so whichever type is touched first records
 * the editor name, control type and repository item type.
 */
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class FamilyRelationshipLookUpEdit : IDNameGridLookUpEdit<IDNameCode>
    {
        static FamilyRelationshipLookUpEdit()
        {
            RepositoryItemFamilyRelationshipGridLookUpEdit.Register();
        }

        /// <summary>
        /// The constant list is returned unsorted and uncopied, so the grid shows it in its stored
        /// order.
        /// </summary>
        protected override IList<IDNameCode> GridDataSource => RepositoryItemFamilyRelationshipGridLookUpEdit.GetDataSouce();

        protected override string Caption => "Relationship";
    }

    /// <summary>
    /// The attribute names the static Register method for the DevExpress designer to call.
    /// </summary>
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemFamilyRelationshipGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        static RepositoryItemFamilyRelationshipGridLookUpEdit()
        {
            Register();
        }

        internal static void Register()
        {
            // The "FamilyRelationshipLookUpEdit" string must match EditorTypeName below, or the
            // editor and repository item would not be linked.
            EditorHelper.RegisterEditor("FamilyRelationshipLookUpEdit", typeof(FamilyRelationshipLookUpEdit), typeof(RepositoryItemFamilyRelationshipGridLookUpEdit));
        }

        public RepositoryItemFamilyRelationshipGridLookUpEdit() : base() {  }

        public override string EditorTypeName => "FamilyRelationshipLookUpEdit";

        internal static List<IDNameCode> GetDataSouce()
        {
            return ConstantList.FamilyRelationshipsInCode;
        }
    }
}
