/*
 * A lookup editor of order statuses that binds its list itself instead of going through DataSource
 * and Caption.
 */
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class OrderStatusLookUpEdit : BaseLookUpEdit
    {
        protected override void BindDataSourceCore()
        {
            var dataSource = ConstantList.OrderStatusList;

            // The columns are cleared first, so a repeated bind does not add a second "Name"
            // column.
            this.Properties.Columns.Clear();
            this.Properties.DataSource = dataSource;
            this.Properties.DisplayMember = "Name";
            this.Properties.ValueMember = "ID";
            // The single visible column shows Name under the header "Status" at width 100, while
            // ID is the stored value.
            this.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Status", 100));
        }
    }
}
