/*
 * Feeds the base look-up editor the immunization locations from ImmunizationLocationMgr, sorted by
 * name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MelriRel.BussinessManager.Guides;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    [ToolboxItem(true)]
    public class ImmunizationLocationLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // Queries the manager again and re-sorts on every read.
            get { return ImmunizationLocationMgr.GetList().OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get { return "Location"; }
        }
    }
}
