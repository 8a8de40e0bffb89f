/*
 * Lookup editor listing every workflow from WorkflowDAO, turned into ID/Name pairs and sorted by
 * ascending ID, under the caption "Workflow". The query runs again on each DataSource read.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataControls
{
    public class WorkflowLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource => WorkflowDAO.GetList().Select(e => new IDName() { ID = e.ID, Name = e.Name }).OrderBy(e => e.ID).ToList();

        protected override string Caption => "Workflow";
    }
}
