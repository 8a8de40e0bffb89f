/*
 * Feeds a lookup editor the text-lab categories as ID and name pairs, loading them again each time
 * DataSource is read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess.Accessor.Guides;

namespace MelriRel.DataControls.HL7.Controls
{
    // Picks a text-lab category; TextLabReportNameLookUpEdit lists the report names of the chosen one.
    [ToolboxItem(true)]
    public class TextLabCategoryLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get
            {
                // The designer gets an empty list, so no category query runs at design time.
                if (DesignMode) return new List<IDName>();
                return TextLabCategoryDAO.GetList().ToList().Select(e => new IDName(e.ID, e.Name)).ToList();
            }
        }

        protected override string Caption => "Category";
    }
}
