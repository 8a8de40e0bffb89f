/*
 * Lookup of allergy severities taken from ConstantList.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class AllergySeverityLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // OrderBy and ToList build a new name-sorted list on every read, so the order of
            // ConstantList.AllergySeverities itself is left as it is.
            get {   return ConstantList.AllergySeverities.OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get
            {
                return "Severities";
            }
        }
    }
}
