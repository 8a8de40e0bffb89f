/*
 * Binds a DevExpress lookup repository item to a data source with a single popup column for the
 * display member. Its overloads either fill in the IDName members or reuse the display column name
 * as the caption.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class DXRepositoryItemLookUpEditExtensions
    {
        public static void BindReDDL(this RepositoryItemLookUpEdit lkp, List<IDName> idNames, string caption)
        {
            // The list is passed on in its given order and is not sorted by Name.
            lkp.BindReDDL(idNames, "ID", "Name", caption);
        }

        public static void BindReDDL(this RepositoryItemLookUpEdit lkp, object dataSource, string valueColumnName, string captionColumnName)
        {
            lkp.BindReDDL(dataSource, valueColumnName, captionColumnName, captionColumnName);
        }

        /// <summary>
        /// Bind LookUpEdit.
        /// </summary>
        /// <param name="lkp">LookUpEdit</param>
        /// <param name="dataSource">DataSource</param>
        /// <param name="valueColumnName">ValueMember</param>
        /// <param name="displayColumnName">DisplayMember</param>
        /// <param name="caption">Column Caption</param>
        public static void BindReDDL(this RepositoryItemLookUpEdit lkp, object dataSource, string valueColumnName, string displayColumnName, string caption)
        {
            // A null item is ignored instead of throwing.
            if (lkp == null)
            {
                return;
            }
            // Clearing first lets repeated binds replace the column instead of adding a second
            // copy.
            lkp.Columns.Clear();

            lkp.DataSource = dataSource;
            lkp.ValueMember = valueColumnName;
            lkp.DisplayMember = displayColumnName;

            if (!StringHelper.IsBlank(caption))
            {
                lkp.Columns.Add(new LookUpColumnInfo(displayColumnName, caption, 100));
            }
            else
            {
                lkp.Columns.Add(new LookUpColumnInfo(displayColumnName, displayColumnName, 100));
            }

            // An empty NullText keeps the cell blank when no value is selected.
            lkp.NullText = string.Empty;
        }
    }
}
