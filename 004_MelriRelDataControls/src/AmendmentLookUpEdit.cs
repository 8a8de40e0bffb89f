/*
 * Lookup of amendment statuses taken from ConstantList.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class AmendmentLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // Returns ConstantList.AmendmentStatus in its stored order, without the sort by name
            // that the other lookups apply.
            get { return ConstantList.AmendmentStatus; }
        }

        protected override string Caption
        {
            get
            {
                return "Status";
            }
        }
    }
}
