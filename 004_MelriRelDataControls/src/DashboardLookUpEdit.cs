/*
 * Feeds a lookup editor with dashboards as ID/name pairs sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.BussinessManager.ListData;

namespace MelriRel.DataControls
{
    public class DashboardLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // Unlike the button editor, inactive dashboards are kept here.
            get { return DashboardList.GetList().Select(e => new IDName() { ID = e.ID, Name = e.Name }).OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get { return "Dashboards"; }
        }
    }
}
