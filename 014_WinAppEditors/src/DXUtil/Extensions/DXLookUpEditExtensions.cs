/*
 * Binds a DevExpress LookUpEdit to a data source through a chain of overloads. Each overload fills
 * in defaults and ends in the six-parameter BindDDL, which sets the value and display members and
 * rebuilds the popup's columns. The IDName overload can sort by Name and fixes the members to "ID"
 * and "Name".
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WinApp.DataHelpers;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class DXLookUpEditExtensions
    {
        public static void BindDDL(this LookUpEdit lkp, List<Objects.IDName> idNames, string caption, bool sortByName = true)
        {
            // Sorting builds a new list ordered by Name, so the caller's list keeps its own order.
            if (sortByName)
            {
                lkp.BindDDL(idNames.OrderBy(e => e.Name).ToList(), "ID", "Name", caption);
            }
            else
            {
                lkp.BindDDL(idNames, "ID", "Name", caption);
            }
        }

        public static void BindDDL(this LookUpEdit lkp, object dataSource, string valueColumnName, string displayColumnName)
        {
            lkp.BindDDL(dataSource, valueColumnName, displayColumnName, displayColumnName);
        }

        /// <summary>
        /// Bind LookUpEdit.
        /// </summary>
        /// <param name="lkp">LookUpEdit</param>
        /// <param name="dataSource">DataSource</param>
        /// <param name="valueColumnName">ValueMember</param>
        /// <param name="displayColumnName">DisplayMember</param>
        /// <param name="caption">Column Caption</param>
        public static void BindDDL(this LookUpEdit lkp, object dataSource, string valueColumnName, string displayColumnName, string caption)
        {
            // These defaults keep the value column hidden and add no extra column.
            lkp.BindDDL(dataSource, valueColumnName, displayColumnName, caption, false, "");
        }

        public static void BindDDL(this LookUpEdit lkp, object dataSource, string valueColumnName, string displayColumnName, string caption, bool showValueMemberColumn, string otherColumnName = "")
        {
            // The columns are cleared first, so binding the same editor again replaces the popup
            // columns instead of appending to them.
            lkp.Properties.Columns.Clear();

            lkp.Properties.DataSource = dataSource;
            lkp.Properties.ValueMember = valueColumnName;
            lkp.Properties.DisplayMember = displayColumnName;

            if (showValueMemberColumn)
            {
                // The value column is given a width of 30, narrower than the display and extra
                // columns, which get 100.
                lkp.Properties.Columns.Add(new LookUpColumnInfo(valueColumnName, valueColumnName, 30));
            }

            // Example: caption "Customer" with display column "Name" shows one column over the
            // Name field, headed "Customer". A blank caption heads that column "Name" instead.
            if (!StringHelper.IsBlank(caption))
            {
                lkp.Properties.Columns.Add(new LookUpColumnInfo(displayColumnName, caption, 100));
            }
            else
            {
                lkp.Properties.Columns.Add(new LookUpColumnInfo(displayColumnName, displayColumnName, 100));
            }

            if (!string.IsNullOrEmpty(otherColumnName))
            {
                lkp.Properties.Columns.Add(new LookUpColumnInfo(otherColumnName, otherColumnName, 100));
            }
        }
    }
}
