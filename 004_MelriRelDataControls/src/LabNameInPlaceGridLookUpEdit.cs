/*
 * Provides a grid lookup editor for lab names, with rows taken from
 * RepositoryItemInPlaceLabNameGridLookUpEdit.
 */
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.Objects;


namespace MelriRel.DataControls
{
    public class LabNameInPlaceGridLookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        /// <summary>
        /// Registers the matching repository item once, before this editor type is first used.
        /// </summary>
        static LabNameInPlaceGridLookUpEdit() { RepositoryItemInPlaceLabNameGridLookUpEdit.Register(); }

        protected override System.Collections.Generic.IList<IDNameInactive> GridDataSource => RepositoryItemInPlaceLabNameGridLookUpEdit.GetDataSouce();

        protected override string Caption => "Lab Name";

        public override string EditorTypeName => "LabNameInPlaceGridLookUpEdit";
    }
}
