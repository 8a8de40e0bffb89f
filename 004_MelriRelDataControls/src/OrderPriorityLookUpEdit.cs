/*
 * A lookup editor showing the constant list of order priorities, unsorted, under the caption
 * "Priority".
 */
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class OrderPriorityLookUpEdit : BaseLookUpEdit
    {
        protected override System.Collections.Generic.List<IDName> DataSource => ConstantList.OrderPriorityList;

        protected override string Caption => "Priority";
    }
}
