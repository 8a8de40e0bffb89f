/*
 * A lookup editor of family member statuses from the constant list. The statuses are re-sorted by
 * name on every read of DataSource.
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class FamilyMemberStatusLookUpEdit : BaseLookUpEdit
    {
        protected override System.Collections.Generic.List<IDName> DataSource
        {
            get
            {
                return ConstantList.FamilyMemberStatuses.OrderBy(e => e.Name).ToList();
            }
        }

        protected override string Caption => "Status";
    }
}
