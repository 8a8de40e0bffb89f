/*
 * Provides two user lookups: UserLookUpEdit keys users by Guid and binds them itself, while
 * UserIntLookUpEdit returns the integer-keyed list from UserMgr.GetUsers unsorted.
 */
namespace MelriRel.DataControls
{
    using BussinessManager.Configuration;
    using DataAccess;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp;
    using WinApp.Editors.Controls;
    using WinApp.Editors.DXUtil.Extensions;
    using WinApp.Objects;
    using WinApp.UICommon;

    public class UserLookUpEdit : BaseLookUpEdit
    {
        public Guid? UserID
        {
            // Null when nothing is selected; an EditValue of any type other than Guid makes the
            // cast throw.
            get { return (Guid?)EditValue; }
        }

        protected override void BindDataSourceCore()
        {
            // Names are sorted here, and BindDDL binds the Guid field as the value and Name as the
            // display text.
            var dataSource = UserMgr.GetAggregatedList().Select(e => new GuidName { Guid = e.ID, Name = e.Name }).OrderBy(e => e.Name).ToList();
            this.BindDDL(dataSource, "Guid", "Name");
        }
    }

    public class UserIntLookUpEdit : BaseLookUpEdit
    {
        protected sealed override string Caption
        {
            get { return "Users"; }
        }

        protected sealed override List<IDName> DataSource
        {
            get
            {
                return UserMgr.GetUsers(L.Get<IDataContextWrapperFactory>().Create(false));
            }
        }
    }
}
