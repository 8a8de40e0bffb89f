/*
 * Lookup of clinical assessment types from ConstantList, sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class ClinicalAssessmentLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // Each read makes a new list sorted by name; ConstantList.ClinicalAssessmentTypes
            // keeps its own order.
            get { return ConstantList.ClinicalAssessmentTypes.OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get
            {
                return "Clinical Assessment Type";
            }
        }
    }
}
