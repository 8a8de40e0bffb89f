/*
 * Binds a DevExpress grid-based lookup repository item to a data source and turns off filtering
 * and the group panel in the popup view. It then generates columns from the data source and leaves
 * only the display column visible. Two private helpers adjust column visibility on the bound view:
 * one hides any column whose field is "ID", and the other applies
 * GridLookupEditDisplayColumnAttribute settings read from the properties of the data source's
 * first generic type argument.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Attributes;
using WinApp.Objects;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class DXRepositoryItemGridLookUpEditExtensions
    {
        public static void BindDDL(this RepositoryItemGridLookUpEdit grid, List<IDName> idNames, string caption)
        {
            // Unlike the LookUpEdit overload, this one always sorts by Name into a new list.
            grid.BindDDL(idNames.OrderBy(e => e.Name).ToList(), "ID", "Name", caption);
        }

        public static void BindDDL(this RepositoryItemGridLookUpEdit grid, object dataSource, string valueColumnName, string captionColumnName)
        {
            grid.BindDDL(dataSource, valueColumnName, captionColumnName, captionColumnName);
        }


        public static void BindDDL(this RepositoryItemGridLookUpEdit grid, object dataSource, string valueColumnName, string captionColumnName, string caption)
        {
            grid.DisplayMember = captionColumnName;
            grid.ValueMember = valueColumnName;
            // The data source is set before PopulateViewColumns so that the generated columns
            // follow its fields.
            grid.DataSource = dataSource;

            var view = grid.View;
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;

            grid.PopulateViewColumns();

            #region Tinh chinh Column display

            foreach (var column in view.Columns)
            {
                if (column is DevExpress.XtraGrid.Columns.GridColumn col)
                {
                    // Example: with fields ID and Name and captionColumnName "Name", ID is hidden
                    // and Name stays visible. Name is headed by caption, or by "Name" when caption
                    // is null or empty.
                    if (col.FieldName != captionColumnName)
                    {
                        col.Visible = false;
                    }
                    else
                    {
                        col.Visible = true;
                        col.Caption = !string.IsNullOrEmpty(caption) ? caption : captionColumnName;
                    }
                }

            }

            #endregion
        }

        private static void HideIDColumn(RepositoryItemGridLookUpEdit grid)
        {
            foreach (GridColumn column in grid.View.Columns)
            {
                if (column.FieldName == "ID")
                {
                    column.Visible = false;
                }
            }
        }

        private static void HideColumns(RepositoryItemGridLookUpEdit grid)
        {
            var type = grid.DataSource.GetType();
            // Only generic data sources such as List<T> are inspected, because T supplies the
            // property list. Any other source leaves the columns unchanged.
            if (!type.IsGenericType)
            {
                return;
            }
            var firstArgumentType = type.GetGenericArguments()[0];
            foreach (var prop in firstArgumentType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Properties without the attribute, or with no matching view column, are skipped.
                // Otherwise the first attribute found sets the column's visibility and caption.
                var attrs = prop.GetCustomAttributes(typeof(GridLookupEditDisplayColumnAttribute), false).Cast<GridLookupEditDisplayColumnAttribute>().ToList();
                if (attrs.Count == 0)
                {
                    continue;
                }
                var column = grid.View.Columns.ColumnByFieldName(prop.Name);
                if (column == null)
                {
                    continue;
                }
                column.Visible = attrs[0].Visible;
                column.Caption = attrs[0].Caption;
            }
        }
    }
}
