/*
 * Groups a data source list with its category items for a find control.
 */
using System.Collections.Generic;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    public class FindControlCommonList
    {
        public List<IDNameCode> DataSource { get; private set; }

        public List<SortableIDID2> CategoryItems { get; private set; }

        /// <summary>
        /// The setters are private, so both lists are set only here.
        /// </summary>
        public FindControlCommonList(List<IDNameCode> dataSource, List<SortableIDID2> categoryItems)
        {
            this.DataSource = dataSource;
            this.CategoryItems = categoryItems;
        }
    }
}
