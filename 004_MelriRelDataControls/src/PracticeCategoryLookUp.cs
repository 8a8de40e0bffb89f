/*
 * Feeds the base look-up editor the practice categories from ConstantList, sorted by name into a
 * new list on each read.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class PracticeCategoryLookUp : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get { return ConstantList.PracticeCategories.OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get { return "Practice Category"; }
        }
    }
}
