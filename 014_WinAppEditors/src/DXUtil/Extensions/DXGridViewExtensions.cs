/*
 * Extension methods for a DevExpress GridView that read rows and IDs, move and delete rows, check
 * cell values during row validation, and control editing, permissions and read-only styling. The
 * validation helpers are meant for a ValidateRow handler. On failure each one puts error text on
 * the column with SetColumnError, sets e.Valid to false and returns true; most also clear the
 * column error when the value passes, so the last check run on a column decides which error is
 * shown. EmptyOrDuplicateOrExceedLength and DuplicateOrExceedLength share one core method that
 * runs the blank, length and duplicate checks in that order and stops at the first failure.
 * Several helpers assume a column whose field name is ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class DXGridViewExtensions
    {
        public static IList<TEntity> GetSelectedRows<TEntity>(this DevExpress.XtraGrid.Views.Grid.GridView grv) where TEntity : class
        {
            var selRows = new List<TEntity>();
            int[] selectedRows = grv.GetSelectedRows();
            foreach (int selectedRow in selectedRows)
            {
                // A selected handle whose row is not a TEntity adds a null entry, so the result
                // always has one item per selected handle.
                TEntity selTemplate = grv.GetRow(selectedRow) as TEntity;
                selRows.Add(selTemplate);
            }
            return selRows;
        }

        public static string GetLayoutXml(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            string result = string.Empty;
            using (Stream stream = new MemoryStream())
            {
                grv.SaveLayoutToStream(stream);
                // SaveLayoutToStream leaves the position at the end of the stream; without
                // rewinding, ReadToEnd would return an empty string.
                stream.Seek(0L, SeekOrigin.Begin);
                using (StreamReader reader = new StreamReader(stream))
                {
                    result = reader.ReadToEnd();
                }

                return result;
            }
        }

        public static void MoveDataTo<T>(this DevExpress.XtraGrid.Views.Grid.GridView grvFrom,
            DevExpress.XtraGrid.GridControl grdTo) where T : class
        {
            // Only the focused row is moved, and only when it is a T; otherwise nothing changes.
            var row = grvFrom.GetFocusedRow() as T;

            if (row == null)
            {
                return;
            }
            // DeleteRows below removes the selected rows when any are selected, else the focused
            // row. The row object is still held in row and is added to the target next.
            grvFrom.DeleteRows();
            grvFrom.GridControl.RefreshDataSource();
            // When the target is not bound to a List<T>, including when it has no data source, it
            // is rebound to a new list holding just this row.
            var list = grdTo.DataSource as List<T>;
            if (list != null)
            {
                list.Add(row);
            }
            else
            {
                list = new List<T>() { row };
                grdTo.DataSource = list;
            }
            grdTo.RefreshDataSource();
        }


        public static int GetFocusedRowID(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            // When the view has no ID column, null is passed to NumericHelper.GetInt.
            object idObj = null;
            if (grv.Columns.ColumnByFieldName("ID") != null)
            {
                idObj = grv.GetFocusedRowCellValue(grv.Columns["ID"]);
            }
            return NumericHelper.GetInt(idObj);
        }

        public static Guid? GetFocusedRowIDInGuid(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            object idObj = null;
            if (grv.Columns.ColumnByFieldName("ID") != null)
            {
                idObj = grv.GetFocusedRowCellValue(grv.Columns["ID"]);
            }

            if (idObj == null)
            {
                return null;
            }
            else
            {
                // The unboxing cast needs the cell to hold a Guid; any other non-null value throws
                // InvalidCastException.
                return (Guid)idObj;
            }
            
        }

        public static string GetFocusedRowIDString(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            object idObj = null;
            if (grv.Columns.ColumnByFieldName("ID") != null)
            {
                idObj = grv.GetFocusedRowCellValue(grv.Columns["ID"]);
            }

            // Returns an empty string when there is no ID column or the cell is null.
            return idObj?.ToString() ?? "";
        }

        public static int DeleteRows(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            // The result is the drop in RowCount. For example, 10 rows with 3 selected leaves 7
            // and returns 3, and with nothing selected only the focused row is deleted, returning
            // 1.
            int num = grv.RowCount;
            if (grv.SelectedRowsCount == 0)
            {
                grv.DeleteRow(grv.FocusedRowHandle);
            }
            else
            {
                grv.DeleteSelectedRows();
            }

            return num - grv.RowCount;
        }

        public static void FocusRowByID(this DevExpress.XtraGrid.Views.Grid.GridView grv, int id)
        {
            // Loop indexes are used as row handles. The first row whose ID matches is focused, so
            // a repeated ID focuses the earliest one, and with no match the focus stays where it
            // was.
            for (int i = 0; i <= grv.DataRowCount - 1; i++)
            {

                if (id == NumericHelper.GetInt(grv.GetRowCellValue(i, grv.Columns["ID"])))
                {
                    grv.FocusedRowHandle = i;
                    return;
                }
            }
        }

        public static bool DuplicateOrExceedLength<T>(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e,
            ColumnNameLength length, string value, string propertyMessage) where T : class
        { 
            // allowEmpty true means a blank value is only checked for length and duplicates, and a
            // blank never counts as a duplicate.
            return EmptyOrDuplicateOrExceedLengthCore<T>(grv, e, length, value, propertyMessage, true);
        }

        /// <summary>
        /// Validate specified column(e.Row must be of the same type T as the grid's datasource item)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="grv"></param>
        /// <param name="e"></param>
        /// <param name="col"></param>
        /// <param name="length"></param>
        /// <param name="value"></param>
        /// <param name="propertyMessage"></param>
        /// <returns></returns>
        public static bool ExceedsLength<T>(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e, GridColumn col, ColumnNameLength length, string value, string propertyMessage) where T : class
        {
            // Example with length.Length 50: a 51-character value sets the error and fails the
            // row, while exactly 50 characters passes and clears the column error.
            if (!string.IsNullOrWhiteSpace(value) && value.Length > length.Length)
            {
                grv.SetColumnError(col, $"The length should be less than {length.Length} !");
                e.Valid = false;
                return true;
            }
            else
            {
                grv.SetColumnError(col, string.Empty);
                return false;
            }
        }

        public static bool EmptyOrExceedLength(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e, GridColumn col, ColumnNameLength length, string value, string propertyMessage)
        {

            // The blank test comes first, so a blank value reports the missing-value message and
            // never reaches the length check.
            if (StringHelper.IsBlank(value))
            {
                grv.SetColumnError(col, $"Please enter the {propertyMessage}!");
                e.Valid = false;
                return true;
            }

            if (value.Length > length.Length)
            {
                grv.SetColumnError(col, $"The length should be less than {length.Length} !");
                e.Valid = false;
                return true;
            }

            grv.SetColumnError(col, string.Empty);
            return false;
        }

        public static bool ExistsLeadingOrTailSpacesWhenNotEmpty(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e, GridColumn col, string value)
        {

            if (!StringHelper.IsBlank(value))
            {
                // Only the space character is tested at either end. When the value passes, the
                // column error is left untouched rather than cleared, so an earlier error on the
                // column stays.
                if (value.EndsWith(" ") || value.StartsWith(" "))
                {
                    grv.SetColumnError(col, $"Exists leading or tail spaces, please correct it!");
                    e.Valid = false;
                    return true;
                }
            }
            return false;
        }

        public static bool ExistEmpty(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e, GridColumn col, int value, string propertyMessage)
        {

            // Zero counts as no value entered; any other number, negative ones included, passes
            // and clears the column error.
            if (value == 0)
            {
                grv.SetColumnError(col, $"Please enter the {propertyMessage}!");
                e.Valid = false;
                return true;
            }

            grv.SetColumnError(col, string.Empty);
            return false;
        }

        public static bool EmptyOrDuplicateOrExceedLength<T>(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e,
            ColumnNameLength length, string value, string propertyMessage) where T : class
        {
            // allowEmpty false makes a blank value an error before length and duplicates are
            // looked at.
            return EmptyOrDuplicateOrExceedLengthCore<T>(grv, e,  length, value, propertyMessage, false);
        }

        private static bool EmptyOrDuplicateOrExceedLengthCore<T>(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            ValidateRowEventArgs e,
            ColumnNameLength length, string value, string propertyMessage,bool allowEmpty) where T: class
        {
            // length.Name is used both as the column field name here and as the entity property
            // name for the duplicate scan, so the two must match.
            var col = grv.Columns[length.Name];

            if (!allowEmpty  && StringHelper.IsBlank(value))
            {
                grv.SetColumnError(col, $"Please enter the {propertyMessage}!");
                e.Valid = false;
                return true;
            }

            // This test uses IsNullOrEmpty rather than IsBlank, so when blanks are allowed, a
            // whitespace-only value still has its length checked.
            if (!string.IsNullOrEmpty(value) && value.Length > length.Length)
            {
                grv.SetColumnError(col, $"The length should be less than {length.Length} !");
                e.Valid = false;
                return true;
            }

            // The duplicate check sets its own error on the same column, using propertyMessage as
            // the shown name; only e.Valid is set here.
            if (ExistDuplicateValue<T>(grv, length.Name, e.RowHandle, propertyMessage))
            {
                e.Valid = false;
                return true;
            }

            // Reached only when all three checks pass.
            grv.SetColumnError(col, string.Empty);
            return false;
        }

        /// <summary>
        /// Compares the row's value of entityPropertyName with every other row. Values are read by
        /// reflection and compared as strings with ==, so the match is case-sensitive: "Abc" and
        /// "abc" differ.
        /// </summary>
        public static bool ExistDuplicateValue<TDataSourceEntity>(this DevExpress.XtraGrid.Views.Grid.GridView grv,
            string entityPropertyName, int rowHandle,
            string errorInfoColumnName, bool makeRowVisible = false) where TDataSourceEntity : class
        {
            // A handle with no row object counts as no duplicate.
            if (grv.GetRow(rowHandle) == null)
            {
                return false;
            }
            var row = grv.GetRow(rowHandle) as TDataSourceEntity;

            // The property is looked up once on the checked row's runtime type and reused for
            // every other row.
            var prop = row.GetType().GetProperty(entityPropertyName);
            string value = prop.GetValue(row, null)?.ToString() ?? "";
            int numberOfRows = grv.RowCount;
            // Loop indexes serve as row handles, and the row being checked is skipped. A new-item
            // row has a negative handle, so it is compared against every row.
            for (int i = 0; i <= numberOfRows - 1; i++)
            {
                if (i != rowHandle)
                {
                    var row2 = grv.GetRow(i) as TDataSourceEntity;

                    if (row2 != null)
                    {

                        // An empty value is never reported as a duplicate, even when other rows
                        // are empty too.
                        if (!string.IsNullOrEmpty(value))
                        {
                            var val2 = prop.GetValue(row2, null)?.ToString() ?? "";
                            if (value == val2)
                            {
                                grv.SetColumnError(grv.Columns[entityPropertyName], $"The {errorInfoColumnName} already exists. Please enter another one.");

                                // Only the first conflicting row is reported. With makeRowVisible,
                                // the view scrolls to it.
                                if (makeRowVisible)
                                {
                                    grv.MakeRowVisible(i);
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static void SetEditable(this DevExpress.XtraGrid.Views.Grid.GridView grv, bool isEditable)
        {
            // Both flags are set together, so the view is either fully editable or fully
            // read-only.
            grv.OptionsBehavior.Editable = isEditable;
            grv.OptionsBehavior.ReadOnly = !isEditable;
        }

        /// <summary>
        /// Sets the grid editable, and only the editable column is allowand to edit. All other columns are readonly.
        /// </summary>
        /// <param name="grv"></param>
        /// <param name="editableColumn"></param>
        public static void SetEditable(this DevExpress.XtraGrid.Views.Grid.GridView grv, GridColumn editableColumn)
        {
            grv.SetEditable(true);
            // These column flags stay changed: a later SetEditable(true) on the view does not
            // restore editing on the other columns.
            foreach (GridColumn column in grv.Columns)
            {
                if (column != editableColumn)
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }
            }
            editableColumn.OptionsColumn.AllowEdit = true;
            editableColumn.OptionsColumn.ReadOnly = false;
        }

        public static void SetRowCellStyle(this DevExpress.XtraGrid.Views.Grid.GridView grv, int rowHandle, GridColumn column, AppearanceObject res, System.Drawing.Color readOnlyBackColor)
        {
            if (grv.IsPrinting())
            {
                // While the grid is being printed every cell gets a white background, so the
                // read-only tint does not reach the printout.
                res.BackColor = System.Drawing.Color.White;
                return;
            }

            if (ColumnReadOnly(grv, column))
            {
                // The focused row and selected rows keep their normal highlight; only other rows
                // of a read-only column get readOnlyBackColor.
                if (rowHandle != grv.FocusedRowHandle && !grv.IsRowSelected(rowHandle))
                {
                    res.BackColor = readOnlyBackColor;
                }
            }
        }

        private static bool ColumnReadOnly(DevExpress.XtraGrid.Views.Grid.GridView grv, GridColumn column)
        {
            // A cell counts as read-only when the whole view is not editable, the column disallows
            // editing, or the column is marked read-only.
            return (!grv.OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.ReadOnly);
        }

        public static bool IsPrinting(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            if (grv.GetViewInfo() is GridViewInfo info)
            {
                // GridViewInfo keeps IsPrinting non-public, so it is read by reflection, which
                // depends on that bool property existing. A view info that is not a GridViewInfo
                // counts as not printing.
                return (bool)typeof(GridViewInfo).GetProperty("IsPrinting", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(info, null);
            }
            return false;
        }
        public static int GetMaxVisibleIndex(this DevExpress.XtraGrid.Views.Grid.GridView grv)
        {
            IList<GridColumn> columnList = new List<GridColumn>();

            // The columns are copied into a generic list so that LINQ can be used on them.
            foreach (GridColumn column in grv.Columns)
            {
                columnList.Add(column);
            }

            // MaxOrDefault gives 0 when no column is visible, the same result as when only the
            // first column is visible.
            return columnList.Where(c => c.Visible).Select(c => c.VisibleIndex).MaxOrDefault();
        }

        public static void SetPermission(this DevExpress.XtraGrid.Views.Grid.GridView grv, bool isAdd, bool isDelete)
        {
            // When adding is allowed, AllowAddRows and the new-item row position are left as they
            // were rather than switched on.
            if (!isAdd)
            {
                grv.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
                grv.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            }

            grv.OptionsBehavior.AllowDeleteRows = (isDelete ? DefaultBoolean.True : DefaultBoolean.False); 
        }

        public static void SetPermission<T>(this DevExpress.XtraGrid.Views.Grid.GridView grv, CheckAccessHelper.Operation allowAdd, CheckAccessHelper.Operation allowDelete,
            CheckAccessHelper.Operation allowUpdate) where T:class,IIDEntity
        {
            // Each operation is turned into a yes or no through App.CheckAccess before the bool
            // overload applies them.
            grv.SetPermission<T>(App.CheckAccess(allowAdd),App.CheckAccess(allowDelete),App.CheckAccess(allowUpdate));
        }

        public static void SetPermission<T>(this DevExpress.XtraGrid.Views.Grid.GridView grv, bool allowAdd, bool allowDelete, bool allowUpdate) where T : class, IIDEntity
        {
            if (!allowAdd)
            {
                grv.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
                grv.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            }

            grv.OptionsBehavior.AllowDeleteRows = (allowDelete ? DefaultBoolean.True : DefaultBoolean.False);

            // When updates are allowed, no editor handler is attached.
            if(allowUpdate)
            {
                return;
            }

            // Each call adds another ShowingEditor handler and none is ever removed, so calling
            // this again with allowUpdate true does not lift the restriction.
            grv.ShowingEditor += (sender, e) =>
            {
                // Editors still open on the new-item row and on rows of type T whose ID is 0.
                // Every other row, including rows that are not T, has editing cancelled.
                if (grv.IsNewItemRow(grv.FocusedRowHandle))
                {
                    e.Cancel = false;
                    return;
                }

                var row = grv.GetFocusedRow() as T;

                if(row != null && row.ID == 0)
                {
                    e.Cancel = false;
                    return;
                }
            
                e.Cancel = true;
            };
        }


    }
}
