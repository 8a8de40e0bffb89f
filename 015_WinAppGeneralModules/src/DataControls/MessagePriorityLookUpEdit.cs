/*
 * Lookup editor listing the ConstantList message priorities in ascending ID order under the
 * caption "Priority". The sorted copy is rebuilt on every DataSource read.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataControls
{
    public class MessagePriorityLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource => ConstantList.MessagePriorities.OrderBy(e => e.ID).ToList();

        protected override string Caption => "Priority";
    }
}
