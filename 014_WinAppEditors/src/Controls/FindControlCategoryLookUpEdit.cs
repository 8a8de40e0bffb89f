/*
 * Adds a category filter to a lookup editor: from the selected category it builds a filter string
 * over the IDs of items in that category.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    public class FindControlCategoryLookUpEdit : LookUpEdit
    {
        public List<SortableIDID2> CategoryItems { get; set; }

        public string GetCategoryFilterString()
        {
            int categoryID = NumericHelper.GetInt(EditValue);

            // Returns null with no category list, with a non-positive selection, or when no item
            // has that FID.
            if (CategoryItems == null || categoryID <= 0)
            {
                return null;
            }

            string str = null;
            var items = CategoryItems.Where(i => i.FID == categoryID)
                                     .Select(i => i.ID)
                                     .ToList();

            foreach (var item in items)
            {
                // For items with FID 5 and IDs 3 and 7 this builds "ID=3 OR ID=7 OR ", and the
                // trim below leaves "ID=3 OR ID=7".
                str += "ID=" + item + " OR ";
            }

            if (str != null)
            {
                str = str.Substring(0, str.Length - (" OR ").Length);
            }

            return str;
        }
    }
}
