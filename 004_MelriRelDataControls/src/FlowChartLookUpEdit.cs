/*
 * Feeds the base look-up editor the flow charts from FlowChartMgr as ID and name pairs, sorted by
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Configuration;
using WinApp.Editors.Controls;
using TM = MelriRel.DataAccess.Entities;

namespace MelriRel.DataControls
{
    public class FlowChartLookUpEdit : BaseLookUpEdit
    {
        protected override List<WinApp.Objects.IDName> DataSource
        {
            get
            {
                // Runs again on every read; each entity is projected to an IDName and the result
                // is ordered by Name, ascending.
                return FlowChartMgr.GetList()
                         .Select(e => new WinApp.Objects.IDName { ID = e.ID, Name = e.Name })
                         .OrderBy(e => e.Name)
                         .ToList();
            }
        }

        protected override string Caption
        {
            get { return "Flow Charts"; }
        }
    }
}
