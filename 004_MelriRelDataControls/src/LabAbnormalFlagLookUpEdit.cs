/*
 * Lookup editor listing lab abnormal flags with a code column, its rows coming from the repository
 * item's name-sorted query; the static constructor registers the editor so its EditorTypeName
 * resolves.
 */
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class LabAbnormalFlagLookUpEdit : BaseCodeNameLookUpEdit
    {
        static LabAbnormalFlagLookUpEdit()
        {
            RepositoryItemLabAbnormalFlagLookUpEdit.Register();
        }

        protected override List<NameCode> DataSource => RepositoryItemLabAbnormalFlagLookUpEdit.GetDataSouce();

        protected override string Caption => "Flag";

        protected override bool ShowCodeColumn => true;

        public override string EditorTypeName => "RepositoryItemLabAbnormalFlagLookUpEdit";
    }
}
