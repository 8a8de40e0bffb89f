/*
 * Lists user groups for a lookup by calling UserGroupMgr.GetRoles with a data context from
 * IDataContextWrapperFactory, then sorting them by name under the caption User Groups.
 */
namespace MelriRel.DataControls
{
    using BussinessManager.Configuration;
    using DataAccess;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp;
    using WinApp.Editors.Controls;
    using WinApp.Objects;
    using WinApp.UICommon;

    public class UserGroupLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get { return UserGroupMgr.GetRoles(L.Get<IDataContextWrapperFactory>().Create(false)).OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get { return "User Groups"; }
        }
    }
}
