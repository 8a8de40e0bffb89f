/*
 * Static validation helpers for DevExpress grids of named entities. One group checks a row's Name
 * for emptiness, duplicates and length against the column's size. Another stops removal of a row
 * that other data still references. The name overloads chain down to one method, defaulting
 * allowEmpty to false and reading the length from T's Name column metadata.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;

namespace WinApp.GeneralModules.Helpers
{
    public static class UIValidator
    {
        public static void ValidateGridNameColumn<T>(GridView grv, ValidateRowEventArgs e, string propertyMessage) where T : class, IIDNameEntity
        {
            ValidateGridNameColumn<T>(grv, e, propertyMessage, false);
        }

        public static void ValidateGridNameColumn<T>(GridView grv, ValidateRowEventArgs e, string propertyMessage, bool allowEmpty)
            where T : class, IIDNameEntity
        {
            ColumnNameLength lengthObject =
                DynamicPropertyHelper.GetColumnNameLength<T>(x => x.Name);
            ValidateGridNameColumn<T>(grv, e, lengthObject, propertyMessage, allowEmpty);
        }

        public static void ValidateGridNameColumn<T>(GridView grv, ValidateRowEventArgs e, ColumnNameLength lengthObject, string propertyMessage, bool allowEmpty)
            where T : class,  IIDNameEntity
        {
            var entity = e.Row as T;
            // Rows that are not of type T pass without any check.
            if (entity == null)
                return;

            // With allowEmpty, a blank name is accepted and only duplicates and over-long names
            // are flagged; otherwise blanks are flagged too.
            if (allowEmpty)
            {
                grv.DuplicateOrExceedLength<T>(e, lengthObject, entity.Name,
                    propertyMessage);
            }
            else
            {
                grv.EmptyOrDuplicateOrExceedLength<T>(e, lengthObject, entity.Name,
                    propertyMessage);
            }
        }

        public static void HasAttached<T>(GridControl grid, NavigatorButtonClickEventArgs e, 
            IGMDataContextWrapper dc) where T : class, IHasAttachedEntity, IIDNameEntity
        {
            // Only the navigator's Remove button is checked; other buttons pass through.
            if (e.Button != grid.EmbeddedNavigator.Buttons.Remove)
                return;

            // The grid's MainView must be a GridView, since its focused row handle picks the
            // entity.
            var entity = grid.MainView.GetRow((grid.MainView as GridView).FocusedRowHandle) as T;
            if (entity == null)
                return;

            if (entity.HasAttached(dc))
            {
                // Handled is set before the throw so the grid does not go on to remove the row;
                // the exception carries the entity's name and ID.
                e.Handled = true;
                throw new DeleteAttachedEntityException(entity.Name, entity.ID, string.Empty);
            }
        }

       
    }
}
